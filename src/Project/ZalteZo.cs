/*
 * Builds an account ledger. GetList picks a SQL select text based on the installed software, can
 * compute an opening balance for one account, then reads grouped transactions in date order and
 * turns each one into a MoeenHesab row with a running balance. The opening balance goes in and out
 * through the ref preDebt argument, whose Remain seeds the running total, so the caller must pass
 * a non-null instance even when no id is given. All database work runs after Utils.OpenConnection,
 * and DataAccess.MainConnection is closed only at the end of GetList. SortItems lists the columns
 * and labels offered for sorting these rows.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using ValdaLor.Code;
using System.Collections.Generic;
using ValdaLor.Classes;
using static ValdaLor.Classes.Constants;
using AccountingData;
using Branding;

namespace ZalteZo
{
    #region Entity
    public class MoeenHesab : IEntity
    {
        #region IEntity Members

        public int ID { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public string DocNo { get; set; }
        public string Desc { get; set; }
        public string ExtraDesc { get; set; }
        /// <summary>
        /// Creditor and Debtor hold the summed credit and debt of one grouped row, and Remain is
        /// the running balance after that row.
        /// </summary>
        public double Creditor { get; set; }
        public double Debtor { get; set; }
        public string State { get; set; }
        public double Remain { get; set; }
        public MoeenHesab() { }
        public MoeenHesab(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }
        public static List<MoeenHesab> GetList(int? id, bool computepreDebt, ref MoeenHesab preDebt, DateTime? from, DateTime? to)
        {
            List<MoeenHesab> list = new List<MoeenHesab>();
            string query = "";
            string desc = "";
            // Software kinds not listed here leave both query and desc empty. The three groups
            // differ in which join path links accounts to transactions.
            switch (LauncherSettings.SelectedSoftware)
            {
                case Softwares.Club:
                case Softwares.Academy:
                case Softwares.Fitness:
                    query = QUERY;
                    desc = DESC;
                    break;
                case Softwares.GameClub:
                    query = TQUERY;
                    desc = TDESC;
                    break;
                case Softwares.Charge:
                case Softwares.Apartment:
                case Softwares.Building:
                    query = QueryChnCrd;
                    desc = DescChnCrd;
                    break;
            }
            // Both texts are passed through format templates from Others, with the chosen text as
            // argument {0}.
            desc = string.Format(Others.SortMoein, desc);
            query = string.Format(Others.SortNoeMoein, query);

            Utils.OpenConnection();
            if (id.HasValue)
            {
                // State is cleared whenever an account is given. Remain keeps the value passed in
                // when computepreDebt is false.
                preDebt.State = string.Empty;
                if (computepreDebt)
                {
                    // The starting amount is read from TBL_BANK by the same id. Movements found by
                    // the scalar query are then added to it.
                    preDebt.Remain = (double)DataAccess.ExecuteScalar3(string.Format(@"
SELECT F_AMO
FROM TBL_BANK
WHERE ID={0}
", id));

                    if (from.HasValue)
                    {
                        // The account filter is appended to the scalar query, and @date is bound
                        // to the start date with its time stripped. A null or DBNull total adds
                        // nothing.
                        query += string.Format(@"AND T.ID_MoeenHesab={0} ", id.Value);
                        OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
                        cmd.Parameters.AddWithValue("@date", from.Value.Date);
                        object prev = cmd.ExecuteScalar();
                        if (prev != null && prev != DBNull.Value)
                            preDebt.Remain += Convert.ToDouble(prev);
                    }
                    // A zero balance leaves State empty, so an opening amount of 0 gets neither
                    // label.
                    if (preDebt.Remain > 0)
                    {
                        preDebt.State = Code.Constants.barkar;
                    }
                    else if (preDebt.Remain < 0)
                    {
                        preDebt.State = Code.Constants.Bestankar;
                    }
                }
            }
            // The row query is built as select text, grouping text from Others, an optional
            // account filter, then QUERY1.
            string a1 = desc;
            a1 += Others.GroupBy_Date_MoeinHesabGhayreHalat;
            a1 += id.HasValue ? string.Format(Others.whereMoeiniVorod, id.Value) : "";
            a1 += QUERY1;
            // Date_Field names the column that GetDateCmd receives along with the optional from
            // and to bounds.
            OleDbCommand cmd1 = Utils.GetDateCmd(a1
                , Date_Field
                , from, to);

            OleDbDataReader dr = cmd1.ExecuteReader();
            // The running balance is credit minus debt for each row. Example: with an opening
            // balance of 100, a row with credit 30 and debt 50 gives 80 and the barkar label. A
            // next row with debt 80 gives 0 and an empty State.
            double rem = preDebt.Remain;
            while (dr.Read())
            {
                MoeenHesab e = new MoeenHesab()
                {
                    ID = (int)dr["ID_MoeenHesab"],
                    Name = dr["Moein_Hesab"].ToString(),
                    Date = (DateTime)dr["Transaction_Date"],
                    DocNo = dr["Code"].ToString(),
                    Desc = dr["Moein_Shrh"].ToString(),
                    ExtraDesc = dr["Extra_Desc"].ToString(),
                    Creditor = (double)dr["BesKasr"],
                    Debtor = (double)dr["BedKasr"],
                    State = ""
                };
                rem += (double)dr["BesKasr"] - (double)dr["BedKasr"];
                e.Remain = rem;
                if (rem > 0)
                {
                    e.State = Code.Constants.barkar;
                }
                else if (rem < 0)
                {
                    e.State = Code.Constants.Bestankar;
                }
                list.Add(e);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return list;
        }
        /// <summary>
        /// Each entry pairs a column or field name with a display label, and the third argument is
        /// true for all eight.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]{ new SortItem(Name_Field,Others.infraMoeen,true)
                  ,new SortItem(Date_Field,Others.infraSandogh,true)
                  ,new SortItem(Code_Field,Others.infraTafzili,true)
                  ,new SortItem(Remain_Field,Others.infraTaraz,true)
                  ,new SortItem(Others.field_Bes,Others.infraBestankar,true)
                  ,new SortItem(Others.field_Bed,Others.infraBarkar,true)
                  ,new SortItem(Others.ID_DocNo,Others.infraCode,true)
                  ,new SortItem(Others.ID_Name,Others.infraGhorz,true)
        };
        #endregion
        /// <summary>
        /// The aliases BedKasr, BesKasr, Code, Moein_Shrh and Extra_Desc are the names the reader
        /// loop reads by, so renaming them breaks GetList.
        /// </summary>
        private const string DESC = @"SELECT MH.ID_MoeenHesab, MH.Moein_Hesab, T.Transaction_Date 
       ,Nz(T.No_Mdrk,'-')            AS Code
       ,T.Description                AS Moein_Shrh
       ,T.Extra_Description          AS Extra_Desc
       ,Sum(T.Debt)                  AS BedKasr
       ,Sum(T.Credit)                AS BesKasr";
        private const string QUERY = "";
        /// <summary>
        /// Every non-summed column is grouped, so transactions that share account, date, document
        /// number and both descriptions merge into one summed row. Ordering by date is what keeps
        /// the running balance chronological.
        /// </summary>
        private const string QUERY1 = @" GROUP BY MH.ID_MoeenHesab, MH.Moein_Hesab, T.Transaction_Date 
       ,Nz(T.No_Mdrk,'-'),T.Description, T.Extra_Description ORDER BY T.Transaction_Date";
        /// <summary>
        /// This path reaches transactions through ChargeCredit and ChargeUser, matched on both
        /// username and password, so only transactions with such records appear.
        /// </summary>
        private const string TQUERY = @"SELECT MH.ID_MoeenHesab, MH.Moein_Hesab, T.Transaction_Date 
        ,Nz(T.No_Mdrk,'-')            AS Code
        ,T.Description                AS Moein_Shrh
        ,T.Extra_Description          AS Extra_Desc
        ,Sum(T.Debt)                  AS BedKasr
        ,Sum(T.Credit)                AS BesKasr
FROM (((MoeenHesab AS MH 
    INNER JOIN Transaction AS T ON MH.ID_MoeenHesab = T.ID_MoeenHesab) 
    INNER JOIN ChargeCredit AS CC ON T.ID_Transaction = CC.ID_Transaction) 
    INNER JOIN ChargeUser AS CU ON (CC.Username = CU.Username) AND (CC.Password = CU.Password)";
        private const string TDESC = "";
        /// <summary>
        /// This path links accounts to transactions through ChargeRelation, and matches
        /// ChargeCredit on its charge username and password.
        /// </summary>
        private const string QueryChnCrd = @"SELECT MH.ID_MoeenHesab, MH.Moein_Hesab, T.Transaction_Date 
       ,Nz(T.No_Mdrk,'-')            AS Code
       ,T.Description                AS Moein_Shrh
       ,T.Extra_Description          AS Extra_Desc
       ,Sum(T.Debt)                  AS BedKasr
       ,Sum(T.Credit)                AS BesKasr

FROM (ChargeCredit AS CC INNER JOIN 
((ChargeRelation AS CR INNER JOIN MoeenHesab AS MH ON MH.ID_MoeenHesab = CR.ID_MoeenHesab)
INNER JOIN Transaction AS T ON CR.ID_Transaction = T.ID_Transaction 
 ) ON (CC.Password = CR.ChargePassword) AND (CC.Username = CR.ChargeUsername))";
        private const string DescChnCrd = "";
        private const string Date_Field = "Transaction_Date";
        private const string Code_Field = "Code";
        private const string Name_Field = "Moein_Hesab";
        private const string Remain_Field = "Moein_Shrh";

    }
    #endregion
}
