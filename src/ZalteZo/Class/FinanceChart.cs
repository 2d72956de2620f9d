/*
 * Builds chart data from financial statement totals summed per date, filtered by bank, group,
 * person or type, then labelled by day, month, season or year. GetList chooses a query head by
 * finType, builds a condition string, runs the query with Utils.GetDateCmd over the date range,
 * and turns each row into a ChartData through GetObject. The rows then go to Chart.GetChartData
 * before labels are set. GetList also overwrites the label of the shared SortItems entry on every
 * call.
 */
using System;
using System.Collections.Generic;
using ValdaLor.Classes;
using ValdaLor.Code;
using System.Data.OleDb;
using AccountingData;
using Formatting;

namespace ZalteZo
{
    public class FinanceChart
    {
        /// <summary>
        /// Shared by all callers; GetList rewrites the label of entry 0 (Date) to match the chosen
        /// dateType.
        /// </summary>
        public static SortItem[] SortItems = {
            new SortItem("Date", Constants.Lang.Date, true),
            new SortItem("Amount", Constants.Lang.Amount, true),
        };
        public static List<ChartData> GetList(DateTime? from, DateTime? to, int finType, int dateType, int? bankID, int? groupID, int? personID, int? typeID)
        {
            // Indexed by finType 0 to 4, where the first three heads are identical. Head 3
            // left-joins FinancialType on both ID and Date, and head 4 inner-joins Accountants,
            // dropping rows with no matching PersonID. Any other finType throws
            // IndexOutOfRangeException.
            string[] beforeSQL = { @"
            SELECT SUM(Price) AS Amount, Date,Date As Date2,Date As Date3,Date AS Date4
            FROM FinancialStatement fin 
            WHERE", @"
            SELECT SUM(Price) AS Amount, Date,Date As Date2,Date As Date3,Date AS Date4
            FROM FinancialStatement fin 
            WHERE", @"
            SELECT SUM(Price) AS Amount, Date,Date As Date2,Date As Date3,Date AS Date4
            FROM FinancialStatement fin 
            WHERE", @"
            SELECT SUM(Price) AS Amount, fin.Date,fin.Date As Date2,fin.Date As Date3,fin.Date AS Date4
            FROM FinancialStatement fin
            LEFT JOIN  FinancialType typ ON (fin.FinType = typ.ID) AND (fin.Date = typ.Date)
            WHERE", @"
            SELECT SUM(Price) AS Amount, fin.Date,fin.Date As Date2,fin.Date As Date3,fin.Date AS Date4
            FROM FinancialStatement fin 
            INNER JOIN Accountants acc ON acc.ID=fin.PersonID
            WHERE " };
            // Labels in dateType order 0 to 3, matching the switch below; other values throw here.
            string[] dateSortFields = new string[] { "روز", "ماه", "فصل", "سال" };
            SortItems[0].FaName = dateSortFields[dateType];
            List<ChartData> l = new List<ChartData>();
            #region
            Utils.OpenConnection();
            // The subquery keeps a WHERE_AND_DATE token, and the finished SQL goes to GetDateCmd
            // with "fin.Date" and the range.
            string cond = " fin.BankID IS NOT NULL AND fin.Date IN (SELECT fin.Date FROM FinancialStatement fin WHERE_AND_DATE)" + (bankID == null ? "" : " AND fin.BankID=" + bankID + " ");
            string sSQL;
            // For these types typeID is ignored; only group and person narrow the rows.
            if (finType == 0 || finType == 1 || finType == 4)
            {
                cond += groupID == null ? "" : " AND fin.GroupID=" + groupID + " ";
                cond += personID == null ? "" : " AND fin.PersonID=" + personID + " ";
                sSQL = string.Format(@"
                        {0}
                        {1}
                        GROUP BY fin.Date
                        ORDER BY fin.Date", beforeSQL[finType], cond);
            }
            else
            {
                // finType 2 fixes FinType=3 and, given typeID 5, adds "AND fin.Code IN (SELECT ID
                // FROM Cost WHERE CostType=5)". finType 3 uses typeID itself as FinType. groupID
                // and personID are ignored in this branch.
                cond += finType == 2 ? " AND fin.FinType=3" + (typeID == null ? "" : " AND fin.Code IN (SELECT ID FROM Cost WHERE CostType=" + typeID + ")") : typeID == null ? "" : " AND fin.FinType=" + typeID + " ";
                sSQL = string.Format(@"
                        {0}
                        {1}
                        GROUP BY fin.Date
                        ORDER BY fin.Date", beforeSQL[finType], cond);
            }
            #endregion
            OleDbCommand command = Utils.GetDateCmd(sSQL, "fin.Date", from, to);
            OleDbDataReader dr = command.ExecuteReader();
            while (dr.Read())
            {
                l.Add(GetObject(dr));
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            // Receives dateType shifted by one and replaces the list with its result.
            l = Chart.GetChartData(dateType + 1, l, from, to);
            for (int j = 0; j < l.Count; j++)
            {
                switch (dateType)
                {
                    case 0:
                        l[j].text = PersianDateHelper.FormatDisplayDate(l[j].date);
                        break;
                    case 1:
                        l[j].text = PersianDateHelper.FormatHundredsWithMonthName(l[j].month);
                        break;
                    case 2:
                        l[j].text = PersianDateHelper.FormatTensWithEndings(l[j].season);
                        break;
                    case 3:
                        l[j].text = l[j].year.ToString();
                        break;
                }
            }
            return l;
        }

        /// <summary>
        /// One date column is read under four aliases so the month, season and year keys are each
        /// derived from it.
        /// </summary>
        private static ChartData GetObject(OleDbDataReader dr)
        {
            var o = new ChartData()
            {
                date = (DateTime)dr["Date"],
                amount = (double)dr["Amount"],
                month = PersianDateHelper.GetPersianYearMonthKey((DateTime)dr["Date2"]),
                season = PersianDateHelper.GetPersianSeasonKey((DateTime)dr["Date3"]),
                year = PersianDateHelper.GetPersianYear((DateTime)dr["Date4"]),
            };
            return o;
        }
    }
}
