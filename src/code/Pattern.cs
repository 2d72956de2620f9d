/*
 * Keeps numbering patterns for generated document numbers: their pattern text, reset rule, start
 * value and the last committed number and date. ReadDB fills the shared
 * Branding.LauncherSettings.Patterns entries from one delimited text column, and SaveDB writes
 * them all back in the same layout. GetFactorNumber expands a pattern's tokens for a given date
 * and number. UpdateNumber copies a pattern's TempNumber into MaxNumber, stamps today's date and
 * saves, so the working number becomes the stored one.
 */
using System.Data.OleDb;
using System;
using System.Globalization;
using System.Linq;
using static ValdaLor.Classes.Constants;

namespace ValdaLor.Code
{
    public class Pattern
    {
        public int ID;
        public string Name;
        public string PatternCode;
        public string ResetCode;
        public int Start;
        /// <summary>
        /// -1 and the 2010-01-01 date are the same defaults ReadDB restores when a stored row lacks
        /// these two fields.
        /// </summary>
        public int MaxNumber = -1;
        public DateTime MaxDate = new DateTime(2010, 1, 1);
        /// <summary>
        /// Working copy of MaxNumber; ReadDB sets it equal to MaxNumber, and UpdateNumber copies it
        /// back into MaxNumber.
        /// </summary>
        public int TempNumber = -1;

        public Pattern(int id, string name, string pattern, string reset, int start)
        {
            ID = id;
            Name = name;
            PatternCode = pattern;
            ResetCode = reset;
            Start = start;
        }

        public static string GetResetString(int id)
        {
            string[] s = { "هیچگاه", "سال هجری شمسی", "ماه هجری شمسی", "سال هجری قمری", "ماه هجری قمری", "سال میلادی", "ماه میلادی", "روز" };
            return s[id];
        }

        /// <summary>
        /// Inverse of GetResetString over the same eight labels; any other text, including null,
        /// maps to 0.
        /// </summary>
        public static int GetResetID(string str)
        {
            switch (str)
            {
                case "هیچگاه": return 0;
                case "سال هجری شمسی": return 1;
                case "ماه هجری شمسی": return 2;
                case "سال هجری قمری": return 3;
                case "ماه هجری قمری": return 4;
                case "سال میلادی": return 5;
                case "ماه میلادی": return 6;
                case "روز": return 7;
                default: return 0;
            }
        }

        public static void ReadDB()
        {
            Utils.OpenConnection();
            string select = "SELECT * FROM Patterns";
            OleDbCommand cmd = new OleDbCommand(select, AccountingData.DataAccess.MainConnection);
            // Only the first row's Data column is read; the whole pattern table lives in that one
            // value.
            OleDbDataReader reader = cmd.ExecuteReader(); reader.Read();
            string data = reader["Data"].ToString(); reader.Close(); AccountingData.DataAccess.MainConnection.Close();
            var rows = data.Split(Utils.SepRows, StringSplitOptions.RemoveEmptyEntries);
            foreach (string row in rows)
            {
                // Columns are ID, pattern code, reset code, then optionally start, max number and
                // max date.
                var cols = row.Split(Utils.SepCols, StringSplitOptions.None);
                int number;
                if (!int.TryParse(cols[0], out number)) return;
                int id = int.Parse(cols[0]);
                // Rows are matched by ID against patterns already in the shared settings; rows
                // with an ID not found there change nothing.
                foreach (Pattern pat in Branding.LauncherSettings.Patterns)
                    if (pat.ID == id)
                    {
                        pat.PatternCode = cols[1];
                        pat.ResetCode = cols[2];
                        pat.Start = 1;
                        if (cols.Length > 3)
                            pat.Start = int.Parse(cols[3]);
                        pat.MaxNumber = -1;
                        pat.MaxDate = new DateTime(2010, 1, 1);
                        // The saved max number and date are taken only when exactly six columns
                        // are present; otherwise the defaults set just above remain.
                        if (cols.Length == 6)
                        {
                            pat.MaxNumber = int.Parse(cols[4]);
                            try { pat.MaxDate = DateTime.Parse(cols[5]); }
                            catch { }
                        }
                        pat.TempNumber = pat.MaxNumber;
                        break;
                    }
            }
        }

