/*
 * Builds summary rows of an id, a name and a summed price from several source tables for
 * reporting. Each GetList method writes a grouped SUM query, appends the caller's ORDER BY column
 * and direction, and hands the text to Utils.GetDateCmd with the column name "time" and the
 * optional from and to bounds. It then reads the rows through ReadData. Every method opens the
 * connection with Utils.OpenConnection and closes DataAccess.MainConnection after the reader.
 * SortItems lists the sort columns "name" and "price" that match the query aliases.
 */
using System;
using System.Collections.Generic;

using ValdaLor.Code;
using ValdaLor.Classes;
using AccountingData;

namespace ZalteZo
{
    /// <summary>
    /// نمایانگر سودتقسیمی فرد به فرد
    /// </summary>
    public class Profit : IEntity
    {
        #region Member Variables
        int _id;
        string _title;
        /// <summary>
        /// Holds the summed price column of one grouped row.
        /// </summary>
        double _sumprice;
        #endregion

        #region Properties
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Name
        {
            get { return _title; }
            set { _title = value; }
        }
        public double SumPrice
        {
            get { return _sumprice; }
            set { _sumprice = value; }
        }
        #endregion

        #region Constructorss
        public Profit()
        {
        }
        public Profit(int id, string title, double price)
        {
            ID = id;
            Name = title;
            SumPrice = price;
        }
        #endregion

        #region Others
        /// <summary>
        /// Case-insensitive substring match against the id, name and price text. For example,
        /// SumPrice 1500 prints as "1500", so a search for "50" matches it.
        /// </summary>
        public bool Search(string text)
        {
            // A null text throws NullReferenceException here.
            text = text.ToLower();

            // A null Name would throw here. SumPrice is formatted with the current culture, so
            // decimal separators follow the user's settings.
            return ID.ToString().ToLower().Contains(text) || Name.ToLower().Contains(text) || SumPrice.ToString().ToLower().Contains(text);
        }
        #endregion

        #region Getting List
        /// <summary>
        /// The column keys match the "name" and "price" aliases of the report queries, so they can
        /// be passed as the sort argument.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]{new SortItem("name", "عنوان", true), new SortItem("price", "جمع مبلغ", true)};

        /// <summary>
        /// Sums price per counter_id from mongoose14_tip, one row per counter.
        /// </summary>
        public static List<Profit> GetListBronze(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> ret = new List<Profit>();

            Utils.OpenConnection();

            string cmd = "SELECT counter_id as id, counter_name as name, sum(price) as price FROM mongoose14_tip GROUP BY counter_id";
            // The sort text is appended to ORDER BY exactly as given; passing asc as false adds
            // DESC.
            cmd += " ORDER BY " + sort;
            cmd += asc ? "" : " DESC";

            // The command comes from Utils.GetDateCmd, which receives the query, the "time" column
            // name and both nullable bounds.
            System.Data.OleDb.OleDbCommand cm = Utils.GetDateCmd(cmd, "time", from, to);
            System.Data.OleDb.OleDbDataReader r = cm.ExecuteReader();


            while (r.Read())
            {
                ret.Add(ReadData(r));
            }
            r.Close();
            DataAccess.MainConnection.Close();
            
            return ret;
        }


        /// <summary>
        /// Sums crd_money * ber_count per counter over rows with state = 1. For example, a row with
        /// crd_money 2000 and ber_count 3 adds 6000 to its counter.
        /// </summary>
        public static List<Profit> GetListSilver(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> ret = new List<Profit>();

            Utils.OpenConnection();

            string cmd = "SELECT counter_id as id, counter_name as name, sum(crd_money * ber_count) as price FROM mongoose14_dastgah where state = 1  GROUP BY counter_id";
            cmd += " ORDER BY " + sort;
            cmd += asc ? "" : " DESC";

            System.Data.OleDb.OleDbCommand  cm = Utils.GetDateCmd(cmd, "time", from, to);
            System.Data.OleDb.OleDbDataReader r = cm.ExecuteReader();


            while (r.Read())
            {
                ret.Add(ReadData(r));
            }
            r.Close();
            DataAccess.MainConnection.Close();

            return ret;
        }


