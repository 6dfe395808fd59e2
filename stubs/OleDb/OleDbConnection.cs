// Stand-in for Jet's OLE DB provider (System.Data.OleDb), which cannot be had off Windows.
// It opens the .vnx quote file and MNSS.mdb as SQLite files through Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private string m_ConnectionString = "";
        private SqliteConnection m_Sqlite;
        private readonly List<OleDbDataReader> m_Readers = new List<OleDbDataReader>();

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetVal));
            SqliteFunction.RegisterFunction(typeof(JetTextCollation));
        }

        public OleDbConnection() { }

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return m_ConnectionString; }
            set { m_ConnectionString = value ?? ""; }
        }

        // Jet's Data Source: the file, as the connection string names it
        public override string DataSource
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = m_ConnectionString;
                object value;
                return builder.TryGetValue("Data Source", out value) ? value.ToString() : "";
            }
        }

        public override string Database { get { return ""; } }

        /// <summary>
        /// A closed connection gives an empty version here, where System.Data's throws
        /// InvalidOperationException.
        /// </summary>
        public override string ServerVersion { get { return m_Sqlite == null ? "" : m_Sqlite.ServerVersion; } }

        public override ConnectionState State { get { return m_Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; } }

        public override void Open()
        {
            if (m_Sqlite != null)
                throw new InvalidOperationException("The connection is already open.");
            string sFile = DataSource;
            if (sFile == "" || !File.Exists(sFile))
                throw new OleDbException("Could not find file '" + sFile + "'.", null);
            // Only Data Source is taken from the connection string; Provider, password and any
            // other keyword are ignored, where System.Data hands them to the named provider.
            SqliteConnection conn = new SqliteConnection("Data Source=" + sFile);
            try
            {
                conn.Open();
            }
            catch (SqliteException e)
            {
                conn.Dispose();
                throw new OleDbException(e.Message, e);
            }
            m_Sqlite = conn;
        }

        // Closing a Jet connection closes the readers still open on it
        public override void Close()
        {
            foreach (OleDbDataReader reader in m_Readers.ToArray())
                reader.Close();
            if (m_Sqlite != null)
                m_Sqlite.Dispose();
            m_Sqlite = null;
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand("", this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Transactions always throw here, while Jet's provider supports them.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        // as System.Data's, a disposed connection forgets its connection string
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
                m_ConnectionString = "";
            }
            base.Dispose(disposing);
        }

        internal SqliteConnection OpenSqlite(string sCall)
        {
            if (m_Sqlite == null)
                throw new InvalidOperationException(sCall + " requires an open and available Connection. The connection's current state is closed.");
            return m_Sqlite;
        }

        internal void ReaderOpened(OleDbDataReader reader) { m_Readers.Add(reader); }

        internal void ReaderClosed(OleDbDataReader reader) { m_Readers.Remove(reader); }
    }
}
