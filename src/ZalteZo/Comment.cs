/*
 * Stores and loads user notes in the Comment table, each with its text, times and the user who
 * saved it. The read methods join USERS on UserID so that each note carries its author's name.
 * Reads open the shared MainConnection through Utils.OpenConnection, turn rows into Comment
 * objects with GetFromReader, then close the reader and then the connection. Insert and Update go
 * through DataAccess with the field list from QueryFields, which stamps EditTime with the current
 * time and UserID with User.CurrentUser.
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
    /// یادداشت کاربران (ملاحظات): متن، زمان ثبت و کاربر ثبت کننده
    /// </summary>
    public class Comment : IEntity
    {
        public int ID { get; set; }
        public string Desc { get; set; }
        /// <summary>
        /// Maps the IEntity name onto Desc, so generic entity code that reads or sets Name works on
        /// the note text.
        /// </summary>
        string IEntity.Name { get { return Desc; } set { Desc = value; } }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User UserInfo { get; set; }

        public Comment(int id, string desc)
        {
            ID = id;
            Desc = desc;
        }

        public override string ToString()
        {
            return Desc;
        }

        public static List<Comment> GetList()
        {
            List<Comment> list = new List<Comment>();
            Utils.OpenConnection();
            // Returns newest notes first by RegTime. The LEFT JOIN keeps a note even when no USERS
            // row matches its UserID.
            OleDbDataReader dr = new OleDbCommand("SELECT Comment.*, USERS.name AS UserName FROM Comment LEFT JOIN USERS ON Comment.UserID = USERS.id ORDER BY Comment.RegTime DESC", DataAccess.MainConnection).ExecuteReader();
            while (dr.Read())
                list.Add(GetFromReader(dr));
            // The reader is closed before the connection it reads from.
            dr.Close();
            DataAccess.MainConnection.Close();
            return list;
        }

        public static Comment Get(int id)
        {
            Comment item = null;
            Utils.OpenConnection();
            OleDbDataReader dr = new OleDbCommand("SELECT Comment.*, USERS.name AS UserName FROM Comment LEFT JOIN USERS ON Comment.UserID = USERS.id WHERE Comment.ID = " + id, DataAccess.MainConnection).ExecuteReader();
            // Only the first matching row is read; when no row has this ID the method returns
            // null.
            if (dr.Read())
                item = GetFromReader(dr);
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }

        public static int Insert(Comment item)
        {
            // RegTime is not among the fields QueryFields sends, so this call does not set it.
            return DataAccess.InsertWithNewId(QueryFields(item), "Comment");
        }

        public static int Update(Comment item)
        {
            // Because QueryFields sends EditTime as now and UserID as the current user, each
            // update records the latest edit time and the user who made it.
            return DataAccess.UpdateRecord(QueryFields(item), "Comment");
        }

        public static void Delete(int id)
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3("DELETE FROM Comment WHERE ID = " + id);
            DataAccess.MainConnection.Close();
        }

        private static Comment GetFromReader(OleDbDataReader dr)
        {
            // The casts need ID and UserID to be integers and RegTime and EditTime to be dates.
            // UserName comes from the join alias in the SELECT.
            return new Comment((int)dr["ID"], dr["Desc"].ToString())
            {
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], dr["UserName"].ToString())
            };
        }

        /// <summary>
        /// Desc is trimmed, so item.Desc must not be null. EditTime is sent as DateTime.Now with
        /// DBDataType.Now.
        /// </summary>
        private static List<DBQueryField> QueryFields(Comment item)
        {
            return new List<DBQueryField>
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("Desc", item.Desc.Trim(), DBDataType.String),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };
        }
    }
}
