/*
 * Holiday records in the Holiday table, with static methods that read, insert, update, delete and
 * toggle them. Reads open the shared connection through Utils.OpenConnection, map each row with
 * GetFromReader and then close DataAccess.MainConnection. Insert and Update hand the column list
 * from QueryFields to DataAccess.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using AccountingData;
using ValdaLor.Classes;
using ValdaLor.Code;

namespace ZalteZo
{
    /// <summary>
    /// روز تعطیل: عنوان، تاریخ و فعال بودن (MainForm.DisplayHoliday عنوان تعطیلی فعال امروز را نشان می دهد)
    /// </summary>
    public class Holiday : IEntity
    {
        public int ID { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Lets code that works with IEntity read and set the title as Name.
        /// </summary>
        string IEntity.Name { get { return Title; } set { Title = value; } }
        public DateTime HolidayDate { get; set; }
        public bool Enabled { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User UserInfo { get; set; }

        public Holiday(int id, string title)
        {
            ID = id;
            Title = title;
        }

        public override string ToString()
        {
            return Title;
        }

        public static List<Holiday> GetList(DateTime? from, DateTime? to)
        {
            List<Holiday> list = new List<Holiday>();
            Utils.OpenConnection();
            // The optional bounds go to Utils.GetDateCmd together with the HolidayDate column and
            // the WHERE_AND_DATE marker; rows come back earliest date first.
            OleDbCommand cmd = Utils.GetDateCmd("SELECT * FROM Holiday WHERE_AND_DATE ORDER BY HolidayDate", "HolidayDate", from, to);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                list.Add(GetFromReader(dr));
            dr.Close();
            DataAccess.MainConnection.Close();
            return list;
        }

        public static Holiday Get(int id)
        {
            Holiday item = null;
            Utils.OpenConnection();
            OleDbDataReader dr = new OleDbCommand("SELECT * FROM Holiday WHERE ID = " + id, DataAccess.MainConnection).ExecuteReader();
            // The result stays null when no row has the id.
            if (dr.Read())
                item = GetFromReader(dr);
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }

        public static int Insert(Holiday item)
        {
            return DataAccess.InsertWithNewId(QueryFields(item), "Holiday");
        }

        public static int Update(Holiday item)
        {
            return DataAccess.UpdateRecord(QueryFields(item), "Holiday");
        }

        public static void Delete(int id)
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3("DELETE FROM Holiday WHERE ID = " + id);
            DataAccess.MainConnection.Close();
        }

        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            // Flips Enabled inside the database, so no read is needed first. Of the methods here,
            // only this one writes Enabled.
            DataAccess.ExecuteNonQuery3("UPDATE [Holiday] SET [Enabled] = NOT [Enabled] WHERE [ID] = " + id);
            DataAccess.MainConnection.Close();
        }

        private static Holiday GetFromReader(OleDbDataReader dr)
        {
            // The user is built from UserID alone, with an empty name.
            return new Holiday((int)dr["ID"], dr["Title"].ToString())
            {
                HolidayDate = (DateTime)dr["HolidayDate"],
                Enabled = (bool)dr["Enabled"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], "")
            };
        }

        private static List<DBQueryField> QueryFields(Holiday item)
        {
            // Enabled and RegTime are not in this list, so Insert and Update do not write them.
            // Title is trimmed, the date is cut to midnight, and EditTime and UserID always take
            // the current time and user.
            return new List<DBQueryField>
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("Title", item.Title.Trim(), DBDataType.String),
                new DBQueryField("HolidayDate", item.HolidayDate.Date, DBDataType.Date),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };
        }
    }
}
