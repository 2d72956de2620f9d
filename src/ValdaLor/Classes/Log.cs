using System;
using System.Collections.Generic;
using AccountingData;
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

        public static void Insert(Log item)
        {
            bool opened = AppHelpers.EnsureConnectionOpen();
            item.ID = 1;
            try
            {
                item.ID = (int)DataAccess.ExecuteScalar3("SELECT MAX(ID) FROM [Log]") + 1;
            }
            catch
            {
            }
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
