// Stand-in for Jet's OLE DB provider: parameters are positional, their names are not used.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// Keeps every parameter property as a plain settable value, and holds the collection's
    /// parameters in one list, in the order added, that the index and name lookups read and write.
    /// </summary>
    public sealed class OleDbParameter : DbParameter
    {
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }

        /// <summary>
        /// Does nothing in this stub, while the real OleDbParameter resets its type so that it is
        /// inferred from Value again.
        /// </summary>
        public override void ResetDbType() { }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> m_List = new List<DbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter prm = new OleDbParameter { ParameterName = parameterName, Value = value };
            m_List.Add(prm);
            return prm;
        }

        public override int Add(object value)
        {
            m_List.Add((OleDbParameter)value);
            return m_List.Count - 1;
        }

        public override int Count { get { return m_List.Count; } }
        public override object SyncRoot { get { return m_List; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }

        public override void AddRange(Array values) { foreach (object value in values) Add(value); }
        public override void Clear() { m_List.Clear(); }
        public override bool Contains(object value) { return m_List.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)m_List).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
        public override int IndexOf(object value) { return m_List.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return m_List.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { m_List.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { m_List.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { m_List.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { m_List.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return m_List[index]; }
        protected override DbParameter GetParameter(string parameterName) { return m_List[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { m_List[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { m_List[IndexOf(parameterName)] = value; }
    }
}
