/*
 * Lists money transfers between banks and cash boxes in a date range, optionally filtered by one
 * bank. Rows show the source and destination of each transfer and its amount. Amounts are summed
 * into a footer placed under the amount column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Reporting;
using Tools;

namespace ZalteZo.Report
{
    /// <summary>
    /// گزارش نقل و انتقال وجه میان بانک ها در بازه تاریخ، برای یک بانک (مبدا یا مقصد) یا همه، با جمع مبلغ
    /// </summary>
    public class TransferReportForm : ReportForm
    {
        List<Bank> banks;
        EasyCompletionToolStripComboBox cmbBank;

        public TransferReportForm()
        {
            Text = "گزارش نقل و انتقال وجه";
            ClientSize = new Size(896, 402);
            cmbBank = new EasyCompletionToolStripComboBox { Size = new Size(150, 25), MatchingMethod = StringMatchingMethod.UseRegexs };
            ToolStrip toolStripFilters = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
            toolStripFilters.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("صندوق / بانک:"), cmbBank });
            panel1.Controls.Add(toolStripFilters);
            ActivateEnable = true;
            FillCheckedList(Text, Transfer.SortItems, 2, false, 1, false);
            Init(this);
        }

        protected override void FillFilters()
        {
            // Combo items follow this list's order, so SelectedIndex indexes banks.
            banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(banks, ref cmbBank);
        }

        string Heading()
        {
            string res = Text + (cmbBank.SelectedIndex < 0 ? "" : "، بانک: " + banks[cmbBank.SelectedIndex].Name);
            res += DateRangeText();
            return res;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
                return;
            // BankID stays null when no bank is selected.
            List<Transfer> transfers = Transfer.GetList(new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                BankID = cmbBank.SelectedIndex < 0 ? null : (int?)banks[cmbBank.SelectedIndex].ID,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value
            });
            int i = 0;
            // sum adds every transfer's price, whether or not the amount column is shown.
            double sum = 0;
            foreach (Transfer item in transfers)
            {
                // The price is the last value, which is why the footer checks the last checklist
                // item.
                string[] values = { (++i).ToString(), AppHelpers.FormatDate(item.RegTime), item.ID.ToString(), PersianDateHelper.FormatDisplayDate(item.Date),
                    item.FromBankInfo.Name, item.ToBankInfo.Name, item.Desc, item.Price.ToNumberString(true) };
                string[] row = new string[HeadersExcel.Count];
                // Each checked item k copies values[k] into the next slot of row.
                for (int k = 0, j = 0; k < chkListItems.Items.Count; k++)
                    if (chkListItems.GetItemChecked(k))
                        row[j++] = values[k];
                DataExcel.Add(row);
                sum += item.Price;
            }
            // جمع زیر ستون مبلغ، وقتی آن ستون آخر و در گزارش است
            string[] sumRow = chkListItems.GetItemChecked(chkListItems.Items.Count - 1) && Count > 1 && i > 0 ? new[] { "جمع کل:", sum.ToNumberString(true) } : null;
            // A null footer leaves the table without a sum row.
            webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(Heading(), HeadersExcel, DataExcel, sumRow, A4);
        }
    }
}
