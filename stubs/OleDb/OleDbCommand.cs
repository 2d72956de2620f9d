// Stands in for Mono's missing System.Data.OleDb (the ACE OLE DB provider): hands the work on to SQLite through
// Mono.Data.Sqlite. This file: the command; its Access SQL is translated (AccessSql) at each execution.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = CreateSqliteCommand())
                return command.ExecuteNonQuery();
        }

        /// <summary>The first column of the first row; null when there is no row (as ACE).</summary>
        public object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader())
                return reader.Read() ? reader[0] : null;
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand command = CreateSqliteCommand();
            try
            {
                return new OleDbDataReader(command, Connection);
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }

        /// <summary>Nothing is held between executions.</summary>
        public void Dispose()
        {
        }

        /// <summary>The SQLite command of the translated text, with the parameters bound by position (OLE DB ignores their names).</summary>
        internal SqliteCommand CreateSqliteCommand()
        {
            int markers;
            string sql = AccessSql.Translate(CommandText, out markers);
            if (markers > Parameters.Values.Count)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            SqliteCommand command = Connection.CreateSqliteCommand(sql);
            for (int i = 0; i < markers; i++)
                command.Parameters.Add(new SqliteParameter { Value = AccessSql.ToSqlite(Parameters.Values[i]) });
            return command;
        }
    }
}
