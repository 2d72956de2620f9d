/*
 * Shows profit rows for a date range. The query is chosen by the software type in the launcher
 * settings. Only one sort level is used, so just Sort1 and Asc1 reach the query. Row amounts are
 * summed, and the footer labels the result as profit or loss and shows its absolute value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Branding;
using ValdaLor.Code;
using ValdaLor.Forms;
using Formatting;
using Reporting;
using static ValdaLor.Classes.Constants;

namespace ZalteZo.Report
{
    /// <summary>
    /// گزارش سود در بازه تاریخ، از Profit به روش نوع نرم افزار؛ جمع ردیف ها سود (یا زیان با منفی) دوره است
    /// </summary>
    public class ProfitReportForm : ReportForm
    {
        public ProfitReportForm()
        {
            Text = "گزارش سود و زیان";
            ClientSize = new Size(896, 402);
            // Turns off the second sort level, since none of the queries below take a second sort.
            TwoLevelSorting = false;
            FillCheckedList(Text, Profit.SortItems, 0, true, 1, true);
            Init(this);
        }

        string Heading()
        {
            string res = Text;
            res += DateRangeText();
            return res;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
                return;
            string sort = SelectedSort1.DBName;
            DateTime? from = faDateFrom.Value, to = faDateTo.Value;
            List<Profit> profits;
            // Each listed software type has its own query; any other type uses the club query.
            switch (LauncherSettings.SelectedSoftware)
            {
                case Softwares.Charge:
                    profits = Profit.GetListGold(sort, Asc1, from, to);
                    break;
                case Softwares.Apartment:
                    profits = Profit.GetListSilver(sort, Asc1, from, to);
                    break;
                case Softwares.Building:
                    profits = Profit.GetListBronze(sort, Asc1, from, to);
                    break;
                case Softwares.Academy:
                    profits = Profit.GetListAcademy(sort, Asc1, from, to);
                    break;
                case Softwares.GameClub:
                    profits = Profit.GetListGameClub(sort, Asc1, from, to);
                    break;
                default:
                    profits = Profit.GetListClub(sort, Asc1, from, to);
                    break;
            }
            int i = 0;
            double sum = 0;
            foreach (Profit item in profits)
            {
                string[] values = { (++i).ToString(), item.Name, item.SumPrice.ToNumberString(true) };
                string[] row = new string[HeadersExcel.Count];
                // Each checked item k copies values[k] into the next slot of row.
                for (int k = 0, j = 0; k < chkListItems.Items.Count; k++)
                    if (chkListItems.GetItemChecked(k))
                        row[j++] = values[k];
                DataExcel.Add(row);
                // sum keeps the sign, so losses reduce it.
                sum += item.SumPrice;
            }
            // The footer needs the last column checked, Count above 1, and at least one row. A sum
            // of -500 gives the loss label and 500; a sum of 0 or more gives the profit label.
            string[] sumRow = chkListItems.GetItemChecked(chkListItems.Items.Count - 1) && Count > 1 && i > 0 ? new[] { sum < 0 ? "زیان دوره:" : "سود دوره:", Math.Abs(sum).ToNumberString(true) } : null;
            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(Heading(), HeadersExcel, DataExcel, sumRow, A4);
        }
    }
}
