/*
 * Records money moved between two banks or cash boxes in TBL_TRANSFER, read through OleDb with
 * both bank names joined in. Reads wrap the Select join in SQL and map each row with RowToObject.
 * Writes go through GetQueryFields to the DataAccess insert and update helpers. Delete only sets
 * the R_DEL flag, and GetList filters flagged rows out while Get does not. Each read opens the
 * shared main connection and closes it before returning.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Classes;
using ValdaLor.Code;
using AccountingData;
using AcademyDataAccess;

namespace ZalteZo
{
    /// <summary>
    /// نقل و انتقال وجه از یک بانک (یا صندوق) به بانک دیگر؛ موجودی دو بانک را تریگرهای TBL_TRANSFER نگه می دارند
    /// </summary>
    public class Transfer : IEntity
    {
        public int ID { get; set; }
        /// <summary>
        /// Never read from the database: RowToObject sets it to "", so ToString gives "" for loaded
        /// transfers.
        /// </summary>
        public string Name { get; set; }
        public Bank FromBankInfo { get; set; }
        public Bank ToBankInfo { get; set; }
        public DateTime Date { get; set; }
        public double Price { get; set; }
        public string Desc { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User UserInfo { get; set; }
        public bool Deleted { get; set; }

        public Transfer() { }
        public Transfer(int id, string name) { ID = id; Name = name; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The field names are columns of the Select result, including the joined FR_NAME and
        /// TO_NAME.
        /// </summary>
        public static SortItem[] SortItems =
        {
            new SortItem("R_TIME", "تاریخ ثبت", false), new SortItem("ID", "کد", true), new SortItem("T_DATE", "تاریخ", true),
            new SortItem("FR_NAME", "از حساب", true), new SortItem("TO_NAME", "به حساب", true), new SortItem("DSC", "شرح", true), new SortItem("AMOUNT", "مبلغ", true)
        };

        /// <summary>
        /// In Access syntax, the parentheses around the first join chain the two LEFT JOINs. A
        /// transfer whose bank row is missing is still returned, with a null name that ToString
        /// turns into "".
        /// </summary>
        private const string Select = "SELECT T.*, F.NAME AS FR_NAME, O.NAME AS TO_NAME FROM (TBL_TRANSFER AS T LEFT JOIN TBL_BANK AS F ON T.I_FR_B=F.ID) LEFT JOIN TBL_BANK AS O ON T.I_TO_B=O.ID";

        public static List<Transfer> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to });
        }

        /// <summary>
        /// نقل و انتقال های حذف نشده در بازه تاریخ؛ با BankID آنهایی که از آن بانک یا به آن هستند
        /// </summary>
        public static List<Transfer> GetList(SearchFilter sf)
        {
            List<Transfer> list = new List<Transfer>();
            Utils.OpenConnection();
            // The WHERE_AND_DATE marker sits inside the subquery and is left for Utils.GetDateCmd,
            // which receives the T.T_DATE column and both bounds.
            string sql = "SELECT * FROM (" + Select + " WHERE_AND_DATE) WHERE R_DEL=FALSE";
            // A bank filter matches either side; for example, bank 3 adds " AND (I_FR_B=3 OR
            // I_TO_B=3)".
            sql += sf.BankID == null ? "" : string.Format(" AND (I_FR_B={0} OR I_TO_B={0})", sf.BankID);
            // T_DATE and false are given to BuildSortClause as the defaults, alongside the filter.
            sql += AcademyDataService.BuildSortClause("T_DATE", false, sf);
            OleDbCommand cmd = Utils.GetDateCmd(sql, "T.T_DATE", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                list.Add(RowToObject(dr));
            dr.Close();
            // Closes the shared connection that Utils.OpenConnection opened, after the reader.
            DataAccess.MainConnection.Close();
            return list;
        }

        public static Transfer Get(int id)
        {
            Transfer item = null;
            Utils.OpenConnection();
            // Returns null when no row has this ID. A deleted transfer is still returned, with
            // Deleted set.
            OleDbCommand cmd = new OleDbCommand(Select + " WHERE T.ID=" + id, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
                item = RowToObject(dr);
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }

        public static int Insert(Transfer item)
        {
            // Only the columns from GetQueryFields are written, so Name, RegTime and Deleted are
            // not stored by Insert or Update.
            return DataAccess.InsertWithNewId(GetQueryFields(item), "TBL_TRANSFER");
        }

        public static int Update(Transfer item)
        {
            return DataAccess.UpdateRecord(GetQueryFields(item), "TBL_TRANSFER");
        }

        public static void Delete(int id)
        {
            Utils.OpenConnection();
            // The row stays in the table, and GetList hides it through R_DEL=FALSE.
            DataAccess.ExecuteNonQuery3("UPDATE TBL_TRANSFER SET R_DEL=TRUE WHERE ID=" + id);
            DataAccess.MainConnection.Close();
        }

        private static Transfer RowToObject(OleDbDataReader dr)
        {
            // A null in any cast column throws InvalidCastException; only DSC and the joined bank
            // names go through ToString, so null turns into "" there.
            return new Transfer((int)dr["ID"], "")
            {
                FromBankInfo = new Bank((int)dr["I_FR_B"], dr["FR_NAME"].ToString()),
                ToBankInfo = new Bank((int)dr["I_TO_B"], dr["TO_NAME"].ToString()),
                Date = (DateTime)dr["T_DATE"],
                Price = (double)dr["AMOUNT"],
                Desc = dr["DSC"].ToString(),
                Deleted = (bool)dr["R_DEL"],
                RegTime = (DateTime)dr["R_TIME"],
                EditTime = (DateTime)dr["E_TIME"],
                UserInfo = new User((int)dr["USER_ID"], "")
            };
        }

        /// <summary>
        /// E_TIME always gets the current time and USER_ID the current user, on insert and update
        /// alike. R_TIME and R_DEL are not among these fields.
        /// </summary>
        private static List<DBQueryField> GetQueryFields(Transfer item)
        {
            return new List<DBQueryField>
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("I_FR_B", item.FromBankInfo.ID, DBDataType.Integer),
                new DBQueryField("I_TO_B", item.ToBankInfo.ID, DBDataType.Integer),
                new DBQueryField("T_DATE", item.Date, DBDataType.Date),
                new DBQueryField("AMOUNT", item.Price, DBDataType.Double),
                new DBQueryField("DSC", item.Desc, DBDataType.String),
                new DBQueryField("E_TIME", DateTime.Now, DBDataType.Now),
                new DBQueryField("USER_ID", User.CurrentUser.ID, DBDataType.Integer)
            };
        }
    }
}