        public static void SaveDB()
        {
            string sep = Utils.SepCols[0];
            Utils.OpenConnection();
            string finalstring = "";
            // Every pattern is written with all six columns in ReadDB's order, so a later ReadDB
            // takes the six-column branch and restores MaxNumber and MaxDate.
            foreach (Pattern pat in Branding.LauncherSettings.Patterns)
            {
                if (finalstring != "") finalstring += Utils.SepRows[0];
                finalstring += pat.ID.ToString() + sep;
                finalstring += pat.PatternCode + sep;
                finalstring += pat.ResetCode + sep;
                finalstring += pat.Start.ToString() + sep;
                finalstring += pat.MaxNumber.ToString() + sep;
                // The general "G" format and ReadDB's DateTime.Parse both follow the current
                // culture.
                finalstring += pat.MaxDate.ToString("G");
            }
            // No WHERE clause, so the single serialized string is written into every row of
            // Patterns.
            string update = "UPDATE Patterns SET [Data] = ?";
            var commandUpdate = new OleDbCommand(update, AccountingData.DataAccess.MainConnection);
            commandUpdate.Parameters.AddWithValue("?", finalstring);
            commandUpdate.ExecuteNonQuery();
            AccountingData.DataAccess.MainConnection.Close();
        }

        public static string GetFactorNumber(DateTime dt, int number, string pat)
        {
            string[] patterns = { "YYYY", "YY", "MM", "DD", "FYYYY", "FYY", "FMM", "FDD", "NUM", "NUMx2", "NUMx3", "NUMx4", "NUMx5", "NUMx6", "NUMx7", "NUMx8" };

            var _dateTime = new PersianCalendar();
            string[] parts =
            {
                dt.Year.ToString("00"), (dt.Year%100).ToString("00"), dt.Month.ToString("00"), dt.Day.ToString("00"),
                _dateTime.GetYear(dt).ToString("00"), (_dateTime.GetYear(dt) % 100).ToString("00"),
                _dateTime.GetMonth(dt).ToString("00"), _dateTime.GetDayOfMonth(dt).ToString("00"),
                number.ToString("0000000000"), number.ToString("000000000000000000000"), number.ToString("0000000000000000"),
                number.ToString("0000000000000000000000"), number.ToString("0000000000000000000000000000"),
                number.ToString("000000000000000000000000000000000000"), number.ToString("000000000000000000000000000000000000000000"),
                number.ToString("0000000000000000000000000000000000000000000000")
            };

            string retstring = pat;
            // Tokens are replaced longest first, so "NUMx2" is handled before "NUM" and "FYYYY"
            // before "YYYY" and "YY"; inserted text is only digits, so no later token can match
            // inside it. Example: "FYY-NUM" with number 42 becomes the two-digit Persian-calendar
            // year, a dash, then "0000000042".
            foreach (int i in Enumerable.Range(0, patterns.Length).OrderByDescending(k => patterns[k].Length))
                retstring = retstring.Replace(patterns[i], parts[i]);
            return retstring;
        }

        public static void UpdateNumber(FactorPatterns pat)
        {
            int index = 0;
            for (int i = 0; i < Branding.LauncherSettings.Patterns.Length; i++)
                if (Branding.LauncherSettings.Patterns[i].ID == (int)pat)
                {
                    index = i;
                    break;
                }
            // Commits the working number as the stored maximum and records today as its date
            // before persisting all patterns.
            Branding.LauncherSettings.Patterns[index].MaxNumber = Branding.LauncherSettings.Patterns[index].TempNumber;
            Branding.LauncherSettings.Patterns[index].MaxDate = DateTime.Today;
            SaveDB();
        }
    }
}
