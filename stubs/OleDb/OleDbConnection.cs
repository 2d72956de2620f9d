// Stands in for Mono's missing System.Data.OleDb (the ACE OLE DB provider): hands the work on to SQLite through
// Mono.Data.Sqlite. This file: the connection, on the file named by "Data Source=" in the ACE connection string.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection
    {
        private readonly string connectionString;
        private SqliteConnection sqlite;

        internal readonly List<OleDbDataReader> Readers = new List<OleDbDataReader>();

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public ConnectionState State
        {
            get { return sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public void Open()
        {
            if (sqlite != null)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object dataSource;
            string path = builder.TryGetValue("Data Source", out dataSource) ? ((string)dataSource).Replace('\\', '/') : "";
            // SQLite would make a new empty file; ACE fails.
            if (!File.Exists(path))
                throw new FileNotFoundException("Could not find file '" + path + "'.", path);
            SqliteConnection connection = new SqliteConnection("Data Source=" + path);
            connection.Open();
            sqlite = connection;
        }

        public void Close()
        {
            if (sqlite == null)
                return;
            // As ACE does, closing the connection closes its readers (an open SQLite statement would keep the file locked).
            foreach (OleDbDataReader reader in Readers.ToArray())
                reader.Close();
            sqlite.Dispose();
            sqlite = null;
        }

        /// <summary>Only the "Tables" collection; column 2 is TABLE_NAME, column 3 TABLE_TYPE ("TABLE" or "VIEW").</summary>
        public DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            if (collectionName != "Tables")
                throw new NotSupportedException(collectionName);
            DataTable table = new DataTable(collectionName);
            foreach (string column in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" })
                table.Columns.Add(column);
            string type = restrictionValues == null || restrictionValues.Length < 4 ? null : restrictionValues[3];
            using (SqliteCommand command = CreateSqliteCommand("SELECT name, upper(type) FROM sqlite_master"
                + " WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite%' ORDER BY name"))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (type == null || string.Equals(type, reader.GetString(1), StringComparison.OrdinalIgnoreCase))
                        table.Rows.Add(null, null, reader.GetString(0), reader.GetString(1));
                }
            }
            return table;
        }

        internal SqliteCommand CreateSqliteCommand(string sql)
        {
            if (sqlite == null)
                throw new InvalidOperationException("The command requires an open and available Connection. The connection's current state is closed.");
            return new SqliteCommand(sql, sqlite);
        }
    }
}
