/*
 * Loads and saves income records in the Incomes table over an OleDb connection, and supplies
 * sortable column lists for views of them. Every GetList overload fills a SearchFilter and hands
 * it to GetList(SearchFilter), which builds one SQL query that joins each income to its type and
 * bank, then maps each row through Read. Get does the same for a single ID. Insert, Update and
 * UpdatePartial turn an instance into a field list through GetQueryFields and pass it to the
 * DataAccess helpers. The shared DataAccess.MainConnection is opened before each query here and
 * closed after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Code;
using AccountingData;
using AcademyDataAccess;

namespace ZalteZo
{
    /// <summary>
    /// One income row together with its joined type and bank; Deleted marks a soft-deleted row, not
    /// one that was removed.
    /// </summary>
    public class Income : IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public IncomeType IncomeTypeInfo { get; set; }
        public DateTime Date { get; set; }
        public double Price { get; set; }
        public string Desc { get; set; }
        public int Type { get; set; }
        public Bank BankInfo { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User UserInfo { get; set; }
        public bool Deleted { get; set; }

        public Income() { }

        public Income(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        public static List<Income> GetList()
        {
            return Income.GetList(new SearchFilter());
        }

        public static List<Income> GetList(DateTime? from, DateTime? to)
        {
            return Income.GetList(new SearchFilter { DateFrom = from, DateTo = to });
        }

        public static List<Income> GetList(string sort, bool asc)
        {
            return Income.GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc});
        }

        public static List<Income> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return Income.GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to });
        }

        public static List<Income> GetList(DateTime? from, DateTime? to, int? incomeTypeID, int? bankID)
        {
            return Income.GetList(new SearchFilter { DateFrom = from, DateTo = to, IncomeTypeID = incomeTypeID, BankID = bankID});
        }

        public static List<Income> GetList(SearchFilter sf)
        {
            List<Income> l = new List<Income>();
            Utils.OpenConnection();
            string srch = "select Incomes.*, T.Name AS IncomeTypeName, B.NAME AS BankName from (Incomes LEFT JOIN IncomeType AS T ON Incomes.IncomeTypeID=T.ID) LEFT JOIN TBL_BANK AS B ON Incomes.BankID=B.ID where 1=1";
            // The type and bank conditions are added only when the filter sets them; both are
            // nullable ints, so they are written straight into the SQL text.
            srch += sf.IncomeTypeID == null ? "" : string.Format(" and IncomeTypeID={0} ", sf.IncomeTypeID);
            srch += sf.BankID == null ? "" : string.Format(" and BankID={0} ", sf.BankID);
            // Soft-deleted rows are always excluded, whatever the filter.
            srch += " and Deleted=False";
            // No date bounds are added here. The query text, including the WHERE_AND_DATE token in
            // this subquery, goes to Utils.GetDateCmd with the Date column and the filter's range.
            srch += " and Incomes.ID IN (SELECT ID FROM Incomes WHERE_AND_DATE)";
            // "Date" and false are passed as defaults alongside the filter's own sort settings.
            srch += AcademyDataService.BuildSortClause("Date", false, sf);
            OleDbCommand cmd = Utils.GetDateCmd(srch, "Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                l.Add(Read(dr));
            dr.Close();
            DataAccess.MainConnection.Close();
            return l;
        }

        public static Income Get(int id)
        {
            // Stays null when no row has this ID; soft-deleted rows are still returned here.
            Income i = null;
            Utils.OpenConnection();
            // Concatenation is used because id is an int; the joins match those in GetList, so
            // Read finds the same aliased columns.
            string q = "select Incomes.*, T.Name AS IncomeTypeName, B.NAME AS BankName from (Incomes LEFT JOIN IncomeType AS T ON Incomes.IncomeTypeID=T.ID) LEFT JOIN TBL_BANK AS B ON Incomes.BankID=B.ID where Incomes.ID=" + id.ToString();
            OleDbCommand cmd = new OleDbCommand(q, DataAccess.MainConnection);
            OleDbDataReader dr = (OleDbDataReader)cmd.ExecuteReader();
            if (dr.Read())
                i = Read(dr);
            dr.Close();
            DataAccess.MainConnection.Close();
            return i;
        }

        public static int Insert(Income item)
        {
            return DataAccess.InsertWithNewId(GetQueryFields(item, false), "Incomes");
        }

        public static int Update(Income item)
        {
            return DataAccess.UpdateRecord(GetQueryFields(item, true), "Incomes");
        }

        public static void UpdatePartial(Income item)
        {
            // Same fields as Update, but the helper's result is discarded.
            DataAccess.UpdateRecordCore(GetQueryFields(item, true), "Incomes");
        }

        public static void Delete(int id)
        {
            // Skips the CanDelete check and ignores the returned state.
            Delete(id, false);
        }

        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();

            DeleteStates ds = DeleteStates.OK;
            // With check set, CanDelete decides; it currently always returns OK, so the row is
            // always marked deleted.
            if (check)
                ds = CanDelete(id);
            if (ds == DeleteStates.OK)
                DataAccess.ExecuteNonQuery3("update Incomes set Deleted=True where ID=" + id.ToString());

            DataAccess.MainConnection.Close();
            return ds;
        }

        public static bool CheckDuplicate(int id, string name)
        {
            // The name is trimmed before lookup, so "Rent " and "Rent" are compared as the same
            // value; a null name throws here.
            return DataAccess.RecordExists("Incomes", "", name.Trim(), "", id);
        }

        private static Income Read(OleDbDataReader dr)
        {
            // Name is left empty because the row carries no name column, and the user's name is
            // left empty below for the same reason.
            Income item = new Income((int)dr["ID"], "");
            // The type ID is cast directly, so a NULL IncomeTypeID throws InvalidCastException;
            // only BankID is null-checked.
            item.IncomeTypeInfo = new IncomeType((int)dr["IncomeTypeID"], dr["IncomeTypeName"].ToString());
            item.Date = (DateTime)dr["Date"];
            item.Price = (double)dr["Price"];
            item.Desc = dr["Desc"].ToString();
            item.Type = (int)dr["Type"];
            // A missing bank becomes Bank(-1, ""), so callers get an object with ID -1 rather than
            // null.
            item.BankInfo = dr["BankID"] == DBNull.Value ? new Bank(-1, "") : new Bank((int)dr["BankID"], dr["BankName"].ToString());
            item.Deleted = (bool)dr["Deleted"];
            item.RegTime = (DateTime)dr["RegTime"];
            item.EditTime = (DateTime)dr["EditTime"];
            item.UserInfo = new User((int)dr["UserID"], "");
            return item;
        }

        private static List<DBQueryField> GetQueryFields(Income item, bool addID)
        {
            // RegTime and Deleted are never written. EditTime is stamped with the current time and
            // UserID with the logged-in user, so saving at 10:05 as user 3 records both.
            // IncomeTypeInfo and BankInfo must be non-null, or their .ID reads throw.
            List<DBQueryField> qf = new List<DBQueryField>
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("IncomeTypeID", item.IncomeTypeInfo.ID, DBDataType.Integer),
                new DBQueryField("Date", item.Date, DBDataType.Date),
                new DBQueryField("Price", item.Price, DBDataType.Double),
                new DBQueryField("Type", item.Type, DBDataType.Integer),
                new DBQueryField("BankID", item.BankInfo.ID, DBDataType.Integer),
                new DBQueryField("Desc", item.Desc, DBDataType.String),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer),
            };
            return qf;
        }

        public static DeleteStates CanDelete(int id)
        {
            // Nothing blocks deletion; every ID returns OK.
            return DeleteStates.OK;
        }

        /// <summary>
        /// Each entry pairs an SQL column or alias from GetList's query with its display label;
        /// table-qualified names keep columns such as ID unambiguous across the joins, and Desc is
        /// bracketed.
        /// </summary>
        public static SortItem[] SortItems =
        {
            new SortItem("Incomes.RegTime", "تاریخ ثبت", false),
            new SortItem("Incomes.ID", "شماره", false),
            new SortItem("IncomeTypeName", "نوع درآمد", true),
            new SortItem("Incomes.Date", "تاریخ", true),
            new SortItem("Incomes.Type", "نوع پرداخت", true),
            new SortItem("BankName", "بانک", true),
            new SortItem("Incomes.[Desc]", "شرح", true),
            new SortItem("Incomes.Price", "مبلغ", true),
        };

        /// <summary>
        /// These expressions use the aliases T and I, and an aggregate, so they fit only a grouped
        /// query with those aliases, not GetList's query.
        /// </summary>
        public static SortItem[] SortItemsTypeSum =
        {
            new SortItem("T.Name", "نوع درآمد", true),
            new SortItem("SUM(I.Price)", "جمع مبلغ", true),
        };

        /// <summary>
        /// B.NAME and SUM(D.AMOUNT) likewise expect a grouped query that uses the aliases B and D.
        /// </summary>
        public static SortItem[] SortItemsBankSum =
        {
            new SortItem("B.NAME", "بانک", true),
            new SortItem("SUM(D.AMOUNT)", "جمع مبلغ", true),
        };
    }
}
