/*
 * Loads financial statement rows from an OLE DB database into Finance objects, and can also
 * compute an opening balance. GetList picks a balance query for the current software and calls
 * Utils.OpenConnection before it uses DataAccess.MainConnection. It sets the ref preValue from the
 * bank's LastValue plus earlier movements, then builds the main SELECT from the search filter and
 * the checked type indices. It reads each row into a Finance, then closes the reader and the
 * connection. The static column strings act as sort keys, SELECT aliases and reader keys, so they
 * must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using ValdaLor.Classes;
using ValdaLor.Code;
using AccountingData;
using AcademyDataAccess;
using Branding;
using Tools;

namespace ZalteZo
{
    public class Finance : IEntity
    {
        #region Properties

        /// <summary>
        /// GetList always sets this to 0.
        /// </summary>
        public int ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }

        public string OperationType { get; set; }
        public DateTime Date { get; set; }
        public string Brief { get; set; }
        public string PayType { get; set; }

        /// <summary>
        /// GetList fills this from the account's PerCode column, not from a description column.
        /// </summary>
        public string Desc { get; set; }
        public double Price { get; set; }
        public DateTime RegTime { get; set; }

        #endregion

        #region SQL
        /// <summary>
        /// Table aliases in these strings (fin, acc, g, b, typ) must match the aliases used in the
        /// SQL text of GetList.
        /// </summary>
        private static string PersonIdColumn = "fin.PersonID";
        private static string BankIdColumn = "fin.BankID";
        private static string AccountNameColumn = "acc.Name";
        private static string GroupNameColumn = "g.Name";
        private static string BankNameColumn = "b.Name";
        private static string OperationTypeColumn = "fin.OperationType";
        private static string DateColumn = "fin.Date";
        private static string PriceColumn = "fin.Price";
        private static string RegTimeColumn = "fin.RegTime";
        private static string FinTypeColumn = "fin.FinType";
        private static string CodeColumn = "fin.Code";
        private static string BriefColumn = "fin.Brief";
        private static string TypeNameColumn = "typ.Name";
        private static string PerCodeColumn = "acc.PerCode";
        private static string PayTypeColumn = "fin.PayType";

        /// <summary>
        /// Each entry pairs a column expression with a Constants.Lang label and a boolean flag.
        /// </summary>
        public static SortItem[] SortItems = {
            new SortItem(AccountNameColumn, Constants.Lang.Name, false),
            new SortItem(RegTimeColumn, Constants.Lang.View, false),
            new SortItem(CodeColumn, Constants.Lang.Code, true),
            new SortItem(OperationTypeColumn, Constants.Lang.OperationType, true),
            new SortItem(DateColumn, Constants.Lang.Date, true),
            new SortItem(BriefColumn, Constants.Lang.Desc, false),
            new SortItem(TypeNameColumn, Constants.Lang.Type, true),
            new SortItem(PerCodeColumn, Constants.Lang.AccID, false),
            new SortItem(PriceColumn, Constants.Lang.Price, true), };
        #endregion

        public static List<Finance> GetList(SearchFilter sf, CheckedListBox.CheckedIndexCollection indices,
            bool computePreValue, ref double preValue)
        {
            List<Finance> l = new List<Finance>();
            string[] arr = null;
            string preSQL = "";
            // Chooses the balance query for LauncherSettings.SelectedSoftware. The Academy,
            // Fitness and Club query filters on both date and bank and wraps SUM in Nz so it
            // returns 0 rather than NULL; the other queries filter on date only.
            switch (LauncherSettings.SelectedSoftware)
            {
                case Constants.Softwares.Academy:
                case Constants.Softwares.Fitness:
                case Constants.Softwares.Club:
                    arr = new string[] { AccountNameColumn, TypeNameColumn, BankNameColumn, OperationTypeColumn, PersonIdColumn, BankIdColumn, DateColumn, GroupNameColumn, PriceColumn };
                    preSQL = @"
                    SELECT CDbl(Nz(SUM(fin.Price),0))
                    FROM (((FinancialStatement fin
                    LEFT JOIN Accountants acc ON fin.PersonID=acc.ID)
                    LEFT JOIN FinancialType typ ON (fin.FinType = typ.ID)
                    AND (fin.Date = typ.Date))
                    LEFT JOIN Groups g ON (fin.GroupID=g.ID)
                    AND (acc.GroupID=g.ID))
                    LEFT JOIN Banks b ON fin.BankID=b.ID
                    WHERE fin.Date<? AND fin.BankID=?
                    ";
                    break;
                case Constants.Softwares.GameClub:
                    arr = new string[] { AccountNameColumn, PersonIdColumn, OperationTypeColumn, PerCodeColumn, BankIdColumn, PayTypeColumn, PriceColumn };
                    preSQL = @"
                    SELECT SUM(fin.Price)
                    FROM ((FinancialStatement fin
                    LEFT JOIN Accountants acc ON fin.PersonID=acc.ID)
                    LEFT JOIN Banks b ON fin.BankID=b.ID)
                    WHERE fin.Date<?
                    ";
                    break;
                case Constants.Softwares.Charge:
                    arr = new string[] { AccountNameColumn, TypeNameColumn, OperationTypeColumn, BriefColumn, FinTypeColumn, BankIdColumn, DateColumn, PriceColumn, RegTimeColumn, CodeColumn };
                    preSQL = @"
                    SELECT SUM(fin.Price)
                    FROM ((FinancialStatement fin
                    LEFT JOIN FinancialType typ ON (fin.FinType = typ.ID)
                    AND (fin.Date = typ.Date))
                    LEFT JOIN Banks b ON fin.BankID=b.ID)
                    WHERE fin.Date<?
                    ";
                    break;
                case Constants.Softwares.Apartment:
                case Constants.Softwares.Building:
                    arr = new string[] { AccountNameColumn, OperationTypeColumn, BriefColumn, FinTypeColumn, BankIdColumn, PriceColumn, RegTimeColumn, CodeColumn };
                    preSQL = @"
                    SELECT SUM(fin.Price)
                    FROM (FinancialStatement fin
                    LEFT JOIN Banks b ON fin.BankID=b.ID)
                    WHERE fin.Date<?
                    ";
                    break;
                // For these softwares preSQL stays an empty string.
                case Constants.Softwares.Factor:
                case Constants.Softwares.Queue:
                case Constants.Softwares.AS:
                    break;
            }
            Utils.OpenConnection();
            // Reset first, so the caller gets 0 whenever the balance is not computed or no bank is
            // selected.
            preValue = 0;
            if (computePreValue)
            {
                if (sf.BankID != null)
                {
                    // The direct (double) cast unboxes, so a DBNull or a non-double result throws
                    // InvalidCastException.
                    preValue = (double)DataAccess.ExecuteScalar3("SELECT LastValue FROM Banks WHERE ID=" + sf.BankID);
                    if (sf.DateFrom != null)
                    {
                        var cmd = new OleDbCommand(preSQL, DataAccess.MainConnection);
                        // OleDb binds parameters by position, not by name: Date fills the first ?
                        // and BankID the second.
                        cmd.Parameters.AddWithValue("Date", sf.DateFrom.Value.Date);
                        cmd.Parameters.AddWithValue("BankID", sf.BankID);
                        object sum = cmd.ExecuteScalar();
                        // Example: LastValue 1000 with earlier movements summing to -250 gives
                        // preValue 750; a NULL sum leaves LastValue unchanged.
                        if (sum != null && sum != DBNull.Value) preValue += (double)sum;
                    }
                }
            }
            #region
            string sSQL = "SELECT ", types = "";
            // Checked positions in the list box are used directly as FinType IDs. Example: indices
            // 0, 2 and 5 give ",0,2,5", which Substring(1) trims to "0,2,5". With nothing checked,
            // types is empty and Substring(1) throws ArgumentOutOfRangeException.
            foreach (int i in indices)
                types += "," + i;
            foreach (string c in new[] { AccountNameColumn, RegTimeColumn, CodeColumn, OperationTypeColumn, DateColumn, BriefColumn, PayTypeColumn, PerCodeColumn, PriceColumn })
                sSQL += (sSQL == "SELECT " ? "" : ", ") + c + " AS [" + c + "]";
            // The WHERE_AND_DATE token is left in the text for Utils.GetDateCmd. The _typ join
            // lets the WHERE keep only rows whose FinType has no FinancialType row with a non-null
            // Date.
            sSQL += @" 
            FROM (((((SELECT * FROM FinancialStatement fin WHERE_AND_DATE) fin
            LEFT JOIN Accountants acc ON fin.PersonID=acc.ID)
            LEFT JOIN Groups g ON fin.GroupID=g.ID)
            LEFT JOIN Banks b ON fin.BankID=b.ID)
            LEFT JOIN FinancialType typ ON fin.FinType=typ.ID)
            LEFT JOIN FinancialType _typ ON fin.FinType=_typ.ID
            WHERE (_typ.Date IS NULL)";
            // PersonID and BankID are concatenated into the SQL as text rather than bound as
            // parameters.
            sSQL += sf.PersonID == null ? "" : @" AND fin.PersonID=" + sf.PersonID;
            sSQL += sf.BankID == null ? "" : @" AND fin.BankID=" + sf.BankID;
            sSQL += " AND fin.FinType IN (" + types.Substring(1) + ")";
            sSQL += AcademyDataService.BuildSortClause("fin.FinType", false, sf);
            // The command gets fin.Date and the filter's DateFrom and DateTo, and it is executed
            // directly.
            OleDbCommand command = Utils.GetDateCmd(sSQL, "fin.Date", sf.DateFrom, sf.DateTo);
            #endregion
            OleDbDataReader dr = command.ExecuteReader();
            Finance o;
            while (dr.Read())
            {
                // RegTime, Date, PayType and Price use direct casts, so a NULL in any of them
                // throws InvalidCastException. PayType's integer is turned into text by
                // AppHelpers.GetLabel.
                o = new Finance()
                {
                    ID = 0,
                    Name = dr[AccountNameColumn].ToString(),
                    RegTime = (DateTime)dr[RegTimeColumn],
                    Code = dr[CodeColumn].ToString(),
                    OperationType = dr[OperationTypeColumn].ToString(),
                    Date = (DateTime)dr[DateColumn],
                    Brief = dr[BriefColumn].ToString(),
                    PayType = AppHelpers.GetLabel((int)dr[PayTypeColumn]),
                    Desc = dr[PerCodeColumn].ToString(),
                    Price = (double)dr[PriceColumn],
                };
                l.Add(o);
            }
            dr.Close();
            // Only the filled list and the ref preValue leave the method; the reader and
            // DataAccess.MainConnection are both closed here.
            DataAccess.MainConnection.Close();
            return l;
        }
    }
}
