/*
 * Provides static helpers over the shared OleDb connections for the rest of the program. These
 * include existence checks, parameterised insert and update builders, sequential document-number
 * generation, schema and version checks, and file-copy backups with log entries. Most helpers run
 * on MainConnection. Some open and close it around their own work, while the lower-level ones
 * (ExecuteNonQuery3, ExecuteScalar3, InsertRecord, UpdateRecordCore) expect the caller to have
 * opened it already. BackupConnection is used for the local Settings and Events work.
 * LoadSharedSettings and ConnectAndVerify can change UseDatedBackups, SharedDataPath,
 * MainConnection and LauncherSettings.ExecutableDirectory, and CreateBackup then uses those values
 * to choose its file layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Branding;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using Formatting;
using Licensing;
using Tools;

namespace AccountingData
{

    internal partial class DataAccess
    {
        /// <summary>
        /// Static initialiser built from LauncherSettings.ButtonText and VersionText when the class
        /// is first touched, so those settings must already hold their values before any member of
        /// DataAccess is used.
        /// </summary>
        private static string ConnectionString = "Provider=Microsoft.ACE.OLEDB.16.0;Data Source=" + LauncherSettings.ButtonText + @"\" + LauncherSettings.VersionText;
        /// <summary>
        /// Starts with the same connection string as BackupConnection, but ConnectAndVerify can
        /// replace this instance with one that names a system database file.
        /// </summary>
        public static OleDbConnection MainConnection = new OleDbConnection(DataAccess.ConnectionString);
        public static OleDbConnection BackupConnection = new OleDbConnection(DataAccess.ConnectionString);
        /// <summary>
        /// Set from the Settings row read by LoadSharedSettings; when true, CreateBackup copies the
        /// per-user system database instead of Data.mdb.
        /// </summary>
        public static bool UseDatedBackups;
        /// <summary>
        /// Folder prefix read from the local Settings row; ConnectAndVerify combines it with
        /// LauncherSettings.UserEmail to find the system database file.
        /// </summary>
        public static string SharedDataPath = "";
        /// <summary>
        /// Matched against fixed spellings in CheckDatabaseVersion; any other value leaves the
        /// program version empty, and that check then returns true.
        /// </summary>
        public static string ProductCode;
        /// <summary>
        /// Returns the first field whose SubID equals a, or FirstOrDefault's default when no field
        /// matches; a null array throws.
        /// </summary>
        public static DBField FindFieldBySubId(int a, DBField[] b)
        {
            return b.FirstOrDefault(item => item.SubID == a);
        }
        /// <summary>
        /// Linear scan that returns the position of the first field with SubID equal to a, or -1
        /// when none matches.
        /// </summary>
        public static int IndexOfSubId(int a, DBField[] b)
        {
            for (int i = 0; i < b.Length; i++)
            {
                if (b[i].SubID == a)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Checks a single key column with a case-insensitive connection rule of false, so the
        /// connection is opened before and closed after the query.
        /// </summary>
        public static bool RecordExists(string tableName, string fieldName, string value, string intField, int intValue)
        {
            return RecordExistsCore(tableName, fieldName, value, null, null, intField, intValue, false);
        }
        /// <summary>
        /// Same as RecordExists, but a true readerClose leaves connection handling to the caller:
        /// the connection is neither opened nor closed here.
        /// </summary>
        public static bool RecordExistsFlagged(string tableName, string fieldName, string value, string intField, int intValue, bool readerClose)
        {
            return RecordExistsCore(tableName, fieldName, value, null, null, intField, intValue, readerClose);
        }
        public static bool RecordExistsByTwoKeys(string tableName, string fieldName, string value, string field2, string value2, string intField, int intValue)
        {
            return RecordExistsFull(tableName, fieldName, value, field2, value2, null, null, intField, intValue, false);
        }
        public static bool RecordExistsCore(string tableName, string fieldName, string value, string field2, string value2, string intField, int intValue, bool readerClose)
        {
            return RecordExistsFull(tableName, fieldName, value, field2, value2, null, null, intField, intValue, readerClose);
        }
        public static bool RecordExistsRanged(string tableName, string fieldName, string value, string field2, string value2, string field3, string value3, string intField, int intValue)
        {
            return RecordExistsFull(tableName, fieldName, value, field2, value2, field3, value3, intField, intValue, false);
        }
        /// <summary>
        /// Builds "Select * from [table] where (f1=?)" and adds an AND clause for field2 and field3
        /// only when both the name and the value are non-null. A non-negative intValue also
        /// excludes rows whose intField equals it. For example,
        /// ("T","Name","abc",null,null,null,null,"ID",5,false) gives "Select * from [T] where
        /// (Name=?) And (ID&lt;&gt;5)". Returns true when the reader has at least one row.
        /// </summary>
        public static bool RecordExistsFull(string tableName, string fieldName, string value, string field2, string value2, string field3, string value3, string intField, int intValue, bool readerClose)
        {
            bool result = false;
            string selectStr = "Select * from [" + tableName + "] where (" + fieldName + "=?)";
            if (field2 != null && value2 != null)
            {
                selectStr += " AND (" + field2 + "=?)";
            }
            if (field3 != null && value3 != null)
            {
                selectStr += " AND (" + field3 + "=?)";
            }
            // A negative intValue such as -1 skips the exclusion clause, so every matching row
            // counts; intValue is written into the text, not sent as a parameter.
            if (intValue >= 0)
            {
                selectStr += " And (" + intField + "<>" + intValue.ToString() + ")";
            }

            // When readerClose is true the caller must already have MainConnection open, because
            // this method then neither opens nor closes it.
            if(!readerClose)
            {
                Utils.OpenConnection();
            }
            OleDbCommand selectCmd = new OleDbCommand(selectStr, DataAccess.MainConnection);
            // OleDb binds "?" placeholders by position, so parameters are added in the same order
            // and under the same null tests as the clauses above, keeping their count equal to the
            // placeholders.
            selectCmd.Parameters.AddWithValue("?", value);
            if (field2 != null && value2 != null)
            {
                selectCmd.Parameters.AddWithValue("?", value2);
            }
            if (field3 != null && value3 != null)
            {
                selectCmd.Parameters.AddWithValue("?", value3);
            }
            OleDbDataReader readerCmd = selectCmd.ExecuteReader();
            if (readerCmd.HasRows)
            {
                result = true;
            }
            readerCmd.Close();
            if (!readerClose)
            {
                DataAccess.MainConnection.Close();
            }
            return result;
        }
        public static bool RecordExistsSimple(string tableName, string fieldName, string value, string field2, string value2, string intField, int intValue)
        {
            return RecordExistsSimpleCore(tableName, fieldName, value, field2, value2, null, null, intField, intValue, false);
        }
        public static bool RecordExistsSimpleFlagged(string tableName, string fieldName, string value, string field2, string value2, string intField, int intValue, bool readerClose)
        {
            return RecordExistsSimpleCore(tableName, fieldName, value, field2, value2, null, null, intField, intValue, readerClose);
        }
        public static bool RecordExistsSimpleRanged(string tableName, string fieldName, string value, string field2, string value2, string field3, string value3, string intField, int intValue)
        {
            return RecordExistsSimpleCore(tableName, fieldName, value, field2, value2, field3, value3, intField, intValue, false);
        }
        /// <summary>
        /// Builds the same query and follows the same readerClose connection rule as
        /// RecordExistsFull; the three RecordExistsSimple overloads route here.
        /// </summary>
        public static bool RecordExistsSimpleCore(string tableName, string fieldName, string value, string field2, string value2, string field3, string value3, string intField, int intValue, bool readerClose)
        {
            bool result = false;
            string selectStr = "Select * from [" + tableName + "] where (" + fieldName + "=?)";
            if (field2 != null && value2 != null)
            {
                selectStr += " AND (" + field2 + "=?)";
            }
            if (field3 != null && value3 != null)
            {
                selectStr += " AND (" + field3 + "=?)";
            }
            if (intValue >= 0)
            {
                selectStr += " And (" + intField + "<>" + intValue.ToString() + ")";
            }

            if (!readerClose)
            {
                Utils.OpenConnection();
            }
            OleDbCommand selectCmd = new OleDbCommand(selectStr, DataAccess.MainConnection);
            selectCmd.Parameters.AddWithValue("?", value);
            if (field2 != null && value2 != null)
            {
                selectCmd.Parameters.AddWithValue("?", value2);
            }
            if (field3 != null && value3 != null)
            {
                selectCmd.Parameters.AddWithValue("?", value3);
            }
            OleDbDataReader readerCmd = selectCmd.ExecuteReader();
            if (readerCmd.HasRows)
            {
                result = true;
            }
            readerCmd.Close();
            if (!readerClose)
            {
                DataAccess.MainConnection.Close();
            }
            return result;
        }

        /// <summary>
        /// Adds one positional parameter for a field, matching the placeholder that InsertRecord,
        /// UpdateRecordCore or UpdateFields wrote for it. The "?"+Name label is only a name; OleDb
        /// matches parameters by order.
        /// </summary>
        private static void AddParameter(OleDbCommand selectCmd, DBQueryField item)
        {
            // Ignore fields were left out of the SQL text, so adding nothing here keeps the
            // parameter list aligned with the placeholders.
            if (item.DataType == DBDataType.Ignore)
            {
                return;
            }
            // A null or DBNull value becomes a DBNull parameter whatever the type. This also
            // covers DateTime and Now fields with DBNull, which the builders wrote as "?Name"
            // placeholders instead of inline literals.
            if (item.Value == DBNull.Value || item.Value == null)
            {
                selectCmd.Parameters.AddWithValue("?" + item.Name, DBNull.Value);
                return;
            }
            switch (item.DataType)
            {
                case DBDataType.String:
                case DBDataType.StringTrim:
                    // Each cast unboxes the stored value, so Value must hold exactly the matching
                    // CLR type; for example, a boxed long under Integer throws
                    // InvalidCastException.
                    selectCmd.Parameters.AddWithValue("?" + item.Name, (string)item.Value);
                    break;
                case DBDataType.Integer:
                    selectCmd.Parameters.AddWithValue("?" + item.Name, (int)item.Value);
                    break;
                case DBDataType.Double:
                    selectCmd.Parameters.AddWithValue("?" + item.Name, (double)item.Value);
                    break;
                case DBDataType.Date:
                    selectCmd.Parameters.AddWithValue("?" + item.Name, (DateTime)item.Value);
                    break;
                case DBDataType.Boolean:
                    selectCmd.Parameters.AddWithValue("?" + item.Name, (bool)item.Value);
                    break;
                // DateTime and Now fields with a value were written straight into the SQL text as
                // a #...# literal or NOW(), so they get no parameter.
                case DBDataType.DateTime:
                case DBDataType.Now:

                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Gives the new row the key Max(first field)+1 and inserts it, returning that key. For
        /// example, if the current maximum is 41, the row is inserted with 42 and 42 is returned.
        /// DField[0] is overwritten and must name the integer key column.
        /// </summary>
        public static int InsertWithNewId(List<DBQueryField> DField, string tableName)
        {
            Utils.OpenConnection();
            string selectStr = "SELECT Max(" + DField[0].Name + ") FROM " + tableName;
            var selectCmd = new OleDbCommand(selectStr, DataAccess.MainConnection);
            int newId = 1;
            try
            {
                // On an empty table Max returns DBNull and the int cast throws; the empty catch
                // then leaves newId at 1.
                newId = (int)selectCmd.ExecuteScalar() + 1;
            }
            catch
            {
            }
            DField[0].Value = newId;
            // InsertRecord relies on the connection opened above, which is closed only after the
            // insert succeeds.
            InsertRecord(DField, tableName);
            DataAccess.MainConnection.Close();
            return newId;
        }
        /// <summary>
        /// Builds an INSERT from the non-Ignore fields and needs MainConnection already open. Each
        /// name and value fragment starts with ", ", and Substring(2) removes the first one. An
        /// empty or all-Ignore list leaves empty strings, so Substring(2) throws.
        /// </summary>
        public static void InsertRecord(List<DBQueryField> entriesList, string tableName)
        {
            string insertCmdQuery = "";
            string insertCmdValQuery = "";

            foreach (DBQueryField item in entriesList)
            {
                if (item.DataType != DBDataType.Ignore)
                {
                    // Dates with a value are written inline as #MM/dd/yyyy HH:mm#, so seconds are
                    // dropped; the other typed fields become "?Name" placeholders that
                    // AddParameter fills in the same list order.
                    if (item.Value != DBNull.Value && item.DataType == DBDataType.DateTime)
                    {
                        insertCmdQuery += ", [" + item.Name + "]";
                        insertCmdValQuery += ", #" + ((DateTime)item.Value).ToString("MM/dd/yyyy HH:mm") + "#";
                    }
                    else if (item.Value != DBNull.Value && item.DataType == DBDataType.Now)
                    {
                        insertCmdQuery += ", [" + item.Name + "]";
                        insertCmdValQuery += ", NOW()";
                    }
                    else
                    {
                        insertCmdQuery += ", [" + item.Name + "]";
                        insertCmdValQuery += ", ?" + item.Name;
                    }
                }
            }
            string cmdStr = "INSERT INTO [" + tableName + "] (" + insertCmdQuery.Substring(2) + ") VALUES (" + insertCmdValQuery.Substring(2) + ")";

            var selectCmd = new OleDbCommand(cmdStr, DataAccess.MainConnection);
            foreach (DBQueryField item in entriesList)
            {
                AddParameter(selectCmd, item);
            }
            selectCmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Opens MainConnection, runs UpdateRecordCore, then closes it; returns the number of rows
        /// affected.
        /// </summary>
        public static int UpdateRecord(List<DBQueryField> entries, string tableName)
        {
            Utils.OpenConnection();
            var result = UpdateRecordCore(entries, tableName);
            DataAccess.MainConnection.Close();
            return result;

        }
        /// <summary>
        /// Treats entries[0] as the key for the WHERE clause and entries 1..n as the SET list. It
        /// runs on the caller's open connection and returns ExecuteNonQuery's affected-row count.
        /// The list must have at least one settable field after the key, or Substring(2) throws on
        /// an empty string.
        /// </summary>
        public static int UpdateRecordCore(List<DBQueryField> entries, string tableName)
        {
            string cmdValQuery = "";

            for (int i = 1; i < entries.Count; i++)
            {
                if (entries[i].DataType != DBDataType.Ignore)
                {
                    if (entries[i].Value != DBNull.Value && entries[i].DataType == DBDataType.DateTime)
                    {
                        string DateValue = ((DateTime)entries[i].Value).ToString("MM/dd/yyyy HH:mm");
                        cmdValQuery += ", [" + entries[i].Name + "]=#" + DateValue + "#";
                    }
                    else if (entries[i].Value != DBNull.Value && entries[i].DataType == DBDataType.Now)
                    {
                        cmdValQuery += ", [" + entries[i].Name + "]=NOW()";
                    }
                    else
                    {
                        cmdValQuery += ", [" + entries[i].Name + "]=?" + entries[i].Name;
                    }
                }
            }
            // The key placeholder comes last in the text, which is why its parameter is added
            // after the loop over the SET fields below.
            string cmdStr = "UPDATE [" + tableName + "] SET " + cmdValQuery.Substring(2) + " WHERE " + entries[0].Name + "=?" + entries[0].Name;

            var selectCmd = new OleDbCommand(cmdStr, DataAccess.MainConnection);
            for (int i = 1; i < entries.Count; i++)
            {
                AddParameter(selectCmd, entries[i]);
            }
            AddParameter(selectCmd, entries[0]);
            var result = selectCmd.ExecuteNonQuery();

            return result;

        }
        /// <summary>
        /// Sets the given columns on every row of the table, since no WHERE clause is added. Each
        /// fragment starts with "  , " (four characters), which Substring(4) strips from the first
        /// one.
        /// </summary>
        public static int UpdateFields(string tableName, List<DBQueryField> entries)
        {
            string cmdValQuery = "";

            foreach (var item in entries)
            {
                cmdValQuery += "  , " + item.Name + "=?" + item.Name;
            }

            string cmdStr = "UPDATE [" + tableName + "] SET " + cmdValQuery.Substring(4);

            Utils.OpenConnection();

            var selectCmd = new OleDbCommand(cmdStr, DataAccess.MainConnection);
            foreach (var item in entries)
            {
                AddParameter(selectCmd, item);
            }
            var result = selectCmd.ExecuteNonQuery();
            DataAccess.MainConnection.Close();
            return result;

        }
        /// <summary>
        /// Runs the query on MainConnection as given, without opening or closing it, so the caller
        /// controls the connection state.
        /// </summary>
        public static int ExecuteNonQuery3(string query)
        {
            var selectCmd = new OleDbCommand(query, DataAccess.MainConnection);
            return selectCmd.ExecuteNonQuery();

        }
        /// <summary>
        /// Same as ExecuteNonQuery3 but on BackupConnection, which the caller opens, for example
        /// through Utils.OpenConnectionLocal.
        /// </summary>
        public static int ExecuteOnBackupDb(string query)
        {
            var selectCmd = new OleDbCommand(query, DataAccess.BackupConnection);
            return selectCmd.ExecuteNonQuery();

        }
        /// <summary>
        /// Returns the first column of the first row, or null when there are no rows;
        /// MainConnection must already be open.
        /// </summary>
        public static object ExecuteScalar3(string query)
        {
            var selectCmd = new OleDbCommand(query, DataAccess.MainConnection);
            return selectCmd.ExecuteScalar();
        }
        /// <summary>
        /// Produces the next unused document number for the pattern whose ID equals SettingsID,
        /// falling back to the first pattern when none matches. It first finds a counter baseline,
        /// either from the table's maximum counter inside the pattern's reset period or from the
        /// pattern's stored MaxNumber. It then raises the baseline to at least Start-1 and tries
        /// baseline+1, +2 and so on until the formatted number is absent from numberField.
        /// MainConnection must be open.
        /// </summary>
        public static string GenerateNextFactorNumber(string tableName, string counterField, string dateField, string numberField, ValdaLor.Classes.Constants.FactorPatterns SettingsID)
        {
            DateTime? beginYear = null;
            DateTime? endYear = null;

            int setIndex = 0;
            for (int i = 0; i < LauncherSettings.Patterns.Length; i++)
            {
                if(LauncherSettings.Patterns[i].ID == (int)SettingsID)
                {
                    setIndex = i;
                    break; 
                }
            }

            int MaxNumber = 1;
            int ResetCode = Pattern.GetResetID(LauncherSettings.Patterns[setIndex].ResetCode);
            // Reset codes 0 to 3 use Persian calendar periods and higher codes the Gregorian ones;
            // the switch maps both groups onto the same period IDs for Utils.SetDates. For
            // example, codes 1 and 4 both map to 2, and an unknown code maps to 0.
            bool isPersian = ResetCode < 4;
            int dateID = 0;
            switch (ResetCode)
            {
                case 0:
                    dateID = 1;
                    break;
                case 1:
                case 4:
                    dateID = 2;
                    break;
                case 2:
                case 5:
                    dateID = 3;
                    break;
                case 3:
                case 6:
                    dateID = 4;
                    break;
                case 7:
                    dateID = 7;
                    break;
                default:
                    break;
            }
            Utils.SetDates(dateID, ref beginYear, ref endYear, isPersian);
            Pattern objSet = LauncherSettings.Patterns[setIndex];
            objSet.TempNumber = objSet.MaxNumber;


            // A negative stored MaxNumber means the baseline is read from the table: the largest
            // counter among rows whose date falls in the reset period. A DBNull result or any
            // error gives 0.
            if (objSet.MaxNumber < 0)
            {
                var selectStr = "Select MAX(" + counterField + ") from " + tableName + " where (1=1)";

                var selectCmd = Utils.GetDateCmd(selectStr, dateField, beginYear, endYear);
                try
                {
                    MaxNumber = (int)selectCmd.ExecuteScalar();
                }
                catch
                {
                    MaxNumber = 0;
                }
            }
            else
            {
                bool check = true;
                // Uses the stored number only when its MaxDate lies inside the current period. For
                // example, stored 57 with MaxDate in range gives a baseline of 58; otherwise the
                // baseline stays at its initial 1.
                if (beginYear != null && LauncherSettings.Patterns[setIndex].MaxDate < beginYear)
                {
                    check = false;
                }
                else if (endYear != null && LauncherSettings.Patterns[setIndex].MaxDate > endYear)
                {
                    check = false;
                }
                if (check)
                    MaxNumber = LauncherSettings.Patterns[setIndex].MaxNumber + 1;
            }
            // Enforces the pattern's Start. For example, with Start 100 and a baseline of 5, the
            // baseline becomes 99, so the first candidate tried is 100.
            if (MaxNumber < LauncherSettings.Patterns[setIndex].Start - 1)
                MaxNumber = LauncherSettings.Patterns[setIndex].Start - 1;

            objSet.TempNumber = MaxNumber;

            string newID = "";
            string newID2 = "";
            int count = 0;

            do
            {
                MaxNumber++;
                newID = Pattern.GetFactorNumber(DateTime.Today, MaxNumber, LauncherSettings.Patterns[setIndex].PatternCode);
                // If two successive counters format to the same text, the pattern does not vary
                // with the counter, so the loop stops and returns that text rather than retrying
                // without end.
                if (newID == newID2)
                {
                    break;
                }
                newID2 = newID;
                string queryStr = "Select Count(" + counterField + ") from " + tableName + " where (" + numberField + "=?)";
                var selectCmd = new OleDbCommand(queryStr, DataAccess.MainConnection);
                selectCmd.Parameters.AddWithValue("?", newID);
                count = 0;
                try
                {
                    // A failed count leaves count at 0, which ends the loop and returns the
                    // current candidate.
                    count = (int)selectCmd.ExecuteScalar();
                }
                catch
                {

                }

            } while (count != 0);

            return newID;
        }
        /// <summary>
        /// Checks whether any row has fieldName equal to the integer nameVal, managing the
        /// connection itself.
        /// </summary>
        public static bool IsCodeUsed(string nameTable, string fieldName, int nameVal)
        {
            return IsCodeUsedWithSuffix(nameTable, fieldName, nameVal, "");
        }
        public static bool IsCodeUsedWithSuffix(string nameTable, string fieldName, int nameVal, string additionStr)
        {
            Utils.OpenConnection();
            // nameVal is written into the text. additionStr is appended after the WHERE condition
            // as is, so a non-empty suffix must begin with its own operator, such as " AND ...".
            string queryStr = "SELECT Count(*) AS " + nameTable + "Count FROM [" + nameTable + "] WHERE " + fieldName + "=" + nameVal.ToString();
            queryStr += additionStr;
            int result = (int)ExecuteScalar3(queryStr);
            DataAccess.MainConnection.Close();
            return result > 0;
        }
        /// <summary>
        /// Returns true only when versionNew is lower than versionOld. For example, ("1.2","1.10")
        /// returns true because minor 2 is less than 10, and equal versions return false. Either
        /// string must parse as a Version or the constructor throws.
        /// </summary>
        public static bool IsVersionOlder(string versionNew, string versionOld)
        {
            Version newVersion = new Version(versionOld);
            Version oldVersion = new Version(versionNew);
            if (oldVersion.CompareTo(newVersion) >= 0)
            {
                return false;
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// Reads the newest Version row. When the running assembly's version is higher, it appends
        /// a row with ID Max(ID)+1 holding the assembly version and returns true. An equal or
        /// higher stored version returns false, and so does any error, including a version string
        /// that fails to parse. MainConnection must be open.
        /// </summary>
        public static bool CheckAppVersionOutdated()
        {
            try
            {
                var AccessVersion = ExecuteScalar3("Select TOP 1 [Version] from Version order by ID desc").ToString();
                var accessVer = new Version(AccessVersion);
                var progVer = Assembly.GetExecutingAssembly().GetName().Version;

                if (progVer.CompareTo(accessVer) > 0)
                {
                    var query = "insert into Version (ID, [Version]) Values (" + (Convert.ToInt32(ExecuteScalar3("Select Max(ID) from Version")) + 1) + ", '" + progVer + "')";
                    ExecuteNonQuery3(query);
                    return true;
                }
            }
            catch
            {

            }
            return false;
        }
        /// <summary>
        /// Compares the newest Version row with the assembly version. Returns true when they are
        /// equal or when any step throws, and false when they differ in either direction after
        /// showing a message. If the program is the older one and the user answers Yes,
        /// Utils.CheckUpdatesNet runs and then Utils.ExitApp.
        /// </summary>
        public static bool CheckVersionAndNotify()
        {
            try
            {
                Utils.OpenConnection();
                var AccessVersion = ExecuteScalar3("Select TOP 1 [Version] from Version order by ID desc").ToString();
                var accessVer = new Version(AccessVersion);
                var progVer = Assembly.GetExecutingAssembly().GetName().Version;

                if (progVer.CompareTo(accessVer) > 0)
                {
                    DataAccess.MainConnection.Close();

                    MessageBoxFa.Show("نسخه فعلی بانک اطلاعاتی قدیمی است\r\n(Prog= " + progVer + " - Access= " + accessVer, "حسابداری صنایع کوچک", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    return false;
                }
                else if (progVer.CompareTo(accessVer) < 0)
                {
                    DataAccess.MainConnection.Close();

                    string msg = "نسخه فعلی نرم افزار قدیمی است. آیا مایلید نسخه جدید دریافت شود؟\r\n(Prog= " + progVer + " - Access= " + accessVer;
                    if (MessageBoxFa.Show(msg, "حسابداری صنایع کوچک", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
                    {
                        Utils.CheckUpdatesNet();
                        Utils.ExitApp();
                    }
                    return false;
                }
            }
            catch
            {

            }
            finally
            {
                // Runs on every path, including after the explicit Close calls above; closing an
                // already closed OleDbConnection does not throw.
                DataAccess.MainConnection.Close();
            }
            return true;
        }
        public static bool CheckDatabaseVersion()
        {
            try
            {
                var progVer = "";
                switch (ProductCode)
                {
                    case "SQL":
                    case "sql":
                        progVer = "6.1.70.0";
                        break;
                    case "MySQl":
                    case "mysql":
                        progVer = "6.2.70.0";
                        break;
                    case "PostgreSQL":
                    case "postgresql":
                        progVer = "6.3.70.0";
                        break;
                }

                Utils.OpenConnection();
                var SqlVersion = ExecuteScalar3("Select TOP 1 [Version] from versions order by [VersionID] desc").ToString();
                var sqlVer = new Version(SqlVersion);
                var vrProgVer = new Version(progVer);

                if (vrProgVer.CompareTo(sqlVer) > 0)
                {
                    DataAccess.MainConnection.Close();
                    MessageBoxFa.Show("امکان ورود به بانک اطلاعاتی نیست\r\nنسخه نرم افزار قدیمی تر است(" + vrProgVer + "=>" + sqlVer, "حسابداری صنایع کوچک", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    return false;
                }
            }
            catch
            {

            }
            finally
            {
                DataAccess.MainConnection.Close();
            }
            return true;
        }

        /// <summary>
        /// Returns the Password column of the Users row whose FirstName is 'BaseCode'. When there
        /// is no such row, ExecuteScalar yields null and ToString throws, and the catch leaves the
        /// empty string.
        /// </summary>
        public static string GetSingleText()
        {
            Utils.OpenConnection();

            var selectStr = "SELECT Password FROM Users WHERE FirstName='BaseCode'";
            var selectCmd = new OleDbCommand(selectStr, DataAccess.MainConnection);
            var baseCode = "";
            try
            {
                baseCode = selectCmd.ExecuteScalar().ToString();
            }
            catch
            {

            }

            DataAccess.MainConnection.Close();
            return baseCode;
        }
        /// <summary>
        /// Probes the Type0 column of Items_Group; if reading it fails for any reason, it adds the
        /// Type0 to Type3 integer columns. MainConnection must be open, and a failing ALTER
        /// propagates to the caller.
        /// </summary>
        public static void EnsureTableExists()
        {
            bool columnsMissing = true;
            string queryStr = "Select Type0 from Items_Group";

            OleDbCommand selectCmd = new OleDbCommand(queryStr, DataAccess.MainConnection);
            try
            {
                OleDbDataReader reader = selectCmd.ExecuteReader();
                reader.Close();
                columnsMissing = false;
            }
            catch
            {
                columnsMissing = true;
            }
            if (columnsMissing)
            {
                queryStr = "ALTER TABLE [Items_Group] ADD [Type0] [int] NULL, [Type1] [int] NULL, [Type2] [int] NULL, [Type3] [int] NULL;";
                ExecuteNonQuery3(queryStr);
            }
        }
        /// <summary>
        /// Maps the document types that have a finance counterpart one to one; every other DocTypes
        /// value falls back to FinanceTypes.Pay.
        /// </summary>
        public static FinanceTypes ToFinanceType(DocTypes dt)
        {
            switch (dt)
            {
                case DocTypes.Received:
                    return FinanceTypes.Received;
                case DocTypes.Pay:
                    return FinanceTypes.Pay;
                case DocTypes.Fund:
                    return FinanceTypes.Fund;
                case DocTypes.Harvest:
                    return FinanceTypes.Harvest;
                case DocTypes.Income:
                    return FinanceTypes.Income;
                case DocTypes.Cost:
                    return FinanceTypes.Cost;
                case DocTypes.BuyCheck:
                    return FinanceTypes.BuyCheck;
                case DocTypes.SellCheck:
                    return FinanceTypes.SellCheck;
                case DocTypes.Transfer:
                    return FinanceTypes.Transfer;
                case DocTypes.Wage:
                    return FinanceTypes.Wage;
                case DocTypes.Dealing:
                    return FinanceTypes.Dealing;
                default:
                    return FinanceTypes.Pay;
            }
        }
        /// <summary>
        /// Maps document types to their SMS section; unlisted values fall back to the Pay section.
        /// </summary>
        public static ValdaLor.Code.SMS.SMSSections ToSmsSection(DocTypes dt)
        {
            switch (dt)
            {
                case DocTypes.Received:
                    return ValdaLor.Code.SMS.SMSSections.Receive;
                case DocTypes.Pay:
                    return ValdaLor.Code.SMS.SMSSections.Pay;
                case DocTypes.Fund:
                    return ValdaLor.Code.SMS.SMSSections.Fund;
                case DocTypes.Harvest:
                    return ValdaLor.Code.SMS.SMSSections.Harvest;
                case DocTypes.Income:
                    return ValdaLor.Code.SMS.SMSSections.Income;
                case DocTypes.Creditor:
                    return ValdaLor.Code.SMS.SMSSections.AddCreditor;
                case DocTypes.Debtor:
                    return ValdaLor.Code.SMS.SMSSections.AddDebtor;
                case DocTypes.Enter:
                    return ValdaLor.Code.SMS.SMSSections.InvEntry;
                case DocTypes.Exit:
                    return ValdaLor.Code.SMS.SMSSections.InvExit;
                case DocTypes.InBack:
                    return ValdaLor.Code.SMS.SMSSections.InvInBack;
                case DocTypes.OutBack:
                    return ValdaLor.Code.SMS.SMSSections.InvOutBack;
                case DocTypes.BuyFactor:
                    return ValdaLor.Code.SMS.SMSSections.FactorBuy;
                case DocTypes.SellFactor:
                    return ValdaLor.Code.SMS.SMSSections.FactorSell;
                case DocTypes.BackFactor:
                    return ValdaLor.Code.SMS.SMSSections.FactorBack;
                case DocTypes.ReturnFactor:
                    return ValdaLor.Code.SMS.SMSSections.FactorReturn;
                case DocTypes.PreSellFactor:
                    return ValdaLor.Code.SMS.SMSSections.FactorPrv;
                case DocTypes.Wage:
                    return ValdaLor.Code.SMS.SMSSections.Wage;
                default:
                    return ValdaLor.Code.SMS.SMSSections.Pay;
            }
        }

        /// <summary>
        /// The flag from EnsureConnectionOpen is passed back to CloseConnectionIfOpened, so a
        /// connection the caller already had open is left open. parName and parID are written into
        /// the query text.
        /// </summary>
        public static bool CheckFactorExists(string tableName, string parName, int parID)
        {
            bool WithoutConnection = AppHelpers.EnsureConnectionOpen();
            int result = (int)ExecuteScalar3(string.Format("Select Count(*) from {0} where {1}={2}", tableName, parName, parID));
            AppHelpers.CloseConnectionIfOpened(WithoutConnection);
            return result > 0;
        }
        /// <summary>
        /// Returns 0 when the latest CheckLimit setting is "false" in any letter case, and also on
        /// any error. It returns -1 when the latest DocDate in allDocReports is DBNull, and 1 when
        /// that date is before today minus seven days. A document eight days old gives 1, while one
        /// exactly seven days old gives 0. Needs an open MainConnection.
        /// </summary>
        public static int GetBackupStatus()
        {
            try
            {
                object isPart = DataAccess.ExecuteScalar3("Select TOP 1 [value] from [Settings] where (SettingKey='CheckLimit') order by ID Desc");
                // An empty Settings table makes ExecuteScalar return null, so ToString throws and
                // the catch returns 0.
                if (isPart != DBNull.Value && isPart.ToString().ToLower() == "false")
                {
                    return 0;
                }
                else
                {
                    object lastDay = DataAccess.ExecuteScalar3("Select TOP 1 [DocDate] from [allDocReports] order by ID Desc");
                    if (lastDay == DBNull.Value)
                    {
                        return -1;
                    }
                    else
                    {
                        DateTime dt = (DateTime)lastDay;
                        if (dt.Date < DateTime.Today.AddDays(-7))
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }

            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Fails with a message if Data.mdb is missing under ExecutableDirectory\ButtonText.
        /// Otherwise it opens MainConnection and reads one DocReports row as a readability test,
        /// and any error there also returns false with a message.
        /// </summary>
        public static bool CheckDatabaseFile()
        {
            string fileName = LauncherSettings.ExecutableDirectory + @"\" + LauncherSettings.ButtonText + @"\Data.mdb";
            if (!File.Exists(fileName))
            {
                MessageBoxFa.Show("فایل پشتیبان یافت نشد\r\n" + fileName, "بازیابی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return false;
            }
            try
            {
                Utils.OpenConnection();
                string queryStr = "Select TOP 1 DocDate FROM DocReports";
                OleDbCommand selectCmd = new OleDbCommand(queryStr, DataAccess.MainConnection);
                OleDbDataReader reader = selectCmd.ExecuteReader();
                reader.Read();
                reader.Close();
                DataAccess.MainConnection.Close();
            }
            catch
            {

                MessageBoxFa.Show("فایل پشتیبان قابل دسترس نیست", "بازیابی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return false;
            }
            return true;

        }
        /// <summary>
        /// Reads the first local Settings row with ID below 9 over BackupConnection into
        /// SharedDataPath and UseDatedBackups. Any failure, such as no row or a Shared value that
        /// bool.Parse rejects, keeps the previous values and is swallowed, and the connection is
        /// closed in every case.
        /// </summary>
        private static void LoadSharedSettings()
        {
            try
            {
                Utils.OpenConnectionLocal();
                string queryStr = "SELECT TOP 1 * FROM [Settings] WHERE ID<9";

                var selectCmd = new OleDbCommand(queryStr, DataAccess.BackupConnection);
                var reader = selectCmd.ExecuteReader();
                reader.Read();
                DataAccess.SharedDataPath = reader["Path"].ToString();
                DataAccess.UseDatedBackups = bool.Parse(reader["Shared"].ToString());
                reader.Close();
            }
            catch
            {

            }
            finally
            {
                DataAccess.BackupConnection.Close();
            }
        }
        /// <summary>
        /// Only outside network mode, and only when the loaded settings enable dated backups, it
        /// replaces MainConnection with one that uses the per-user system database under
        /// SharedDataPath. It also points ExecutableDirectory at SharedDataPath, which CreateBackup
        /// later uses as its copy source. Both assignments happen before the file check, so they
        /// stay in place even when false is returned.
        /// </summary>
        public static bool ConnectAndVerify()
        {
            if (!LauncherSettings.IsNetworkMode)
            {
                LoadSharedSettings();
                if (DataAccess.UseDatedBackups)
                {
                    string connectionAdd = @"Provider=Microsoft.ACE.OLEDB.16.0;Jet OLEDB:System Database=" + DataAccess.SharedDataPath + LauncherSettings.UserEmail + @"\security3.mdw;" + LauncherSettings.UserToken;
                    DataAccess.MainConnection = new OleDbConnection(connectionAdd);
                    LauncherSettings.ExecutableDirectory = DataAccess.SharedDataPath;

                    string computerFileName = DataAccess.SharedDataPath + LauncherSettings.UserEmail + @"\security3.mdw";
                    if (!File.Exists(computerFileName))
                    {
                        string path = computerFileName;
                        if (computerFileName.StartsWith(@"\\"))
                        {
                            path = computerFileName.Replace(@"\\", "") + "/syspath/security3.mdw";
                        }
                        MessageBoxFa.Show("فایل سوابق یافت نشد\r\n" + path, "مسیر", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Only a Yes answer runs the delete and restarts the application; No changes nothing.
        /// </summary>
        public static void ConfirmAndRestart()
        {
            if (MessageBoxFa.Show("کلیه رخداد های اشتباه پاک می شوند.آیا مطمئن هستید؟", "حذف آشغال", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
            {
                ResetLocalDatabase();
                Utils.RestartApp();
            }
        }

        /// <summary>
        /// Deletes, on the local BackupConnection, Events rows whose RelType1ID is 1 and whose
        /// RelEvent1ID is null.
        /// </summary>
        public static void ResetLocalDatabase()
        {
            Utils.OpenConnectionLocal();
            ExecuteOnBackupDb("Delete from Events where (RelType1ID=1) And (RelEvent1ID is null)");
            DataAccess.BackupConnection.Close();
        }
        /// <summary>
        /// The four restrictions are catalog, schema, table name and table type; only the type is
        /// set, so views and system tables are excluded. Column 2 of each schema row is the table
        /// name. conn must be closed on entry, since Open throws on an already open connection.
        /// </summary>
        public static List<string> GetTableNames(OleDbConnection conn)
        {
            string[] criteria = new string[4];
            criteria[3] = "Table";

            conn.Open();
            DataTable dbTables = conn.GetSchema("Tables", criteria);
            conn.Close();


            List<string> dbTablesList = new List<string>();

            for (int i = 0; i < dbTables.Rows.Count; i++)
            {
                dbTablesList.Add(dbTables.Rows[i][2].ToString());
            }
            return dbTablesList;
        }

        /// <summary>
        /// Returns true only when this call opened MainConnection; passing that flag to
        /// CloseIfOpened closes it only in that case, so an outer caller's open connection
        /// survives.
        /// </summary>
        public static bool EnsureConnectionOpen()
        {
            var result = DataAccess.MainConnection.State != ConnectionState.Open;
            if (result)
                Utils.OpenConnection();
            return result;
        }
        public static void CloseIfOpened(bool isClosed)
        {
            if (isClosed)
                DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// Returns true without work when auto backup is off or not yet due. It is due when
        /// BackupDays is 0 or at least BackupDays days have passed since LastBackup; for example,
        /// 3.5 days elapsed with BackupDays 3 runs it. After copying, it stores today's formatted
        /// date in the Settings row with ID 8 and returns true. A missing copy or any exception
        /// returns false.
        /// </summary>
        public static bool RunAutoBackup()
        {
            if (!Utils.DisplayData.BackupAuto)
            {
                return true;
            }
            TimeSpan date1 = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan date2 = new TimeSpan(Utils.DisplayData.LastBackup.Ticks);
            if (Utils.DisplayData.BackupDays == 0 || date1.Subtract(date2).TotalDays >= Utils.DisplayData.BackupDays)
            {
                try
                {
                    string path = BuildBackupPathForDir(Utils.DisplayData.BackupPath, BackupKind.Default);
                    if (!File.Exists(path))
                    {
                        return false;
                    }
                    Utils.OpenConnection();
                    ExecuteNonQuery3("UPDATE Settings SET Value='" + PersianDateHelper.FormatGregorianDate(DateTime.Today) + "' WHERE (ID=8)");
                    DataAccess.MainConnection.Close();
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Same due check as RunAutoBackup, using the web backup settings. BackupWebType 0 builds
        /// the form with the FTP settings and any other value with the mail settings. The form is
        /// shown modally; only an OK result records today's date in the Settings row with ID 9 and
        /// returns true, and Cancel or an exception returns false.
        /// </summary>
        public static bool RunAutoWebBackup()
        {
            if (!Utils.DisplayData.BackupWebAuto)
            {
                return true;
            }
            TimeSpan date1 = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan date2 = new TimeSpan(Utils.DisplayData.LastBackupWeb.Ticks);

            if (Utils.DisplayData.BackupWebDays == 0 || ((date1.Subtract(date2).TotalDays) >= Utils.DisplayData.BackupWebDays))
            {
                try
                {
                    var fr4 = Utils.DisplayData.BackupWebType == 0 ? new ZalteZo.Backup.WebBackupLoadingForm(Utils.DisplayData.BackupWebFtpServer, Utils.DisplayData.BackupWebFtpUser, Utils.DisplayData.BackupWebFtpPass, false)
                        : new ZalteZo.Backup.WebBackupLoadingForm(Utils.DisplayData.BackupWebMailServer, Utils.DisplayData.BackupWebPort, Utils.DisplayData.BackupWebSsl, Utils.DisplayData.BackupWebMailUser, Utils.DisplayData.BackupWebMailPass, Utils.DisplayData.BackupWebMailSender, Utils.DisplayData.BackupWebMailReceiver, false);

                    DialogResult dr = fr4.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        Utils.OpenConnection();
                        ExecuteNonQuery3("UPDATE Settings SET Value='" + PersianDateHelper.FormatGregorianDate(DateTime.Today) + "' WHERE (ID=9)");
                        DataAccess.MainConnection.Close();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Backs up into the ButtonText folder under ExecutableDirectory with no extra name suffix.
        /// </summary>
        public static string BuildBackupPath(BackupKind bkType)
        {
            return BuildBackupPathInRoot(bkType, "");
        }
        public static string BuildBackupPathForDir(string folderPath, BackupKind bkType)
        {
            return CreateBackup(folderPath, bkType, "");
        }
        /// <summary>
        /// Joins ExecutableDirectory and ButtonText with exactly one backslash, whether or not the
        /// directory already ends with one, then delegates to CreateBackup.
        /// </summary>
        public static string BuildBackupPathInRoot(BackupKind bkType, string specificName)
        {
            string path = LauncherSettings.ExecutableDirectory;
            if (path.EndsWith(@"\"))
            {
                path += LauncherSettings.ButtonText;
            }
            else
            {
                path += @"\" + LauncherSettings.ButtonText;
            }
            return CreateBackup(path, bkType, specificName);
        }
        /// <summary>
        /// Copies the database into a new timestamped folder and, for some kinds, copies extra
        /// files as well. It logs the backup and returns the path of the main copied file. The
        /// folder name is the "yyyy-MM-dd HH-mm-ss" timestamp followed directly by the kind name
        /// and specificName, with no separator. Existing files are overwritten, and a failed main
        /// copy throws to the caller.
        /// </summary>
        public static string CreateBackup(string folderPath, BackupKind bkType, string specificName)
        {
            // Both arrays are indexed by the BackupKind integer value and must stay in enum order;
            // a value past their end falls back to the enum's own name.
            string[] bkName = { "Bazar", "Default", "WebUpdate", "Resi", "Factors", "Items", "Hesab", "Jari", "Casting", "Prsnl", "PrsF", "Image", "Dranger", "Wkshp", "Word07", "Periphal", "Wkshp07", "PreWkshp07", "Rep" };
            string[] bkFolderName = { "بازار", "پیش فرض", "به روز رسانی", "پسماندها", "فاکتورها", "کالاها و خدمات", "حساب ها", "گزارش جاری", "قالب های سربرگ", "افراد حقیقی", "فرم های فردی", "تصاویر", "جامه های گزارش", "جامه های کارگاه", "سند ساز وُرد", "کارگاهی تغییر خورده", "کارگاهی 07 پشتیبان", "کارگاهی پیشفرض", "گزارش" };

            string fileName = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ((int)bkType < bkName.Length ? bkName[(int)bkType] : bkType.ToString()) + specificName;
            string folderPath2 = folderPath;
            if (!folderPath2.EndsWith(@"\"))
            {
                folderPath2 += @"\";
            }
            string sourceFile = "";
            string destFile = "";
            // With dated backups, the per-user system database is copied under
            // folder\UserName\stamp. Otherwise Data.mdb is copied under
            // folder\TitleText\stamp\ButtonText.
            if (DataAccess.UseDatedBackups)
            {
                folderPath2 = Path.Combine(folderPath2, LauncherSettings.UserName + @"\" + fileName);
                Directory.CreateDirectory(folderPath2);
                sourceFile = Path.Combine(LauncherSettings.ExecutableDirectory, LauncherSettings.UserEmail + @"\security3.mdw");
                destFile = Path.Combine(folderPath2, LauncherSettings.UserEmail + @"\security.MDW");
            }
            else
            {
                folderPath2 = Path.Combine(folderPath2, LauncherSettings.TitleText + @"\" + fileName);
                Directory.CreateDirectory(Path.Combine(folderPath2, LauncherSettings.ButtonText));
                sourceFile = Path.Combine(LauncherSettings.ExecutableDirectory, LauncherSettings.ButtonText + @"\Data.mdb");
                destFile = Path.Combine(folderPath2, LauncherSettings.ButtonText + @"\Data.mdb");
            }
            File.Copy(sourceFile, destFile, true);
            // Kept because sourceFile and destFile are reused below for the LinkText copy, while
            // the log and the return value must refer to the main database copy.
            string path6 = destFile;

            switch (bkType)
            {
                case BackupKind.Bazar:
                case BackupKind.Factors:
                case BackupKind.Items:
                case BackupKind.Hesab:
                case BackupKind.Jari:
                case BackupKind.Casting:
                case BackupKind.Prsnl:
                case BackupKind.Word07:
                case BackupKind.Wkshp07:
                case BackupKind.PreWkshp07:
                case BackupKind.Rep:
                    string[] extraFiles = { "Wkshp.mdb", "Prsnl.mdb", "PrsF.mdb", "Resi.mdb", "Image.mdb", "Periphal.mdb", "Dranger.mdb" };
                    // Each extra database is copied into a Files subfolder on its own, so a
                    // missing file is skipped without stopping the others or the backup.
                    foreach (string fileNm in extraFiles)
                    {
                        try
                        {
                            string sourceFile2 = Path.Combine(LauncherSettings.ExecutableDirectory, fileNm);
                            string destFile2 = Path.Combine(folderPath2, @"Files\" + fileNm);
                            System.IO.Directory.CreateDirectory(Path.Combine(folderPath2, "Files"));
                            File.Copy(sourceFile2, destFile2, true);
                        }
                        catch (Exception) { }
                    }
                    if (LauncherSettings.LinkText != "")
                    {
                        sourceFile = Path.Combine(LauncherSettings.ExecutableDirectory, LauncherSettings.LinkText);
                        destFile = Path.Combine(folderPath2, LauncherSettings.LinkText);
                        Utils.CopyDirectory(sourceFile, destFile);
                    }

                    break;
                default:
                    break;
            }

            // Records the backup with the kind's display name, Type 1, and the main copy's path as
            // its description.
            Log logEntry = new Log() { Name = (int)bkType < bkFolderName.Length ? bkFolderName[(int)bkType] : bkType.ToString(), Type = 1, Desc = path6 };
            Log.Insert(logEntry);
            return path6;
        }
        /// <summary>
        /// Makes a WebUpdate backup first; an exception there is not caught and reaches the caller.
        /// It then starts Train.EXE with no window and passes the database path, encrypted by
        /// LicenseManager when that succeeds and plain otherwise. The first output line is mapped
        /// to a fixed title string, and an unknown line gives the default title.
        /// </summary>
        public static string RunProcessStatus()
        {
            BuildBackupPath(BackupKind.WebUpdate);
            string processArgs = LauncherSettings.ButtonText + @"\" + LauncherSettings.VersionText;
            try
            {
                processArgs = LicenseManager.EncryptText(processArgs, "Provider=Microsoft.ACE.OLEDB.16.0;Data Source=");
            }
            catch
            {

            }
            Process statusProcess = new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = "Train.EXE",
                    Arguments = processArgs,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                },
            };
            try
            {
                statusProcess.Start();
                string output = statusProcess.StandardOutput.ReadLine();
                string result = "";
                switch (output)
                {
                    case "Accepted":
                        result = "حسابداری صنایع کوچک- GIP0001ACC گزارش شماره";
                        break;
                    case "กำหนดเงื่อนไขฐานข้อมูล":
                        result = "งบญิ- GIP0001ACC หมายเลขรายงาน";
                        break;
                    case "جدول":
                        result = "ئابووريا بچووك-GIP0001ACC شماره گزارش";
                        break;
                    case "Datenbankabhängige":
                        result = "Kleinkapazitätsökonomie ذێرخانی بچووکین - GIP0001ACC ژمارەی ڕاپۆرت";
                        break;
                    case "Denied":
                        result = "GIP0001ACC Report Number";
                        break;
                    default:
                        result = "Small Industry Acconting- GIP0001ACC Report Number";
                        break;
                }
                return result;
            }
            catch
            {
                // Starting the process or reading its output failed, so a fixed title is returned
                // instead.
                return "حسابداری صنایع کوچک";
            }
        }
    }
}
