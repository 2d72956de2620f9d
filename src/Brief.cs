/*
 * Loads per-header money totals from an OLE DB database into Brief rows, and lets a list of them
 * be filtered by text. Each GetList method builds one grouped SQL query that joins tblHeader to a
 * detail or payment table. The queries differ only in which table is summed and which
 * tblServices.Division values count. Each query is handed, with the tblHeader.Date column name and
 * the optional date range, to Utils.GetDateCmd. The caller's sort string passes through SafeSort
 * before it is appended to ORDER BY, and every result row becomes a Brief via GetFromReader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Classes;
using AccountingData;

namespace ZalteZo
{
    public class Brief : IEntity
    {
        /// <summary>
        /// Sort options for this entity; the price option uses the key "3" rather than a column
        /// name, and it passes SafeSort because digits match \w.
        /// </summary>
        public static SortItem[] SortItems =
        {
            new SortItem("ID", "شماره", false),
            new SortItem("Name", "نام", true),
            new SortItem("3", "مبلغ", true),
        };

        public int ID { get; set; }
        public string Name { get; set; }
        public double SumPrice { get; set; }

        public Brief()
        { }

        public Brief(int id, string title, double price)
        {
            this.ID = id;
            this.Name = title;
            this.SumPrice = price;
        }

        public bool Search(string text)
        {
            // Matching is case-insensitive and by substring over the text forms of all three
            // fields, so "12" matches ID 112 as well as a SumPrice of 1200.
            text = text.ToLower();
            return this.ID.ToString().ToLower().Contains(text) || this.Name.ToLower().Contains(text) || this.SumPrice.ToString().ToLower().Contains(text);
        }

        public static List<Brief> GetListBronze(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();

            // The shared connection is opened before the command is built and closed only after
            // the reader is closed below.
            Utils.OpenConnection();
            // Totals each header's detail lines as Price times Number, counting only services in
            // division 1; Date is selected and grouped but not read into the Brief.
            String query = "SELECT tblHeader.HID, tblHeader.Name, SUM(tblDetail.Price*tblDetail.Number), tblHeader.Date ";
            query += "FROM tblHeader, tblDetail, tblServices WHERE tblServices.SID=tblDetail.SID and tblServices.Division='1' ";
            query += "AND tblHeader.HID = tblDetail.HID GROUP BY tblHeader.HID, tblHeader.Name, tblHeader.Date ORDER BY " + SafeSort(sort);
            // Ascending is the SQL default, so only the descending case appends anything.
            query += asc ? "" : " DESC";
            OleDbCommand cmd = Utils.GetDateCmd(query, "tblHeader.Date", from, to);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                list.Add(GetFromReader(reader));
            reader.Close();
            DataAccess.MainConnection.Close();

            return list;
        }

        public static List<Brief> GetListSilver(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();

            Utils.OpenConnection();
            String query = "SELECT tblHeader.HID, tblHeader.Name, SUM(tblDetail.Price*tblDetail.Number), tblHeader.Date ";
            // Same query as GetListBronze except that only division 2 services count.
            query += "FROM tblHeader, tblDetail, tblServices WHERE tblServices.SID=tblDetail.SID and tblServices.Division='2' ";
            query += "AND tblHeader.HID = tblDetail.HID GROUP BY tblHeader.HID, tblHeader.Name, tblHeader.Date ORDER BY " + SafeSort(sort);
            query += asc ? "" : " DESC";
            OleDbCommand cmd = Utils.GetDateCmd(query, "tblHeader.Date", from, to);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                list.Add(GetFromReader(reader));
            reader.Close();
            DataAccess.MainConnection.Close();

            return list;
        }

        public static List<Brief> GetListGold(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();

            Utils.OpenConnection();
            String query = "SELECT tblHeader.HID, tblHeader.Name, SUM(tblDetail.Price*tblDetail.Number), tblHeader.Date ";
            // Same query as GetListBronze except that only division 3 services count.
            query += "FROM tblHeader, tblDetail, tblServices WHERE tblServices.SID=tblDetail.SID and tblServices.Division='3' ";
            query += "AND tblHeader.HID = tblDetail.HID GROUP BY tblHeader.HID, tblHeader.Name, tblHeader.Date ORDER BY " + SafeSort(sort);
            query += asc ? "" : " DESC";
            OleDbCommand cmd = Utils.GetDateCmd(query, "tblHeader.Date", from, to);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                list.Add(GetFromReader(reader));
            reader.Close();
            DataAccess.MainConnection.Close();

            return list;
        }

        public static List<Brief> GetListClub(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();

            Utils.OpenConnection();
            String query = "SELECT tblHeader.HID, tblHeader.Name, SUM(tblDetail.Price*tblDetail.Number), tblHeader.Date ";
            // Divisions 1, 2 and 3 are combined, so a header with lines in several of them gets
            // one row summing them all.
            query += "FROM tblHeader, tblDetail, tblServices WHERE tblServices.SID=tblDetail.SID and (tblServices.Division='1' OR tblServices.Division='2' OR tblServices.Division='3') ";
            query += "AND tblHeader.HID = tblDetail.HID GROUP BY tblHeader.HID, tblHeader.Name, tblHeader.Date ORDER BY " + SafeSort(sort);
            query += asc ? "" : " DESC";
            OleDbCommand cmd = Utils.GetDateCmd(query, "tblHeader.Date", from, to);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                list.Add(GetFromReader(reader));
            reader.Close();
            DataAccess.MainConnection.Close();

            return list;
        }

        public static List<Brief> GetListAcademy(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();

            Utils.OpenConnection();
            // Sums payments from tblPays instead of service detail lines, with no division filter.
            String query = "SELECT tblHeader.HID, tblHeader.Name, SUM(tblPays.Price), tblHeader.Date ";
            // Inside the subquery tblPays is aliased as tblHeader, and the WHERE_AND_DATE token
            // stays in the text handed to Utils.GetDateCmd with the tblHeader.Date column name.
            query += "FROM tblHeader, (SELECT * FROM tblPays tblHeader WHERE_AND_DATE) tblPays WHERE tblHeader.HID = tblPays.HID GROUP BY tblHeader.HID, tblHeader.Name, tblHeader.Date ORDER BY " + SafeSort(sort);
            query += asc ? "" : " DESC";
            OleDbCommand cmd = Utils.GetDateCmd(query, "tblHeader.Date", from, to);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                list.Add(GetFromReader(reader));
            reader.Close();
            DataAccess.MainConnection.Close();

            return list;
        }

        public static List<Brief> GetListGameClub(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();

            Utils.OpenConnection();
            // Totals tblDetailPay rows as Price times nu, with no division filter.
            String query = "SELECT tblHeader.HID, tblHeader.Name, sum(tblDetailPay.Price*tblDetailPay.nu), tblHeader.Date FROM tblHeader,tblDetailPay where tblHeader.HID=tblDetailPay.HID ";
            query += "GROUP BY tblHeader.HID, tblHeader.Name, tblHeader.Date ORDER BY " + SafeSort(sort);
            query += asc ? "" : " DESC";
            OleDbCommand cmd = Utils.GetDateCmd(query, "tblHeader.Date", from, to);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                list.Add(GetFromReader(reader));
            reader.Close();
            DataAccess.MainConnection.Close();

            return list;
        }

        private static string SafeSort(string sort)
        {
            // Only word characters, dots, brackets and commas are accepted, for example
            // "tblHeader.Name" or "[Name],ID". Null, or anything containing spaces or other
            // symbols such as "Name DESC", falls back to ordering by header ID, and direction is
            // added separately from asc.
            if (sort == null || !Regex.IsMatch(sort, @"^[\w\.\[\],]+$"))
                return "tblHeader.HID";
            return sort;
        }

        private static Brief GetFromReader(OleDbDataReader reader)
        {
            // Column 0 must hold an int and column 2 a double, since both are cast directly;
            // column 3, the date, is not read.
            Brief item = new Brief((int)reader[0], reader[1].ToString(), (double)reader[2]);
            return item;
        }
    }
}
