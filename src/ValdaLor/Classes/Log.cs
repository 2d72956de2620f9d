/*
 * Reads and writes rows of the Log table. GetList builds a date-filtered query, which may also be
 * limited to one user, sorts it through the shared sort builder, and maps each row to a Log.
 * Insert picks the next ID from the current maximum and stamps the row with the current time and
 * user.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using AccountingData;
using AcademyDataAccess;
using ValdaLor.Code;
using Tools;

namespace ValdaLor.Classes
{
    /// <summary>
    /// رویداد ثبت شده (پشتیبان‌گیری، ارسال پشتیبان و ...)
    /// </summary>
    public class Log
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string Desc { get; set; }
        public DateTime RegTime { get; set; }
        public int UserID { get; set; }

        /// <summary>
        /// ستون‌های گزارش رویدادها
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem("RegTime", "تاریخ و ساعت"),
            new SortItem("Name", "رویداد"),
            new SortItem("[Desc]", "شرح"),
            new SortItem("UserID", "کاربر", false)
        };

        /// <summary>
        /// رویدادهای بازه تاریخ، برای یک کاربر یا همه (userID خالی)
        /// </summary>
        public static List<Log> GetList(SearchFilter sf, int? userID)
        {
            List<Log> list = new List<Log>();
            Utils.OpenConnection();
            // The inner select keeps the WHERE_AND_DATE token for Utils.GetDateCmd, which receives
            // the RegTime column and the filter's range. A user filter, when given, is added to
            // the outer select, so the date condition and the user condition do not clash in one
            // WHERE.
            string commandText = "SELECT * FROM (SELECT * FROM [Log] WHERE_AND_DATE)" + (userID == null ? "" : " WHERE UserID = " + userID);
            // RegTime descending is passed as the default order, together with the filter, to the
            // sort clause builder.
            commandText += AcademyDataService.BuildSortClause("RegTime", false, sf);
            OleDbCommand cmd = Utils.GetDateCmd(commandText, "RegTime", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                list.Add(new Log { ID = (int)dr["ID"], Name = dr["Name"].ToString(), Type = (int)dr["Type"], Desc = dr["Desc"].ToString(),
                    RegTime = (DateTime)dr["RegTime"], UserID = (int)dr["UserID"] });
            // The reader is closed before the connection, and the list is returned only after both
            // are closed.
            dr.Close();
            DataAccess.MainConnection.Close();
            return list;
        }

        public static void Insert(Log item)
        {
            // The flag records whether this call opened the connection, and it is passed back at
            // the end so a connection the caller had already opened is left as it was.
            bool opened = AppHelpers.EnsureConnectionOpen();
            // This is the fallback ID. When the table is empty, MAX(ID) gives no number, the cast
            // throws, the catch swallows it, and the first row gets ID 1.
            item.ID = 1;
            try
            {
                // With existing IDs 1..7, the new row gets ID 8.
                item.ID = (int)DataAccess.ExecuteScalar3("SELECT MAX(ID) FROM [Log]") + 1;
            }
            catch
            {
            }
            // The stored time is DateTime.Now, not item.RegTime. The user is the current user's
            // ID, or 0 when no one is logged in.
            DataAccess.InsertRecord(new List<DBQueryField>
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("Name", item.Name, DBDataType.String),
                new DBQueryField("Type", item.Type, DBDataType.Integer),
                new DBQueryField("Desc", item.Desc, DBDataType.String),
                new DBQueryField("RegTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser == null ? 0 : User.CurrentUser.ID, DBDataType.Integer)
            }, "Log");
            AppHelpers.CloseConnectionIfOpened(opened);
        }
    }
}