        /// <summary>
        /// Totals crd_money * ber_count per counter from mongoose14_dastgah, counting only rows
        /// with state = 1.
        /// </summary>
        public static List<Profit> GetListGold(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> ret = new List<Profit>();

            Utils.OpenConnection();

            string cmd = "SELECT counter_id as id, counter_name as name, sum(crd_money * ber_count) as price FROM mongoose14_dastgah where state = 1  GROUP BY counter_id";
            cmd += " ORDER BY " + sort;
            cmd += asc ? "": " DESC";

            System.Data.OleDb.OleDbCommand cm = Utils.GetDateCmd(cmd, "time", from, to);
            System.Data.OleDb.OleDbDataReader r = cm.ExecuteReader();

            while (r.Read())
            {
                ret.Add(ReadData(r));
            }
            r.Close();
            DataAccess.MainConnection.Close();

            return ret;
        }


        /// <summary>
        /// Totals Price per FinType and OperationType pair over FinancialStatement rows that have a
        /// BankID. Because grouping uses both columns, one FinType id can appear on several rows.
        /// </summary>
        public static List<Profit> GetListClub(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> ret = new List<Profit>();

            Utils.OpenConnection();

            // The inner query renames [Date] to [time] so that the "time" column name passed to
            // GetDateCmd exists in the outer query; the literal WHERE_AND_DATE is left in the text
            // that GetDateCmd receives.
            string cmd = "SELECT FinType AS id, OperationType AS name, SUM(Price) AS price FROM (SELECT FinType, OperationType, Price, [Date] AS [time] FROM FinancialStatement WHERE BankID IS NOT NULL) WHERE_AND_DATE GROUP BY FinType, OperationType";
            cmd += " ORDER BY " + sort;
            cmd += asc ? "": " DESC";

            System.Data.OleDb.OleDbCommand cm = Utils.GetDateCmd(cmd, "time", from, to);
            System.Data.OleDb.OleDbDataReader r = cm.ExecuteReader();

            while (r.Read())
            {
                ret.Add(ReadData(r));
            }
            r.Close();
            DataAccess.MainConnection.Close();

            return ret;
        }

        /// <summary>
        /// Groups FinancialStatement rows that have a BankID by FinType and OperationType, exposing
        /// [Date] as [time] for the date bounds.
        /// </summary>
        public static List<Profit> GetListAcademy(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> ret = new List<Profit>();

            Utils.OpenConnection();

            string cmd = "SELECT FinType AS id, OperationType AS name, SUM(Price) AS price FROM (SELECT FinType, OperationType, Price, [Date] AS [time] FROM FinancialStatement WHERE BankID IS NOT NULL) WHERE_AND_DATE GROUP BY FinType, OperationType";
            cmd += " ORDER BY " + sort;
            cmd += asc ? "" : " DESC";

            System.Data.OleDb.OleDbCommand cm = Utils.GetDateCmd(cmd, "time", from, to);
            System.Data.OleDb.OleDbDataReader r = cm.ExecuteReader();

            while (r.Read())
            {
                ret.Add(ReadData(r));
            }
            r.Close();
            DataAccess.MainConnection.Close();

            return ret;
        }

        /// <summary>
        /// Sums price per counter_id from mongoose14_gameclub.
        /// </summary>
        public static List<Profit> GetListGameClub(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> ret = new List<Profit>();

            Utils.OpenConnection();

            string cmd = "SELECT counter_id as id, counter_name as name, sum(price) as price FROM mongoose14_gameclub   GROUP BY counter_id";
            cmd += " ORDER BY " + sort;
            cmd += asc ? "" : " DESC";

            System.Data.OleDb.OleDbCommand cm = Utils.GetDateCmd(cmd, "time", from, to);
            System.Data.OleDb.OleDbDataReader r = cm.ExecuteReader();

            while (r.Read())
            {
                ret.Add(ReadData(r));
            }
            r.Close();
            DataAccess.MainConnection.Close();

            return ret;
        }


        private static Profit ReadData(System.Data.OleDb.OleDbDataReader r)
        {
            // Unboxing requires the provider to return id as Int32 and price as Double; any other
            // type, or a null sum, throws InvalidCastException.
            Profit item = new Profit((int)r["id"], r["name"].ToString(), (double)r["price"]);
            return item;
        }
        #endregion
    }
}
