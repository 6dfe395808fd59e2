// Stand-in for Jet's OLE DB provider: rows read from SQLite, their columns named as Jet names them.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteDataReader m_Reader;
        private readonly OleDbConnection m_Connection;
        private readonly string m_CommandText;
        private bool m_bOnRow;

        internal OleDbDataReader(SqliteDataReader reader, OleDbConnection connection, string commandText)
        {
            m_Reader = reader;
            m_Connection = connection;
            m_CommandText = commandText;
            m_Connection.ReaderOpened(this);
        }

        public override bool Read() { m_bOnRow = m_Reader.Read(); return m_bOnRow; }
        public override bool IsClosed { get { return m_Reader.IsClosed; } }
        public override bool HasRows { get { return m_Reader.HasRows; } }
        public override int FieldCount { get { return m_Reader.FieldCount; } }
        public override int Depth { get { return 0; } }
        public override int RecordsAffected { get { return m_Reader.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        // as Jet, no value before the first row or after the last
        public override object GetValue(int ordinal)
        {
            if (!m_bOnRow)
                throw new InvalidOperationException("No data exists for the row/column.");
            return m_Reader.GetValue(ordinal);
        }
        /// <summary>
        /// The name is the one SQLite reports, so an expression without an alias is not named
        /// Expr1000 and so on, as Jet names it.
        /// </summary>
        public override string GetName(int ordinal) { return m_Reader.GetName(ordinal); }
        public override bool IsDBNull(int ordinal) { return m_Reader.IsDBNull(ordinal); }
        public override bool NextResult() { return m_Reader.NextResult(); }

        public override void Close()
        {
            if (!m_Reader.IsClosed)
                m_Reader.Close();
            m_Connection.ReaderClosed(this);
        }

        // A name without case; a column that two tables share is named ALIAS.COLUMN, as the select list spells it
        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < m_Reader.FieldCount; i++)
                if (string.Equals(m_Reader.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                    return i;
            List<string> aItems = SelectList(m_CommandText);
            for (int i = 0; i < aItems.Count && i < m_Reader.FieldCount; i++)
                if (string.Equals(aItems[i].Replace("[", "").Replace("]", ""), name, StringComparison.OrdinalIgnoreCase))
                    return i;
            throw new IndexOutOfRangeException(name);
        }

        private static List<string> SelectList(string sSql)
        {
            List<string> aItems = new List<string>();
            string sText = sSql.TrimStart();
            int iStart = sText.StartsWith("SELECT", StringComparison.OrdinalIgnoreCase) ? 6 : 0;
            int iDepth = 0;
            for (int i = iStart; i <= sText.Length; i++)
            {
                bool bEnd = i == sText.Length || (iDepth == 0 && i > iStart && string.Compare(sText, i, " FROM ", 0, 6, StringComparison.OrdinalIgnoreCase) == 0);
                if (bEnd || (iDepth == 0 && sText[i] == ','))
                {
                    aItems.Add(sText.Substring(iStart, i - iStart).Trim());
                    iStart = i + 1;
                    if (bEnd)
                        break;
                }
                else if (sText[i] == '(')
                    iDepth++;
                else if (sText[i] == ')')
                    iDepth--;
            }
            return aItems;
        }

        /// <summary>
        /// Unlike GetValue, these typed getters and IsDBNull make no check for a current row, where
        /// System.Data throws "No data exists for the row/column." Their conversions are SQLite's,
        /// not Jet's.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return m_Reader.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return m_Reader.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return m_Reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return m_Reader.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return m_Reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        /// <summary>
        /// The name is SQLite's declared type, not an OLE DB type name such as DBTYPE_I4, which
        /// System.Data's reader gives.
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return m_Reader.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return m_Reader.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return m_Reader.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return m_Reader.GetDouble(ordinal); }
        public override Type GetFieldType(int ordinal) { return m_Reader.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return m_Reader.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return m_Reader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return m_Reader.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return m_Reader.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return m_Reader.GetInt64(ordinal); }
        public override string GetString(int ordinal) { return m_Reader.GetString(ordinal); }
        public override int GetValues(object[] values) { return m_Reader.GetValues(values); }
        public override IEnumerator GetEnumerator() { return m_Reader.GetEnumerator(); }
    }
}
