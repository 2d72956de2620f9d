// Stands in for Mono's missing System.Data.OleDb (the ACE OLE DB provider): hands the work on to SQLite through
// Mono.Data.Sqlite. This file: a command's parameters, kept in order only (OLE DB binds by position, not by name).
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public sealed class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }
    }
}
