/*
 * Builds printable cost reports in three modes (every cost, cost totals per cost type, cost totals
 * per bank), reusing the filter, sort and column-list controls of the base report form. Loading
 * the form fills the mode combo and selects the first mode, which through the selection-changed
 * handler enables the matching filters and refills the column checklist. The report button sends
 * the chosen mode to one of three report methods; each starts with BeginReport, queries with a
 * SearchFilter, copies only the checked columns of each row into DataExcel, and renders the HTML
 * table into webBrowser1 under a heading built from the same filters.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Forms;
using ValdaLor.Controls;
using PosSatelitePro.Properties;
using ZalteZo.Report;
using Tools;
using Formatting;
using Reporting;

namespace ZalteZo.Report
{
    public partial class CostReportForm : ReportForm
    {
        /// <summary>
        /// Held so that a combo's SelectedIndex can be turned back into an entity: costTypeCmb
        /// position n is read as _costTypes[n], so the combo must keep the list's order.
        /// </summary>
        private List<CostType> _costTypes;

        /// <summary>
        /// Same index lookup as _costTypes, but for bankCmb.
        /// </summary>
        private List<Bank> _banks;


        public CostReportForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the base form sees controls that already exist.
            this.Init(this);
        }

        void Form1_Load(object a, System.EventArgs b)
        {
            this.reportTypeCmb.Items.AddRange(new object[]
                                                  {
                                                      Resources.CriteriaType1,
                                                      Resources.CriteriaType2,
                                                      Resources.CriteriaType3
                                                  });
            // Setting the index raises SelectedIndexChanged, so the filters and column list are
            // set up for the first mode before any report is run.
            this.reportTypeCmb.SelectedIndex = 0;
        }

        protected override void FillFilters()
        {
            _costTypes = CostType.GetList();
            // Both the field and the combo are filled from the same list, which keeps combo
            // positions and list positions the same.
            AppHelpers.FillEntityCompletionToolStripComboBox<CostType>(_costTypes, ref this.costTypeCmb);

            _banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox<Bank>(_banks, ref this.bankCmb);
        }

        protected override void btnReport_Click(object sender, System.EventArgs e)
        {
            switch (this.reportTypeCmb.SelectedIndex)
            {
                case 0:
                    this.ReportFullCost();
                    break;
                case 1:
                    this.ReportCategoryCost();
                    break;
                // Any index other than 0 or 1, including -1 with nothing selected, runs the bank
                // report.
                default:
                    this.ReportBankCost();
                    break;
            }
        }

        /// <summary>
        /// Each mode enables only the filters its query uses: the per-type totals ignore the bank
        /// filter, and the per-bank totals ignore the cost-type filter.
        /// </summary>
        void reportTypeCmb_SelectedIndexChanged(object a, System.EventArgs b)
        {
            switch (this.reportTypeCmb.SelectedIndex)
            {
                case 0:
                    this.costTypeCmb.Enabled = true;
                    this.bankCmb.Enabled = true;
                    this.TwoLevelSorting = true;
                    // Only the full listing uses two-level sorting; the grouped modes load their
                    // own sort item sets instead.
                    this.FillCheckedList(Resources.ColumnOrder, Cost.SortItems, 3, false, 1, false);
                    break;
                case 1:
                    this.costTypeCmb.Enabled = true;
                    this.bankCmb.Enabled = false;
                    this.TwoLevelSorting = false;
                    this.FillCheckedList(Resources.SortOrder, Cost.SortItemsTypeSum, 0, true, 1, true);
                    break;
                default:
                    this.costTypeCmb.Enabled = false;
                    this.bankCmb.Enabled = true;
                    this.TwoLevelSorting = false;
                    this.FillCheckedList(Resources.SortOrder, Cost.SortItemsBankSum, 0, true, 1, true);
                    break;
            }
        }

        /// <summary>
        /// Heading for the full listing: the report label, then the selected cost type and bank
        /// when one is chosen (empty text otherwise), then From and To dates only when they are
        /// set.
        /// </summary>
        private string getHead()
        {
            string type = this.costTypeCmb.SelectedIndex < 0 ? ""
               : Resources.CostType + _costTypes[costTypeCmb.SelectedIndex].Name;

            string bank = this.bankCmb.SelectedIndex < 0 ? ""
                    : Resources.Bank + _banks[bankCmb.SelectedIndex].Name;

            string head = Resources.Report + (type + bank);
            if (this.faDateFrom.Value.HasValue)
                head = head + Resources.From + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateFrom.Value.Value));
            if (this.faDateTo.Value.HasValue)
                head = head + Resources.To + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateTo.Value.Value));
            return head;
        }

        //کل هزینه ها
        private void ReportFullCost()
        {
            // If BeginReport returns false, the report stops and the browser is left as it was.
            if (!this.BeginReport())
                return;

            string[] rows = new string[] { Resources.Sum, "" };
            var sum = 0.0;

            // A combo with no selection (-1) gives a null ID, so the query is not narrowed on that
            // field.
            var filter = new SearchFilter
            {
                Sort1 = this.SelectedSort1.DBName,
                SortAsc1 = this.Asc1,
                Sort2 = this.SelectedSort2.DBName,
                SortAsc2 = this.Asc2,
                DateFrom = this.faDateFrom.Value,
                DateTo = this.faDateTo.Value,
                CostTypeID = this.costTypeCmb.SelectedIndex < 0 ? (int?)null : _costTypes[this.costTypeCmb.SelectedIndex].ID,
                BankID = this.bankCmb.SelectedIndex < 0 ? (int?)null : _banks[this.bankCmb.SelectedIndex].ID
            };

            var items = Cost.GetList(filter);
            int num = 0;
            foreach (var item in items)
            {
                num++;
                // Positions here must line up with the checklist items: item j of chkListItems
                // picks dataRow[j], and the last item is the price column that the total row
                // relies on.
                string[] dataRow = new string[]
                                        {
                                            num.ToString(), AppHelpers.FormatDate(item.RegTime), item.ID.ToString(),
                                            item.CostTypeInfo.Name, PersianDateHelper.FormatDisplayDate(item.Date), AppHelpers.GetLabel(item.Type),
                                            item.BankInfo.Name,item.Desc, item.Price.ToNumberString(true)
                                        };
                int i = 0;
                string[] dataExcelRow = new string[this.HeadersExcel.Count];
                // Copies only the checked columns, packed to the left; dataExcelRow is sized by
                // HeadersExcel.Count, so the number of headers must equal the number of checked
                // items.
                for (int j = 0; j < this.chkListItems.Items.Count; j++)
                {
                    if (this.chkListItems.GetItemChecked(j))
                    {
                        dataExcelRow[i] = dataRow[j];
                        i++;
                    }
                }
                this.DataExcel.Add(dataExcelRow);
                sum += item.Price;
            }
            // The total row appears only when the last (price) column is checked, Count is above 1
            // and there are at least two rows; for example prices 10, 20 and 30 give a total of
            // 60, while a single row gives null rows and no total line.
            if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && this.Count > 1 && num > 1)
                rows[1] = sum.ToNumberString(true);
            else
                rows = null;

            // Passing null rows leaves the footer out of the table.
            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.getHead(), this.HeadersExcel, this.DataExcel, rows, A4);
        }

        /// <summary>
        /// Same heading as getHead, without the bank part, since this mode does not filter by bank.
        /// </summary>
        private string getHeadCategory()
        {
            string type = this.costTypeCmb.SelectedIndex < 0 ? ""
               : Resources.CostType + _costTypes[costTypeCmb.SelectedIndex].Name;

            string head = Resources.Report + type;
            if (this.faDateFrom.Value.HasValue)
                head = head + Resources.From + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateFrom.Value.Value));
            if (this.faDateTo.Value.HasValue)
                head = head + Resources.To + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateTo.Value.Value));
            return head;
        }


        //تقسیم هزینه ها در نوع هزینه
        private void ReportCategoryCost()
        {
            // Same flow as ReportFullCost, but each row is one cost type with its summed price.
            if (!this.BeginReport())
                return;

            string[] rows = new string[] { Resources.Sum, "" };
            var sum = 0.0;

            // No BankID is set, so every bank counts toward each type's total.
            var filter = new SearchFilter
            {
                Sort1 = this.SelectedSort1.DBName,
                SortAsc1 = this.Asc1,
                Sort2 = this.SelectedSort2.DBName,
                SortAsc2 = this.Asc2,
                DateFrom = this.faDateFrom.Value,
                DateTo = this.faDateTo.Value,
                CostTypeID = this.costTypeCmb.SelectedIndex < 0 ? (int?)null : _costTypes[this.costTypeCmb.SelectedIndex].ID,
            };

            // Each item carries a Name and SumPrice; numbering follows the order the query
            // returns.
            var items = CostType.GetSumList(filter);
            int num = 0;
            foreach (var item in items)
            {
                num++;
                string[] dataRow = new string[]
                                        {
                                            num.ToString(), item.Name, item.SumPrice.ToNumberString(true)
                                        };
                int i = 0;
                string[] dataExcelRow = new string[this.HeadersExcel.Count];
                for (int j = 0; j < this.chkListItems.Items.Count; j++)
                {
                    if (this.chkListItems.GetItemChecked(j))
                    {
                        dataExcelRow[i] = dataRow[j];
                        i++;
                    }
                }
                this.DataExcel.Add(dataExcelRow);
                sum += item.SumPrice;
            }
            // Unlike the full listing, only the price column being checked and at least two rows
            // are needed for the total row.
            if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && num > 1)
                rows[1] = sum.ToNumberString(true);
            else
                rows = null;

            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.getHeadCategory(), this.HeadersExcel, this.DataExcel, rows, A4);
        }

        /// <summary>
        /// Heading for the per-bank totals: only the bank filter and the date range appear.
        /// </summary>
        private string getHeadBank()
        {
            string bank = this.bankCmb.SelectedIndex < 0 ? ""
                    : Resources.Bank + _banks[bankCmb.SelectedIndex].Name;

            string head = Resources.Report + bank;
            if (this.faDateFrom.Value.HasValue)
                head = head + Resources.From + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateFrom.Value.Value));
            if (this.faDateTo.Value.HasValue)
                head = head + Resources.To + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateTo.Value.Value));
            return head;
        }

        //تقسیم هزینه ها در بانک
        private void ReportBankCost()
        {
            // Same flow as ReportCategoryCost, grouped by bank instead of cost type.
            if (!this.BeginReport())
                return;

            // Headers are rebuilt here from three fixed labels, keeping the one at position k only
            // when checklist item k is checked; with items 0 and 2 checked, the headers are the
            // row number and the total.
            this.HeadersExcel = new List<string>
                                    {
                                        Resources.RowNumber,
                                        Resources.BankName,
                                        Resources.TotalAmount + CurrencyLabel.Currency + Resources.CurrencySuffix
                                    }.Where((h, k) => this.chkListItems.GetItemChecked(k)).ToList();

            string[] rows = new string[] { Resources.Sum, "" };
            var sum = 0.0;

            // No CostTypeID is set, so each bank's total covers every cost type.
            var filter = new SearchFilter
            {
                Sort1 = this.SelectedSort1.DBName,
                SortAsc1 = this.Asc1,
                Sort2 = this.SelectedSort2.DBName,
                SortAsc2 = this.Asc2,
                DateFrom = this.faDateFrom.Value,
                DateTo = this.faDateTo.Value,
                BankID = this.bankCmb.SelectedIndex < 0 ? (int?)null : _banks[this.bankCmb.SelectedIndex].ID
            };

            // Returns one item per bank with its Name and summed cost price.
            var items = Bank.GetCostSumList(filter);
            int num = 0;
            foreach (var item in items)
            {
                num++;
                string[] dataRow = new string[]
                                        {
                                            num.ToString(), item.Name,item.SumPrice.ToNumberString(true)
                                        };
                int i = 0;
                string[] dataExcelRow = new string[this.HeadersExcel.Count];
                for (int j = 0; j < this.chkListItems.Items.Count; j++)
                {
                    if (this.chkListItems.GetItemChecked(j))
                    {
                        dataExcelRow[i] = dataRow[j];
                        i++;
                    }
                }
                this.DataExcel.Add(dataExcelRow);
                sum += item.SumPrice;
            }
            // The total row follows the same rule as the per-type report: last column checked and
            // more than one row.
            if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && num > 1)
                rows[1] = sum.ToNumberString(true);
            else
                rows = null;

            // Renders with the bank heading; DataExcel holds only the checked columns gathered
            // above.
            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.getHeadBank(), this.HeadersExcel, this.DataExcel, rows, A4);
        }
    }
}
