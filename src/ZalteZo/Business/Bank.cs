/*
 * Maps bank accounts stored in the TBL_BANK table to Bank objects over OleDb and provides static
 * queries, writes, per-bank totals and delete checks. Most static methods call
 * Utils.OpenConnection, build SQL text, run it on the shared DataAccess.MainConnection, turn each
 * row into a Bank through GetFromDataReader, and then close that connection. The five Get*SumList
 * methods total the Price column of Pay, Receive, Cost, Incomes or Service per bank. They pass SQL
 * containing the WHERE_AND_DATE token, together with a date column name and the filter's date
 * range, to Utils.GetDateCmd. Writes build their column list in GetSQLParams and hand it to
 * DataAccess helpers. CanDelete combines usage checks into a BankDeleteState value that Delete
 * consults when asked to check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Classes;
using AccountingData;
using AcademyDataAccess;
using Tools;
using Branding;
namespace ZalteZo
{
    public class Bank : IEntity
    {
        #region Properties
        /// <summary>
        /// Primary key; the row with ID 0 gets a suffix added to its name by the two-argument
        /// constructor.
        /// </summary>
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Read from F_AMO; GetSQLParams writes it back, unlike Amount.
        /// </summary>
        public double FirstAmount { get; set; }
        /// <summary>
        /// Read from the AMOUNT column; GetSQLParams has no AMOUNT field, so inserts and updates
        /// from this class never change the stored value.
        /// </summary>
        public double Amount { get; set; }
        public string No { get; set; }
        public string Cart { get; set; }
        public string Shaba { get; set; }
        public string Desc { get; set; }
        /// <summary>
        /// Read from DEF, where SetDefault stores 1 for one bank and 0 for the rest; a database
        /// null is read as 1.
        /// </summary>
        public int Default { get; set; }
        public bool Status { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User UserInfo { get; set; }
        /// <summary>
        /// Read from R_DEL; the Deleted column of the Pay, Receive and other source tables is a
        /// different column, filtered in the sum queries.
        /// </summary>
        public bool Deleted { get; set; }
        /// <summary>
        /// Filled only by the Get*SumList methods with the grouped SUM of Price for this bank; rows
        /// built by GetFromDataReader leave it at 0.
        /// </summary>
        public double SumPrice { get; set; }
        #endregion

        #region Constructors
        public Bank()
        {
        }

        /// <summary>
        /// For ID 0 the suffix "(نقدی)" is appended to the name, so every Bank built for that row,
        /// including sum-list rows, shows it; GetSQLParams removes the suffix before saving, which
        /// keeps it out of the stored NAME.
        /// </summary>
        public Bank(int id, string name)
        {
            ID = id;
            Name = name;
            if (ID == 0)
                Name = name + "(نقدی)";
        }

        /// <summary>
        /// Builds "SELECT *,&lt;columns&gt; FROM TBL_BANK AS B", where the extra columns depend on
        /// the selected software group. fields[0] (ID) is always taken first and the loop starts at
        /// index 1, so indexes[0] is never read. The default group yields
        /// ID,NAME,F_AMO,AMOUNT,NO,CART,SHABA. Charge yields ID,NAME,F_AMO,AMOUNT,NO,DSC,STATUS,
        /// and Club yields ID,NAME,F_AMO,AMOUNT,NO,CART. The leading * still returns every table
        /// column, so GetFromDataReader finds all the names it reads.
        /// </summary>
        private static string GetSelectWithAmount()
        {
            string sel = "SELECT *,{0} FROM TBL_BANK AS B";
            string[] fields = new string[] { "ID", "NAME", "F_AMO", "AMOUNT", "NO", "CART", "SHABA", "DSC", "STATUS" };
            int[] indexes = new int[] { 0, 1, 2, 3, 4, 5, 6 };
            if (LauncherSettings.SelectedGroup == Constants.SoftwareGroups.Charge)
                indexes = new int[] { 0, 1, 2, 3, 4, 7, 8 };
            else if (LauncherSettings.SelectedGroup == Constants.SoftwareGroups.Club)
                indexes = new int[] { 0, 1, 2, 3, 4, 5 };
            string columns = fields[0];
            for (int i = 1; i < indexes.Length; i++)
                columns = columns + "," + fields[indexes[i]];
            sel = string.Format(sel, columns);
            return sel;
        }
        #endregion

        #region Public methods
        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region Static methods
        public static List<Bank> GetList()
        {
            // Lists only banks whose STATUS is true, sorted by ID ascending.
            return GetList("ID", true);
        }
        public static List<Bank> GetList(string sort, bool asc)
        {
            // Status = true limits the result to active banks; use GetListWithAmount to get banks
            // of any status.
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, Status = true });
        }
        public static List<Bank> GetList(SearchFilter sf)
        {
            List<Bank> list = new List<Bank>();
            Utils.OpenConnection();

            string sel = "SELECT ID,NAME,F_AMO,AMOUNT,NO,CART,SHABA,DSC,STATUS,R_DEL,R_TIME,E_TIME,USER_ID,DEF FROM TBL_BANK";
            // A null Status adds no WHERE clause; otherwise the bool is formatted as text, for
            // example " WHERE STATUS=True".
            sel += sf.Status.HasValue == false ? "" : string.Format(" WHERE {0}={1}", "STATUS", sf.Status);
            // DEF and false go to BuildSortClause together with the filter; the returned text ends
            // the statement.
            sel += AcademyDataService.BuildSortClause("DEF", false, sf);
            OleDbCommand cmd = new OleDbCommand(sel, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                list.Add(GetFromDataReader(dr));
            dr.Close();
            DataAccess.MainConnection.Close();

            return list;
        }
        /// <summary>
        /// Clears DEF on every row first and then sets it on the given ID, so at most one bank is
        /// the default afterwards. If id matches no row, no bank is left as the default.
        /// </summary>
        public static void SetDefault(int id)
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3("UPDATE TBL_BANK SET DEF=0");
            DataAccess.ExecuteNonQuery3("UPDATE TBL_BANK SET DEF=1 WHERE ID=" + id.ToString());
            DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// Totals non-deleted Pay rows per bank, optionally for a single bank. The inner query
        /// renames BankID, Price and Deleted to I_BAN, AMOUNT and DEL, so the outer filter,
        /// grouping and join use one set of names in all five sum methods. The INNER JOIN returns
        /// only banks that have matching Pay rows.
        /// </summary>
        public static List<Bank> GetPaySumList(SearchFilter sf)
        {
            List<Bank> list = new List<Bank>();
            Utils.OpenConnection();

            string sel = "SELECT D.I_BAN,B.NAME,SUM(D.AMOUNT) AS SUM_PRICE FROM (SELECT BankID AS I_BAN,Price AS AMOUNT,Deleted AS DEL FROM Pay WHERE_AND_DATE) AS D INNER JOIN TBL_BANK AS B ON D.I_BAN=B.ID WHERE D.DEL<>TRUE";
            sel += sf.BankID.HasValue == false ? "" : string.Format(" AND D.I_BAN={0}", sf.BankID);
            sel += " GROUP BY D.I_BAN,B.NAME";
            sel += AcademyDataService.BuildSortClause("B.NAME", true, sf);
            // The Pay query passes the date column as "Date" without brackets; the Cost, Incomes
            // and Service queries pass "[Date]".
            OleDbCommand cmd = Utils.GetDateCmd(sel, "Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                list.Add(new Bank((int)dr["I_BAN"], dr["NAME"].ToString()) { SumPrice = (double)dr["SUM_PRICE"] });
            dr.Close();
            DataAccess.MainConnection.Close();

            return list;
        }
        /// <summary>
        /// Same shape as GetPaySumList, but it totals non-deleted Receive rows by BankID.
        /// </summary>
        public static List<Bank> GetReceiveSumList(SearchFilter sf)
        {
            List<Bank> list = new List<Bank>();
            Utils.OpenConnection();

            string sel = "SELECT D.I_BAN,B.NAME,SUM(D.AMOUNT) AS SUM_PRICE FROM (SELECT BankID AS I_BAN,Price AS AMOUNT,Deleted AS DEL FROM Receive WHERE_AND_DATE) AS D INNER JOIN TBL_BANK AS B ON D.I_BAN=B.ID WHERE D.DEL<>TRUE";
            sel += sf.BankID.HasValue == false ? "" : string.Format(" AND D.I_BAN={0}", sf.BankID);
            sel += " GROUP BY D.I_BAN,B.NAME";
            sel += AcademyDataService.BuildSortClause("B.NAME", true, sf);
            OleDbCommand cmd = Utils.GetDateCmd(sel, "Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                list.Add(new Bank((int)dr["I_BAN"], dr["NAME"].ToString()) { SumPrice = (double)dr["SUM_PRICE"] });
            dr.Close();
            DataAccess.MainConnection.Close();

            return list;
        }
        /// <summary>
        /// Totals Cost rows per bank. It differs from the other sum methods in three ways: the bank
        /// column is named Bank, the table is joined with RIGHT JOIN, and the Charge group adds the
        /// extra condition SALAR&lt;&gt;TRUE.
        /// </summary>
        public static List<Bank> GetCostSumList(SearchFilter sf)
        {
            List<Bank> list = new List<Bank>();
            Utils.OpenConnection();

            string sel = "SELECT D.I_BAN,B.NAME,SUM(D.AMOUNT) AS SUM_PRICE FROM (SELECT Bank AS I_BAN,Price AS AMOUNT,Deleted AS DEL FROM Cost WHERE_AND_DATE) AS D RIGHT JOIN TBL_BANK AS B ON D.I_BAN=B.ID WHERE D.DEL<>TRUE";
            if (LauncherSettings.SelectedGroup == Constants.SoftwareGroups.Charge)
                sel += " AND SALAR<>TRUE";
            sel += sf.BankID.HasValue == false ? "" : string.Format(" AND D.I_BAN={0}", sf.BankID);
            sel += " GROUP BY D.I_BAN,B.NAME";
            sel += AcademyDataService.BuildSortClause("B.NAME", true, sf);
            OleDbCommand cmd = Utils.GetDateCmd(sel, "[Date]", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                list.Add(new Bank((int)dr["I_BAN"], dr["NAME"].ToString()) { SumPrice = (double)dr["SUM_PRICE"] });
            dr.Close();
            DataAccess.MainConnection.Close();

            return list;
        }
        /// <summary>
        /// Same shape as GetPaySumList over the Incomes table.
        /// </summary>
        public static List<Bank> GetIncomeSumList(SearchFilter sf)
        {
            List<Bank> list = new List<Bank>();
            Utils.OpenConnection();

            string sel = "SELECT D.I_BAN,B.NAME,SUM(D.AMOUNT) AS SUM_PRICE FROM (SELECT BankID AS I_BAN,Price AS AMOUNT,Deleted AS DEL FROM Incomes WHERE_AND_DATE) AS D INNER JOIN TBL_BANK AS B ON D.I_BAN=B.ID WHERE D.DEL<>TRUE";
            sel += sf.BankID.HasValue == false ? "" : string.Format(" AND D.I_BAN={0}", sf.BankID);
            sel += " GROUP BY D.I_BAN,B.NAME";
            sel += AcademyDataService.BuildSortClause("B.NAME", true, sf);
            OleDbCommand cmd = Utils.GetDateCmd(sel, "[Date]", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                list.Add(new Bank((int)dr["I_BAN"], dr["NAME"].ToString()) { SumPrice = (double)dr["SUM_PRICE"] });
            dr.Close();
            DataAccess.MainConnection.Close();

            return list;
        }
        /// <summary>
        /// Same shape as GetPaySumList over the Service table, whose bank column is spelled Bankid.
        /// </summary>
        public static List<Bank> GetServiceSumList(SearchFilter sf)
        {
            List<Bank> list = new List<Bank>();
            Utils.OpenConnection();

            string sel = "SELECT D.I_BAN,B.NAME,SUM(D.AMOUNT) AS SUM_PRICE FROM (SELECT Bankid AS I_BAN,Price AS AMOUNT,Deleted AS DEL FROM Service WHERE_AND_DATE) AS D INNER JOIN TBL_BANK AS B ON D.I_BAN=B.ID WHERE D.DEL<>TRUE";
            sel += sf.BankID.HasValue == false ? "" : string.Format(" AND D.I_BAN={0}", sf.BankID);
            sel += " GROUP BY D.I_BAN,B.NAME";
            sel += AcademyDataService.BuildSortClause("B.NAME", true, sf);
            OleDbCommand cmd = Utils.GetDateCmd(sel, "[Date]", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                list.Add(new Bank((int)dr["I_BAN"], dr["NAME"].ToString()) { SumPrice = (double)dr["SUM_PRICE"] });
            dr.Close();
            DataAccess.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// Selects B.* plus B.AMOUNT again from TBL_BANK left-joined to USERS on USER_ID, then
        /// reads the bank by column name. Returns null when no row has the ID.
        /// </summary>
        public static Bank Get(int id)
        {
            Bank o = null;
            Utils.OpenConnection();

            string sel = string.Format("SELECT B.*,{0} FROM ({1}) WHERE B.ID={2}", "B.AMOUNT", "TBL_BANK AS B LEFT JOIN USERS AS U ON B.USER_ID=U.ID", id);
            OleDbCommand cmd = new OleDbCommand(sel, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
                o = GetFromDataReader(dr);
            dr.Close();
            DataAccess.MainConnection.Close();

            return o;
        }
        /// <summary>
        /// Returns the first row with DEF=1, or null when no bank is the default.
        /// </summary>
        public static Bank GetDefault()
        {
            Bank o = null;
            Utils.OpenConnection();

            string sel = "SELECT * FROM TBL_BANK WHERE DEF=1";
            OleDbCommand cmd = new OleDbCommand(sel, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
                o = GetFromDataReader(dr);
            dr.Close();
            DataAccess.MainConnection.Close();

            return o;
        }

        /// <summary>
        /// Unlike the other lookups, this query binds the ID as a positional parameter.
        /// ExecuteScalar returns null when no row matches, and unboxing null to double throws, so
        /// the ID must exist.
        /// </summary>
        public static double GetAmount(int id)
        {
            Utils.OpenConnection();

            string sel = "SELECT AMOUNT FROM TBL_BANK WHERE ID=?";
            OleDbCommand cmd = new OleDbCommand(sel, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("P1", id);
            double val = (double)cmd.ExecuteScalar();
            DataAccess.MainConnection.Close();

            return val;
        }
        /// <summary>
        /// Returns the new row's ID from InsertWithNewId. Because edit is false, STATUS=1 is
        /// included, so a new bank starts active.
        /// </summary>
        public static int Insert(Bank item)
        {
            return DataAccess.InsertWithNewId(GetSQLParams(item, false), "TBL_BANK");
        }
        public static void InsertPartial(Bank item)
        {
            DataAccess.InsertRecord(GetSQLParams(item, false), "TBL_BANK");
        }
        /// <summary>
        /// Returns the result of UpdateRecord. STATUS, DEF, AMOUNT and R_TIME are not in the
        /// parameter list, so an update leaves them unchanged.
        /// </summary>
        public static int Update(Bank item)
        {
            return DataAccess.UpdateRecord(GetSQLParams(item, true), "TBL_BANK");
        }
        public static void UpdatePartial(Bank item)
        {
            DataAccess.UpdateRecordCore(GetSQLParams(item, true), "TBL_BANK");
        }
        /// <summary>
        /// Deletes without running CanDelete, so a bank still referenced by payments, receipts or
        /// transfers is removed as well.
        /// </summary>
        public static void Delete(int id)
        {
            Delete(id, false);
        }
        /// <summary>
        /// When check is true, the row is deleted only if CanDelete returns OK; the state is
        /// returned either way, so callers can report which usages blocked the delete.
        /// </summary>
        public static BankDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();
            BankDeleteState deleteState = BankDeleteState.OK;
            if (check)
                deleteState = CanDelete(id);
            if (deleteState == BankDeleteState.OK)
                DataAccess.ExecuteNonQuery3("DELETE FROM TBL_BANK WHERE ID=" + id.ToString());
            DataAccess.MainConnection.Close();
            return deleteState;
        }

        /// <summary>
        /// Passes the trimmed name for the NAME column, along with the ID column and id, to
        /// RecordExists.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists("TBL_BANK", "NAME", name.Trim(), "ID", id);
        }
        #endregion

        public static List<Bank> GetListWithAmount()
        {
            // Sorts by ID ascending and sets no Status, and the filtered overload never reads
            // Status, so banks of every status are listed.
            return GetListWithAmount(new SearchFilter() { Sort1 = "ID", SortAsc1 = true });
        }

        public static List<Bank> GetListWithAmount(SearchFilter sf)
        {
            List<Bank> list = new List<Bank>();
            Utils.OpenConnection();

            string sel = GetSelectWithAmount();
            // Uses B.DEF, the alias-qualified column, because GetSelectWithAmount aliases TBL_BANK
            // as B.
            sel += AcademyDataService.BuildSortClause("B.DEF", false, sf);
            OleDbCommand cmd = new OleDbCommand(sel, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                list.Add(GetFromDataReader(dr));
            dr.Close();
            DataAccess.MainConnection.Close();

            return list;
        }

        public static Bank GetWithAmount(int id)
        {
            Bank o = null;
            Utils.OpenConnection();

            // The WHERE clause goes after "FROM TBL_BANK AS B" with no ORDER BY; returns null when
            // no row has the ID.
            string sel = GetSelectWithAmount() + " WHERE B.ID=" + id.ToString();
            OleDbCommand cmd = new OleDbCommand(sel, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
                o = GetFromDataReader(dr);
            dr.Close();
            DataAccess.MainConnection.Close();

            return o;
        }

        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            // SET STATUS=NOT STATUS flips the flag within a single statement, so calling it twice
            // restores the original value.
            DataAccess.ExecuteNonQuery3(String.Format("UPDATE {0} SET {1}={2} WHERE ID={3}", new object[] { "TBL_BANK", "STATUS", "NOT STATUS", id }));
            DataAccess.MainConnection.Close();
        }

        #region Private methods
        /// <summary>
        /// Reads columns by name, so the SELECT feeding it must return ID, NAME, F_AMO, AMOUNT, NO,
        /// CART, SHABA, DSC, DEF, STATUS, R_DEL, R_TIME, E_TIME and USER_ID. Apart from DEF, each
        /// cast throws on a database null. UserInfo carries only the user ID with an empty name.
        /// </summary>
        private static Bank GetFromDataReader(OleDbDataReader dr)
        {
            Bank o = new Bank((int)dr["ID"], dr["NAME"].ToString())
            {
                FirstAmount = (double)dr["F_AMO"],
                Amount = (double)dr["AMOUNT"],
                No = dr["NO"].ToString(),
                Cart = dr["CART"].ToString(),
                Shaba = dr["SHABA"].ToString(),
                Desc = dr["DSC"].ToString(),
                Default = dr["DEF"] == DBNull.Value ? 1 : (int)dr["DEF"],
                Status = (bool)dr["STATUS"],
                Deleted = (bool)dr["R_DEL"],
                RegTime = (DateTime)dr["R_TIME"],
                EditTime = (DateTime)dr["E_TIME"],
                UserInfo = new User((int)dr["USER_ID"], "")
            };
            return o;
        }

        /// <summary>
        /// Builds the column-value list shared by the insert and update helpers. E_TIME gets the
        /// current time and USER_ID the current user, whatever the item holds. STATUS=1 is added
        /// only when edit is false, so updates never reset a disabled bank.
        /// </summary>
        private static List<DBQueryField> GetSQLParams(Bank item, bool edit)
        {
            List<DBQueryField> pars = new List<DBQueryField> {
                new DBQueryField("ID", item.ID, DBDataType.Integer), new DBQueryField("NAME", item.Name.Replace("(نقدی)",""), DBDataType.StringTrim), new DBQueryField("F_AMO", item.FirstAmount, DBDataType.Double), new DBQueryField("NO", item.No, DBDataType.StringTrim), new DBQueryField("CART", item.Cart, DBDataType.StringTrim), 
                new DBQueryField("SHABA", item.Shaba, DBDataType.StringTrim), new DBQueryField("DSC", item.Desc, DBDataType.String), 
                new DBQueryField("E_TIME", DateTime.Now, DBDataType.Now), new DBQueryField("USER_ID", User.CurrentUser.ID, DBDataType.Integer)
             };
            if (!edit)
                pars.Add(new DBQueryField("STATUS", 1, DBDataType.Integer));
            return pars;
        }
        #endregion

        #region Delete state
        /// <summary>
        /// Collects every reason a bank cannot be deleted into one BankDeleteState value, instead
        /// of stopping at the first. The flag returned by EnsureConnectionOpen is passed back to
        /// CloseConnectionIfOpened at the end.
        /// </summary>
        public static BankDeleteState CanDelete(int id)
        {
            bool b = AppHelpers.EnsureConnectionOpen();

            // ID 0 starts with bit 1 set whatever its usage; any other ID starts at 0 before the
            // usage flags are ORed in.
            BankDeleteState deleteState = (BankDeleteState)(id == 0 ? 1 : 0);
            deleteState |= (HasPay(id) ? BankDeleteState.HasPay : 0);
            deleteState |= (HasReceive(id) ? BankDeleteState.HasReceive : 0);
            deleteState |= (HasCost(id) ? BankDeleteState.HasCost : 0);
            deleteState |= (HasTransfer(id) ? BankDeleteState.HasTransfer : 0);
            // Income rows are checked only for Charge, SecGameClub, SnookerClub and GameClub, and
            // sales documents only for GameClub; other software gets just the pay, receive, cost
            // and transfer checks.
            switch (LauncherSettings.SelectedSoftware)
            {
                case Constants.Softwares.Charge:
                case Constants.Softwares.SecGameClub:
                case Constants.Softwares.SnookerClub:
                    deleteState |= (HasIncome(id) ? BankDeleteState.HasIncome : 0);
                    break;
                case Constants.Softwares.GameClub:
                    deleteState |= (HasIncome(id) ? BankDeleteState.HasIncome : 0);
                    deleteState |= (HasFactor(id) ? BankDeleteState.HasFactor : 0);
                    break;
            }

            AppHelpers.CloseConnectionIfOpened(b);

            return deleteState;
        }

        public static bool HasPay(int id)
        {
            return DataAccess.CheckFactorExists("Pay", "BankID", id);
        }
        public static bool HasReceive(int id)
        {
            return DataAccess.CheckFactorExists("Receive", "BankID", id);
        }
        public static bool HasCost(int id)
        {
            return DataAccess.CheckFactorExists("Cost", "Bank", id);
        }
        public static bool HasTransfer(int id)
        {
            bool b = AppHelpers.EnsureConnectionOpen();
            // The ID fills both I_FR_B and I_TO_B, so a transfer blocks the delete whether this
            // bank is its source or its target.
            int c = (int)DataAccess.ExecuteScalar3(string.Format("SELECT COUNT(ID) FROM {0} WHERE ( I_FR_B={1} OR I_TO_B={1})", "TBL_TRANSFER", id));
            AppHelpers.CloseConnectionIfOpened(b);
            return c > 0;
        }
        public static bool HasIncome(int id)
        {
            return DataAccess.CheckFactorExists("Incomes", "BankID", id);
        }
        public static bool HasFactor(int id)
        {
            // Checks TBL_DOC_SELL through its I_BAN column; only CanDelete's GameClub branch calls
            // this.
            return DataAccess.CheckFactorExists("TBL_DOC_SELL", "I_BAN", id);
        }
        #endregion

        #region Sort
        /// <summary>
        /// Pairs TBL_BANK column names with Persian display labels and a bool flag; R_TIME is the
        /// only entry whose flag is false.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[] {
            new SortItem("R_TIME", "زمان ثبت", false), 
            new SortItem("NAME", "نام", true),
            new SortItem("F_AMO", "موجودی اولیه", true),
            new SortItem("NO", "شماره", true),
            new SortItem("CART", "شماره کارت", true),
            new SortItem("SHABA", "شماره شبا", true),
            new SortItem("DSC", "شرح", true),
            new SortItem("AMOUNT", "موجودی", true),
        };
        #endregion
    }
}
