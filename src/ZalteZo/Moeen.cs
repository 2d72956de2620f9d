/*
 * Builds a per-account ledger of documents. GetList picks SQL fragments for the selected software,
 * fits them into selectHeader's and whereBetween's {0} slots, and can compute an opening balance
 * into the caller's preDebt. It then reads each document row into a Moeen that carries a running
 * balance. The opening-balance query and the main reader share the connection opened by
 * Utils.OpenConnection, which is closed through DataAccess.MainConnection before returning.
 * SortItems lists the properties a caller may sort by.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdaLor.Code;
using ValdaLor.Classes;
using System.Data.OleDb;
using AccountingData;
using Branding;
using Softwares = ValdaLor.Classes.Constants.Softwares;

namespace ZalteZo {
    /// <summary>
    /// One ledger row for an account; GetList fills Remain and State from the running total, not
    /// from a column.
    /// </summary>
    public class Moeen : IEntity {
        /// <summary>
        /// آی دی سرفصل
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// نام سرفصل
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// تاریخ سند
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// شماره سند
        /// </summary>
        public string DocNo { get; set; }
        /// <summary>
        /// شرح
        /// </summary>
        public string Desc { get; set; }
        /// <summary>
        /// شرح تکمیلی
        /// </summary>
        public string ExtraDesc { get; set; }
        /// <summary>
        /// مبلغ بستانکار
        /// </summary>
        public double Creditor { get; set; }
        /// <summary>
        /// مبلغ بدهکار
        /// </summary>
        public double Debtor { get; set; }
        /// <summary>
        /// وضعیت سند
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// مبلغ باقیمانده
        /// </summary>
        public double Remain { get; set; }
        /// <summary>
        /// سازنده کلاس
        /// </summary>
        public Moeen() { }
        /// <summary>
        /// سازنده کلاس
        /// </summary>
        public Moeen(int id, string name) { ID = id; Name = name; }

        /// <summary>
        /// تابع لیست سندها
        /// </summary>
        public static List<Moeen> GetList(int? id, int? groupID, bool computePredebt,
            ref Moeen preDebt, DateTime? from, DateTime? to) {
            List<Moeen> res = new List<Moeen>();
            string select = "", where = "";

            // Club, Academy and Fitness first zero the caller's opening balance. Queue, Factor and
            // AS keep empty fragments, so only the shared header and the idx10000 condition apply.
            switch (LauncherSettings.SelectedSoftware) {
                case Softwares.Club:
                case Softwares.Academy:
                case Softwares.Fitness:
                    preDebt.Remain = 0;
                    select = selectSQL;
                    where = whereSQL;
                    break;
                case Softwares.GameClub:
                    select = selectGameclubSQL;
                    where = whereGameclubSQL;
                    break;
                case Softwares.Charge:
                case Softwares.Building:
                case Softwares.Apartment:
                    select = selectChargeSQL;
                    where = whereChargeSQL;
                    break;
                case Softwares.Queue:
                    break;
                case Softwares.Factor:
                    break;
                case Softwares.AS:
                    break;
            }
            where = string.Format(whereBetween, where);
            select = string.Format(selectHeader, select);
            Utils.OpenConnection();
            // The opening balance is computed only for a single account. The two negations around
            // remain cancel, giving remainview's remain. When from is set, the Owed minus Due of
            // documents dated before from is added, with Nz turning an empty sum into 0.
            if (id != null && computePredebt) {
                preDebt.State = "آزاد";
                preDebt.Remain = Convert.ToDouble(
                    DataAccess.ExecuteScalar3("select -1*remain from remainview where id=" + id.ToString())
                ) * -1;
                if (from != null) {
                    string preSelect = "select CDbl(Nz(sum(d.Owed - d.Due),0)) from DocumentsWithChargesView as d where d.idMoeen=" + id.Value.ToString() + " and d.[InsertDate]<@from";
                    OleDbCommand cmd = new OleDbCommand(preSelect, DataAccess.MainConnection);
                    // from is cut to its date, so documents from any time on that day fall in the
                    // listed period rather than the opening balance.
                    cmd.Parameters.AddWithValue("@from", from.Value.Date);
                    preDebt.Remain += (double)cmd.ExecuteScalar();
                }
                // Balances within 1 of zero count as "آزاد", negative ones as credit and positive
                // ones as debt; the same rule is applied to each row below.
                if (Math.Abs(preDebt.Remain) < 1) preDebt.State = "آزاد";
                else if (preDebt.Remain < 0) preDebt.State = DC.Credit;
                else preDebt.State = DC.Debt;
            }
            // groupID and id are appended as literal numbers between DS.Open and DS.Close, then
            // GetDateCmd adds the range on briv.[insertdate].
            string where_2 = select + where;
            where_2 += DS.Open;
            where_2 += groupID == null ? "" : " and s.groupid=" + groupID.Value.ToString() + " ";
            where_2 += id == null ? "" : " and s.id=" + id.Value.ToString() + " ";
            where_2 += DS.Close;
            OleDbCommand com = Utils.GetDateCmd(where_2, "briv.[insertdate]", from, to);
            OleDbDataReader reader = com.ExecuteReader();
            // preDebt is read here in every case, so callers must pass a non-null instance even
            // when computePredebt is false; its Remain then seeds the running balance unchanged.
            double temp = preDebt.Remain;
            while (reader.Read()) {
                Moeen be = new Moeen() {
                    ID = (int)reader[0],
                    Name = reader[1].ToString(),
                    Date = (DateTime)reader[2],
                    DocNo = reader[3].ToString(),
                    Desc = reader[4].ToString(),
                    ExtraDesc = reader[5].ToString(),
                    Creditor = (double)reader[6],
                    Debtor = (double)reader[7],
                    State = "آزاد"
                };
                // The running balance adds Owed (column 6) and subtracts Due (column 7): from 100,
                // a row with Owed 50 and Due 200 gives -50, a credit.
                temp = temp + (double)reader[6] - (double)reader[7];
                be.Remain = temp;
                if (Math.Abs(temp) < 1) be.State = "آزاد";
                else if (temp < 0) be.State = DC.Credit;
                else be.State = DC.Debt;
                res.Add(be);
            }
            reader.Close();
            DataAccess.MainConnection.Close();
            return res;
        }
        #region Static
        /// <summary>
        /// Each entry pairs a property name with a label whose '#' separates a group caption from a
        /// column caption.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]{
            new SortItem("Name","سرفصل#نام سرفصل",true),
            new SortItem("Date","سند#تاریخ سند",true),
            new SortItem("DocNo","سند#شماره",true),
            new SortItem("Desc","سند#شرح سند",true),
            new SortItem("Creditor","سند#بستانکار",true),
            new SortItem("Debtor","سند#بدهکار",true),
            new SortItem("State","سند#وضعیت",true),
            new SortItem("Remain","سند#مانده",true)
        };
        /// <summary>
        /// GetList reads columns 0 to 7 by position, so reordering them breaks the reader; the {0}
        /// after c7 takes the software-specific extra column.
        /// </summary>
        static string
            selectHeader = @" select 
briv.id,
briv.name as c0,
d.[InsertDate] as c1,
d.id as c2,
d.Description as c3,
d.DocDesc as c4,
d.Owed as c5,
d.Due as c6,
briv.age as c7 {0}
from DocumentsWithChargesView as d
right join briv 
on briv.id=d.idMoeen where",

            whereBetween = @" d.idx10000=10000 {0} ";

        static string
            selectSQL = @"";
        static string
            whereSQL = @" ";
        #region Charge
        /// <summary>
        /// c8 is 0 when s.tozihat matches this LIKE pattern and 1 otherwise; GetList does not read
        /// it.
        /// </summary>
        static string
            selectChargeSQL = @",case when s.tozihat like '_[_][آ][ز][ا][د][_]' then 0 else 1 end as c8";

        static string whereChargeSQL = @" true {0}";
        #endregion
        #region Gameclub
        // گیم کلاب
        static string
            selectGameclubSQL = @"";
        /// <summary>
        /// For the game club, adds an idx1000 condition after whereBetween's idx10000 test.
        /// </summary>
        static string
            whereGameclubSQL = @"  (d.idx1000=1000 {0} )";
        #endregion
        #endregion
    }
}
