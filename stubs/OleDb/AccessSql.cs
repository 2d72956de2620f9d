// Stands in for Mono's missing System.Data.OleDb (the ACE OLE DB provider): hands the work on to SQLite through
// Mono.Data.Sqlite. This file: the Access SQL that the program sends, as SQLite SQL, and the values both ways.
// The Access functions that SQLite lacks are SQLite functions (AccessFunctions.cs).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class AccessSql
    {
        /// <summary>How a date is stored: text that sorts and compares in time order.</summary>
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly Regex DeleteStar = new Regex(@"^\s*DELETE\s+\*\s+FROM\b", RegexOptions.IgnoreCase);
        private static readonly Regex AlterAdd = new Regex(@"^\s*(ALTER\s+TABLE\s+\S+\s+ADD)\s+(?!COLUMN\b)(.*?)[\s;]*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex TopCount = new Regex(@"\G\s+(\d+)\b");

        /// <summary>
        /// Access SQL to SQLite SQL. "text" and #date# literals become 'text'; TOP n becomes LIMIT n at the end of its
        /// SELECT; &amp; (and + beside a string literal) becomes ||; a bare Now becomes Now(); Left( and Right( become
        /// [Left]( and [Right](; DELETE * FROM becomes DELETE FROM; ALTER TABLE t ADD a, b becomes one ALTER a column.
        /// Each parameter marker (?, ?Name, @name) becomes ?, counted in markers. IIf, Trim, InStr, True, False, [names],
        /// Is Null, Like with % and _ (ANSI wildcards, as through OLE DB) are the same in SQLite.
        /// </summary>
        internal static string Translate(string sql, out int markers)
        {
            sql = DeleteStar.Replace(sql, "DELETE FROM");
            Match alter = AlterAdd.Match(sql);
            if (alter.Success)
                sql = string.Join("; ", alter.Groups[2].Value.Split(',').Select(column => alter.Groups[1].Value + " COLUMN " + column.Trim()));
            StringBuilder sb = new StringBuilder(sql.Length + 16);
            Dictionary<int, string> limits = new Dictionary<int, string>(); // parenthesis depth -> n of a TOP n at that depth
            int depth = 0;
            markers = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                int end;
                DateTime date;
                if (c == '\'' || c == '[')
                {
                    end = ClosingQuote(sql, i, c == '[' ? ']' : '\'');
                    sb.Append(sql, i, end - i + 1);
                    i = end;
                }
                else if (c == '"')
                {
                    end = ClosingQuote(sql, i, '"');
                    string text = sql.Substring(i + 1, Math.Max(end - i - 1, 0)).Replace("\"\"", "\"");
                    sb.Append('\'').Append(text.Replace("'", "''")).Append('\'');
                    i = end;
                }
                else if (c == '#' && (end = sql.IndexOf('#', i + 1)) > 0
                    && DateTime.TryParse(sql.Substring(i + 1, end - i - 1), Invariant, DateTimeStyles.None, out date))
                {
                    sb.Append('\'').Append(date.ToString(DateFormat, Invariant)).Append('\'');
                    i = end;
                }
                else if (c == '?' || (c == '@' && i + 1 < sql.Length && IsWordChar(sql[i + 1])))
                {
                    while (i + 1 < sql.Length && IsWordChar(sql[i + 1]))
                        i++;
                    sb.Append('?');
                    markers++;
                }
                else if (c == '&')
                    sb.Append("||");
                else if (c == '+' && (LastChar(sb) == '\'' || NextChar(sql, i) == '\'' || NextChar(sql, i) == '"'))
                    sb.Append("||");
                else if (c == '(')
                {
                    depth++;
                    sb.Append(c);
                }
                else if (c == ')' || c == ';')
                {
                    AppendLimit(sb, limits, depth);
                    if (c == ')')
                        depth--;
                    sb.Append(c);
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    end = i;
                    while (end < sql.Length && IsWordChar(sql[end]))
                        end++;
                    string word = sql.Substring(i, end - i);
                    Match top = word.Equals("TOP", StringComparison.OrdinalIgnoreCase) ? TopCount.Match(sql, end) : Match.Empty;
                    if (top.Success)
                    {
                        limits[depth] = top.Groups[1].Value;
                        end = top.Index + top.Length;
                    }
                    else if ((word.Equals("Left", StringComparison.OrdinalIgnoreCase) || word.Equals("Right", StringComparison.OrdinalIgnoreCase))
                        && NextChar(sql, end - 1) == '(')
                        sb.Append('[').Append(word).Append(']'); // a join keyword in SQLite; quoted, it names the function
                    else
                    {
                        sb.Append(word);
                        if (word.Equals("Now", StringComparison.OrdinalIgnoreCase) && NextChar(sql, end - 1) != '(')
                            sb.Append("()");
                    }
                    i = end - 1;
                }
                else
                    sb.Append(c);
            }
            AppendLimit(sb, limits, depth);
            return sb.ToString();
        }

        /// <summary>A parameter's value as SQLite stores it: dates as text in DateFormat, booleans as 1 and 0.</summary>
        internal static object ToSqlite(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is DateTime)
                return ((DateTime)value).ToString(DateFormat, Invariant);
            if (value is bool)
                return (bool)value ? 1 : 0;
            if (value is Enum)
                return Convert.ToInt64(value);
            if (value is decimal || value is float)
                return Convert.ToDouble(value);
            return value;
        }

        /// <summary>
        /// A column's value as ACE gives it. Mono.Data.Sqlite maps the declared type (INT/INTEGER: Int32/Int64, DOUBLE/FLOAT:
        /// Double, REAL: Single, MONEY/CURRENCY/DECIMAL: Decimal, BIT/BOOLEAN/YESNO: Boolean, DATETIME/DATE: DateTime,
        /// TEXT: String); an expression has no declared type, so its value keeps SQLite's own (Int64, Double, String).
        /// Then: an integer that fits is Int32, a real Double, and an expression's text in DateFormat a DateTime.
        /// </summary>
        internal static object FromSqlite(SqliteDataReader reader, int ordinal)
        {
            object value; // DBNull for NULL; IsDBNull would not check the ordinal
            try
            {
                value = reader.GetValue(ordinal);
            }
            catch (FormatException)
            {
                value = reader.GetString(ordinal); // a date column holding text that is not a date
            }
            DateTime date;
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            if (value is float)
                return reader.GetDouble(ordinal);
            if (value is decimal)
                return (double)(decimal)value;
            if (value is string && reader.GetDataTypeName(ordinal) == ""
                && DateTime.TryParseExact((string)value, DateFormat, Invariant, DateTimeStyles.None, out date))
                return date;
            return value;
        }

        private static int ClosingQuote(string sql, int start, char quote)
        {
            for (int i = start + 1; i < sql.Length; i++)
            {
                if (sql[i] != quote)
                    continue;
                if (quote == ']' || i + 1 >= sql.Length || sql[i + 1] != quote)
                    return i;
                i++;
            }
            return sql.Length - 1;
        }

        private static char NextChar(string sql, int index)
        {
            do
                index++;
            while (index < sql.Length && char.IsWhiteSpace(sql[index]));
            return index < sql.Length ? sql[index] : '\0';
        }

        private static char LastChar(StringBuilder sb)
        {
            int index = sb.Length - 1;
            while (index >= 0 && char.IsWhiteSpace(sb[index]))
                index--;
            return index >= 0 ? sb[index] : '\0';
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }

        private static void AppendLimit(StringBuilder sb, Dictionary<int, string> limits, int depth)
        {
            string count;
            if (limits.TryGetValue(depth, out count))
            {
                sb.Append(" LIMIT ").Append(count);
                limits.Remove(depth);
            }
        }
    }
}
