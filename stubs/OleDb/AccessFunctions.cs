// Stands in for Mono's missing System.Data.OleDb (the ACE OLE DB provider): hands the work on to SQLite through
// Mono.Data.Sqlite. This file: the Access functions that SQLite lacks, as SQLite functions of the same names.
// Mono.Data.Sqlite binds every [SqliteFunction] class of the loaded assemblies to each connection that it opens.
// Dates are text in AccessSql.DateFormat, as stored.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class AccessFunctions
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        /// <summary>Null gives Null; an error is returned, not thrown, and SQLite fails the statement with it.</summary>
        private abstract class AccessFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                try
                {
                    return args.Length > 0 && args[0] is DBNull ? args[0] : Call(args);
                }
                catch (Exception e)
                {
                    return e;
                }
            }

            protected abstract object Call(object[] args);

            protected static string Text(object value)
            {
                return Convert.ToString(value, Invariant);
            }
        }

        /// <summary>Nz(value[, valueIfNull]); without the second argument "", as in a query.</summary>
        [SqliteFunction(Name = "Nz", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class Nz : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return !(args[0] is DBNull) ? args[0] : args.Length > 1 ? args[1] : "";
            }
        }

        [SqliteFunction(Name = "CDbl", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class CDbl : AccessFunction
        {
            protected override object Call(object[] args)
            {
                return Convert.ToDouble(args[0], Invariant);
            }
        }

        [SqliteFunction(Name = "CInt", Arguments = 1, FuncType = FunctionType.Scalar)]
        [SqliteFunction(Name = "CLng", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class CInt : AccessFunction
        {
            protected override object Call(object[] args)
            {
                return Convert.ToInt32(Convert.ToDouble(args[0], Invariant));
            }
        }

        [SqliteFunction(Name = "CStr", Arguments = 1, FuncType = FunctionType.Scalar)]
        [SqliteFunction(Name = "CVChar", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class CStr : AccessFunction
        {
            protected override object Call(object[] args)
            {
                return Text(args[0]);
            }
        }

        /// <summary>Text in the program's culture, or a number of days since 1899-12-30.</summary>
        [SqliteFunction(Name = "CDate", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class CDate : AccessFunction
        {
            protected override object Call(object[] args)
            {
                DateTime date = args[0] is string
                    ? DateTime.Parse((string)args[0], CultureInfo.CurrentCulture)
                    : DateTime.FromOADate(Convert.ToDouble(args[0]));
                return date.ToString(AccessSql.DateFormat, Invariant);
            }
        }

        [SqliteFunction(Name = "UCase", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class UCase : AccessFunction
        {
            protected override object Call(object[] args)
            {
                return Text(args[0]).ToUpperInvariant();
            }
        }

        [SqliteFunction(Name = "LCase", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class LCase : AccessFunction
        {
            protected override object Call(object[] args)
            {
                return Text(args[0]).ToLowerInvariant();
            }
        }

        [SqliteFunction(Name = "Len", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class Len : AccessFunction
        {
            protected override object Call(object[] args)
            {
                return Text(args[0]).Length;
            }
        }

        /// <summary>Mid(text, start[, length]), start from 1.</summary>
        [SqliteFunction(Name = "Mid", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class Mid : AccessFunction
        {
            protected override object Call(object[] args)
            {
                string text = Text(args[0]);
                int start = Math.Min(Convert.ToInt32(args[1]) - 1, text.Length);
                int length = text.Length - start;
                return text.Substring(start, args.Length > 2 ? Math.Min(Convert.ToInt32(args[2]), length) : length);
            }
        }

        /// <summary>Called as [Left](...): LEFT is a join keyword in SQLite (AccessSql quotes it).</summary>
        [SqliteFunction(Name = "Left", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class Left : AccessFunction
        {
            protected override object Call(object[] args)
            {
                string text = Text(args[0]);
                return text.Substring(0, Math.Min(Convert.ToInt32(args[1]), text.Length));
            }
        }

        /// <summary>Called as [Right](...), as Left.</summary>
        [SqliteFunction(Name = "Right", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class Right : AccessFunction
        {
            protected override object Call(object[] args)
            {
                string text = Text(args[0]);
                return text.Substring(text.Length - Math.Min(Convert.ToInt32(args[1]), text.Length));
            }
        }

        /// <summary>Format(date, "yyyy/mm/dd hh:nn") with Access's letters (m month, n minute), or Format(number, "0.00").</summary>
        [SqliteFunction(Name = "Format", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class Format : AccessFunction
        {
            protected override object Call(object[] args)
            {
                string format = Text(args[1]);
                DateTime date;
                if (args[0] is string && DateTime.TryParseExact((string)args[0], AccessSql.DateFormat, Invariant, DateTimeStyles.None, out date))
                    return date.ToString(format.ToLowerInvariant().Replace('m', 'M').Replace('n', 'm').Replace('h', 'H'), Invariant);
                return args[0] is string ? args[0] : Convert.ToDouble(args[0]).ToString(format, Invariant);
            }
        }

        [SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
        private sealed class Now : AccessFunction
        {
            protected override object Call(object[] args)
            {
                return DateTime.Now.ToString(AccessSql.DateFormat, Invariant);
            }
        }

        /// <summary>Date() only; date(...) with arguments stays SQLite's.</summary>
        [SqliteFunction(Name = "Date", Arguments = 0, FuncType = FunctionType.Scalar)]
        private sealed class Date : AccessFunction
        {
            protected override object Call(object[] args)
            {
                return DateTime.Today.ToString(AccessSql.DateFormat, Invariant);
            }
        }
    }
}
