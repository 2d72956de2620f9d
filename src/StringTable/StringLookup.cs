/*
 * Maps integer keys to texts read from the embedded resource StringTable.Strings.txt. The table
 * loads on the first GetString call and is kept after that. Get and WLwPSz9dCRr forward to
 * GetString, and an unknown key throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace StringTable
{
    /// <summary>
    /// جدول رشته‌های برنامه: هر کلید (عدد) یک متن از StringTable/Strings.txt
    /// </summary>
    internal static class StringLookup
    {
        private static Dictionary<int, string> table;

        public static string GetString(int key)
        {
            if (table == null)
                table = Load();
            string text;
            if (!table.TryGetValue(key, out text))
                throw new KeyNotFoundException("String table key " + key);
            return text;
        }

        public static string Get(int key)
        {
            return GetString(key);
        }

        public static string WLwPSz9dCRr(int key)
        {
            return GetString(key);
        }

        private static Dictionary<int, string> Load()
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("StringTable.Strings.txt"))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int tab = line.IndexOf('\t');
                    // Lines starting with # and lines without a tab are skipped. The key is the
                    // text before the first tab, and everything after it, later tabs included, is
                    // the value.
                    if (line.StartsWith("#") || tab < 0)
                        continue;
                    // A repeated key keeps its last value. A key that isn't an integer makes
                    // int.Parse throw and stops the load.
                    result[int.Parse(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                }
            }
            return result;
        }

        private static string Unescape(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    char c = text[++i];
                    // A backslash followed by n, t or r becomes a newline, tab or carriage return.
                    // Any other character after a backslash is kept as is, so a doubled backslash
                    // gives one backslash. A lone backslash at the end of the text stays.
                    sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c == 'r' ? '\r' : c);
                }
                else
                    sb.Append(text[i]);
            }
            return sb.ToString();
        }
    }
}
