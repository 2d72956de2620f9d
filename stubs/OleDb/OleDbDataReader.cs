// Stands in for Mono's missing System.Data.OleDb (the ACE OLE DB provider): hands the work on to SQLite through
// Mono.Data.Sqlite. This file: the data reader; values come back as the CLR types ACE gives (AccessSql.FromSqlite).
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;
        private readonly OleDbConnection connection;
        private bool onRow;

        internal OleDbDataReader(SqliteCommand command, OleDbConnection connection)
        {
            reader = command.ExecuteReader();
            this.command = command;
            this.connection = connection;
            connection.Readers.Add(this);
        }

        public bool HasRows
        {
            get { return reader.HasRows; }
        }

        public object this[int ordinal]
        {
            get
            {
                if (!onRow)
                    throw new InvalidOperationException("No data exists for the row/column.");
                return AccessSql.FromSqlite(reader, ordinal);
            }
        }

        public object this[string name]
        {
            get
            {
                int ordinal = reader.GetOrdinal(name);
                if (ordinal < 0)
                    throw new IndexOutOfRangeException(name);
                return this[ordinal];
            }
        }

        public bool Read()
        {
            onRow = reader.Read();
            return onRow;
        }

        public void Close()
        {
            reader.Close();
            command.Dispose();
            connection.Readers.Remove(this);
        }

        public void Dispose()
        {
            Close();
        }
    }
}
