// Stand-in for Jet's OLE DB provider: a statement run through SQLite, its parameters bound in order as Jet binds '?'.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection m_Parameters = new OleDbParameterCollection();

        public OleDbCommand() { }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public override string CommandText { get; set; }
        /// <summary>
        /// CommandTimeout starts at 0 rather than the 30 seconds System.Data's command starts with,
        /// and it is never applied to the SQLite command. CommandType starts at 0, not Text, and is
        /// never read, so the text always runs as SQL.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get; set; }
        public new OleDbParameterCollection Parameters { get { return m_Parameters; } }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OleDbConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return m_Parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        public new OleDbParameter CreateParameter() { return new OleDbParameter(); }

        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        public new OleDbDataReader ExecuteReader()
        {
            SqliteCommand cmd = BuildCommand("ExecuteReader");
            try
            {
                return new OleDbDataReader(cmd.ExecuteReader(), Connection, CommandText);
            }
            catch (SqliteException e)
            {
                cmd.Dispose();
                throw new OleDbException(e.Message, e);
            }
        }

        /// <summary>
        /// The behavior is ignored, so CloseConnection does not close the connection when the
        /// reader closes, as it does in System.Data.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(); }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = BuildCommand("ExecuteNonQuery"))
            {
                try { return cmd.ExecuteNonQuery(); }
                catch (SqliteException e) { throw new OleDbException(e.Message, e); }
            }
        }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader())
                return reader.Read() ? reader.GetValue(0) : null;
        }

        /// <summary>
        /// Prepare and Cancel do nothing here, unlike System.Data, where they prepare or cancel the
        /// statement at the provider.
        /// </summary>
        public override void Prepare() { }

        public override void Cancel() { }

        private SqliteCommand BuildCommand(string sCall)
        {
            if (Connection == null)
                throw new InvalidOperationException(sCall + ": Connection property has not been initialized.");
            SqliteCommand cmd = Connection.OpenSqlite(sCall).CreateCommand();
            cmd.CommandText = CommandText;
            foreach (OleDbParameter prm in m_Parameters)
                cmd.Parameters.Add(new SqliteParameter { Value = prm.Value ?? DBNull.Value });
            return cmd;
        }
    }
}
