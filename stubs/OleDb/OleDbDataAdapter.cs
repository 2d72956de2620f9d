// Stands in for Mono's missing System.Data.OleDb (the ACE OLE DB provider): hands the work on to SQLite through
// Mono.Data.Sqlite. This file: the data adapter and its command builder, over SQLite's own.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : IDisposable
    {
        internal readonly SqliteDataAdapter Sqlite;

        /// <summary>The command's connection must be open.</summary>
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            Sqlite = new SqliteDataAdapter(selectCommand.CreateSqliteCommand());
        }

        public DbCommand UpdateCommand
        {
            get { return Sqlite.UpdateCommand; }
            set { Sqlite.UpdateCommand = (SqliteCommand)value; }
        }

        /// <summary>The values keep Mono.Data.Sqlite's own types: the program only copies them from one file to another.</summary>
        public int Fill(DataSet dataSet)
        {
            return Sqlite.Fill(dataSet);
        }

        public int Update(DataTable dataTable)
        {
            return Sqlite.Update(dataTable);
        }

        public void Dispose()
        {
            Sqlite.SelectCommand.Dispose();
            Sqlite.Dispose();
        }
    }

    public sealed class OleDbCommandBuilder
    {
        private readonly SqliteCommandBuilder sqlite;

        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            sqlite = new SqliteCommandBuilder(adapter.Sqlite);
        }

        public DbCommand GetUpdateCommand(bool useColumnsForParameterNames)
        {
            return sqlite.GetUpdateCommand(useColumnsForParameterNames);
        }
    }
}
