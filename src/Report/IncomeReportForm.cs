/*
 * Builds an income report as an HTML table in the form's web browser, in one of three modes picked
 * in cmbOperation: every income record, totals per income type, or totals per bank. FillFilters
 * loads income types and banks into the two filter combos and keeps the lists in _items and
 * _banks, so a combo's SelectedIndex doubles as an index into its list. Changing the mode enables
 * the filters that mode uses and refills the checked column list, and the report button then
 * dispatches on the same index. Each report filters and sorts through a SearchFilter, copies only
 * the checked columns into each row, and may add a total footer.
 */
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Reporting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Tools;

namespace ZalteZo.Report
{
    public class IncomeReportForm : ReportForm
    {
        /// <summary>
        /// Kept in the same order as the income type combo, because cmbIncomeType.SelectedIndex is
        /// used directly as an index into it to get an ID or name.
        /// </summary>
        private List<IncomeType> _items;
        /// <summary>
        /// Aligned with cmbBank in the same way, so cmbBank.SelectedIndex indexes this list.
        /// </summary>
        private List<Bank> _banks;
        private System.ComponentModel.IContainer components;
        private ToolStripLabel lblIncomeType;
        private EasyCompletionToolStripComboBox cmbIncomeType;
        private ToolStripLabel lblBank;
        private EasyCompletionToolStripComboBox cmbBank;
        private ToolStripLabel lblOperation;
        private ToolStripComboBox cmbOperation;
        private ToolStrip toolStrip;
        public IncomeReportForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the form handed to the base already has its
            // toolstrip and combos created.
            base.Init(this);
        }
        #region Report Operations
        protected override void FillFilters()
        {
            // Each list and its combo are refilled together, which keeps their indices aligned for
            // the report and title methods.
            _items = IncomeType.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox<IncomeType>(_items, ref cmbIncomeType);
            this._banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox<Bank>(this._banks, ref this.cmbBank);
        }
        protected override void btnReport_Click(object sender, EventArgs e)
        {
            // Index 0 gives the full list, 1 the per-type totals, and anything else the per-bank
            // totals, matching the label order added in Form_Load.
            switch (this.cmbOperation.SelectedIndex)
            {
                case 0:
                    this.ReportAll();
                    break;
                case 1:
                    this.ReportByIncomeType();
                    break;
                default:
                    this.ReportByBank();
                    break;
            }
            return;
        }
        private void Form_Load(object sender, EventArgs e)
        {
            // These three labels must stay in this order, since both
            // cmbOperation_SelectedIndexChanged and btnReport_Click switch on the position.
            this.cmbOperation.Items.AddRange(new object[]
            {
                "همه شرح درآمدها",
                "خلاصه شرح درآمد ها",
                "خلاصه بانک ها"
            });
            // Moving from the initial -1 to 0 raises SelectedIndexChanged, which fills the column
            // list for the full report before the first run.
            this.cmbOperation.SelectedIndex = 0;
        }
        private void cmbOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each mode enables only the filters its query reads: the per-type summary never sets
            // a bank ID and the per-bank summary never sets a type ID. The checked list is
            // refilled with that mode's columns, and their order must match the source arrays
            // built in the report methods.
            switch (this.cmbOperation.SelectedIndex)
            {
                case 0:
                    this.cmbIncomeType.Enabled = true;
                    this.cmbBank.Enabled = true;
                    base.FillCheckedList("ستون های گزارش", Income.SortItems, 3, false, 1, false);
                    break;
                case 1:
                    this.cmbIncomeType.Enabled = true;
                    this.cmbBank.Enabled = false;
                    base.FillCheckedList("ستون های گزارش", Income.SortItemsTypeSum, 0, true, 1, true);
                    break;
                default:
                    this.cmbIncomeType.Enabled = false;
                    this.cmbBank.Enabled = true;
                    base.FillCheckedList("ستون های گزارش", Income.SortItemsBankSum, 0, true, 1, true);
                    break;
            }
            return;
        }

        private string GetReportTitle()
        {
            // A SelectedIndex of -1 means no filter, so that part is left out of the title; with
            // no filters and no dates the title is just the heading.
            var incomeType = cmbIncomeType.SelectedIndex < 0 ? "" : " نوع درآمد: " + _items[cmbIncomeType.SelectedIndex].Name;
            var bank = cmbBank.SelectedIndex < 0 ? "" : " بانک: " + _banks[cmbBank.SelectedIndex].Name;
            var str = "گزارش درآمدها" + incomeType + bank;
            // Each date bound is added only when set, so an open range shows one bound or none.
            if (this.faDateFrom.Value.HasValue)
            {
                str = str + " از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateFrom.Value.Value));
            }
            if (this.faDateTo.Value.HasValue)
            {
                str = str + " تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateTo.Value.Value));
            }
            return str;
        }

        private void ReportAll()
        {
            // When BeginReport returns false, the report stops before any query runs or the
            // browser changes.
            if (!base.BeginReport())
            {
                return;
            }
            string[] footerRow = new string[] { "جمع کل:", "" };
            double sumPrice = 0;
            // A null ID leaves that filter off; in this mode both the type and bank filters can
            // apply together.
            var filter = new SearchFilter()
            {
                Sort1 = base.SelectedSort1.DBName,
                SortAsc1 = base.Asc1,
                Sort2 = base.SelectedSort2.DBName,
                SortAsc2 = base.Asc2,
                DateFrom = this.faDateFrom.Value,
                DateTo = this.faDateTo.Value,
                IncomeTypeID = cmbIncomeType.SelectedIndex >= 0 ? (int?)_items[cmbIncomeType.SelectedIndex].ID : null,
                BankID = cmbBank.SelectedIndex >= 0 ? (int?)_banks[cmbBank.SelectedIndex].ID : null
            };
            List<Income> list = Income.GetList(filter);
            int i = 0;
            foreach (Income item in list)
            {
                i++;
                // Column k of the checked list selects source[k], so this order must match
                // Income.SortItems.
                string[] source = new string[]
				{
					i.ToString(),
					AppHelpers.FormatDate(item.RegTime),
					item.ID.ToString(),
					item.IncomeTypeInfo.Name,
					PersianDateHelper.FormatDisplayDate(item.Date),
					AppHelpers.GetLabel(item.Type),
					item.BankInfo.Name,
					item.Desc,
					ValdaLor.Code.Utils.ToNumberString(item.Price, true)
				};
                int j = 0;
                // Sized by the header count, which must equal the number of checked items. For
                // example, with columns 0, 3 and 8 checked, array2 gets the row number, type name
                // and price in that order.
                string[] array2 = new string[base.HeadersExcel.Count];
                for (int k = 0; k < this.chkListItems.Items.Count; k++)
                {
                    if (this.chkListItems.GetItemChecked(k))
                    {
                        array2[j] = source[k];
                        j++;
                    }
                }
                base.DataExcel.Add(array2);
                // The total adds each row's price whether or not the price column is shown.
                sumPrice += item.Price;
            }
            // The footer needs the last column (the price) checked, base.Count above 1 and at
            // least two rows. For example, prices 100, 200 and 300 give a footer of 600, while a
            // single row gets no footer.
            if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && base.Count > 1 && i > 1)
            {
                footerRow[1] = ValdaLor.Code.Utils.ToNumberString(sumPrice, true);
            }
            else
            {
                footerRow = null;
            }
            // Setting DocumentText replaces whatever report the browser showed before.
            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.GetReportTitle(), base.HeadersExcel, base.DataExcel, footerRow, base.A4);
        }

        private string GetReportTitle2()
        {
            var incomeType = cmbIncomeType.SelectedIndex < 0 ? "" : " نوع درآمد: " + _items[cmbIncomeType.SelectedIndex].Name;
            // Unlike GetReportTitle, this title has no bank part, matching the per-type query,
            // which never filters by bank.
            var str = "گزارش درآمدها: " + incomeType;
            if (faDateFrom.Value.HasValue)
            {
                str = str + " از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
            }
            if (faDateTo.Value.HasValue)
            {
                str = str + " تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));
            }
            return str;
        }
        private void ReportByIncomeType()
        {
            if (!BeginReport())
            {
                return;
            }
            // The headers are rebuilt here, keeping only the positions that are checked. This
            // makes HeadersExcel.Count equal the checked count used to size each row below.
            this.HeadersExcel = new System.Collections.Generic.List<string>
            {
                "ردیف",
                "شرح درامد",
                "جمع درآمد (" + ValdaLor.Controls.CurrencyLabel.Currency + ")"
            }.Where((h, k) => this.chkListItems.GetItemChecked(k)).ToList();
            string[] footerRow = new string[]
            {
                "جمع کل:",
                ""
            };
            double sumPrice = 0;
            var filter = new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                DateFrom = this.faDateFrom.Value,
                DateTo = this.faDateTo.Value,
                IncomeTypeID = cmbIncomeType.SelectedIndex >= 0 ? (int?)this._items[cmbIncomeType.SelectedIndex].ID : null
            };
            // Each IncomeType returned carries a SumPrice for the filtered date range and type.
            System.Collections.Generic.List<IncomeType> sumList = IncomeType.GetSumList(filter);
            int i = 0;
            foreach (IncomeType item in sumList)
            {
                i++;
                var source = new string[]
				{
                    i.ToString(),
                    item.Name,
                    ValdaLor.Code.Utils.ToNumberString(item.SumPrice, true)
				};
                int j = 0;
                var array2 = new string[base.HeadersExcel.Count];
                for (int k = 0; k < this.chkListItems.Items.Count; k++)
                {
                    if (this.chkListItems.GetItemChecked(k))
                    {
                        array2[j] = source[k];
                        j++;
                    }
                }
                base.DataExcel.Add(array2);
                sumPrice += item.SumPrice;
            }
            // Unlike ReportAll, this does not check base.Count. Two or more groups with the sum
            // column checked produce a footer.
            if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && i > 1)
            {
                footerRow[1] = ValdaLor.Code.Utils.ToNumberString(sumPrice, true);
            }
            else
            {
                footerRow = null;
            }
            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.GetReportTitle2(), base.HeadersExcel, base.DataExcel, footerRow, base.A4);
        }

        private string GetReportTitle3()
        {
            var bank = cmbBank.SelectedIndex < 0 ? "" : " بانک: " + _banks[cmbBank.SelectedIndex].Name;
            // Same as GetReportTitle2 but names the bank filter instead of the income type.
            var str = "گزارش درآمدها: " + bank;
            if (faDateFrom.Value.HasValue)
            {
                str = str + " از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
            }
            if (faDateTo.Value.HasValue)
            {
                str = str + " تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));
            }
            return str;
        }
        private void ReportByBank()
        {
            if (!this.BeginReport())
            {
                return;
            }
            // Same header filtering as the per-type summary, with the bank name as the second
            // column.
            this.HeadersExcel = new System.Collections.Generic.List<string>
            {
                "ردیف",
                "بانک",
                "جمع درآمد (" + ValdaLor.Controls.CurrencyLabel.Currency + ")"
            }.Where((h, k) => this.chkListItems.GetItemChecked(k)).ToList();
            string[] footerRow = new string[]
            {
                "جمع کل:",
                ""
            };
            double sumPrice = 0;
            var filter = new SearchFilter
            {
                Sort1 = base.SelectedSort1.DBName,
                SortAsc1 = base.Asc1,
                Sort2 = base.SelectedSort2.DBName,
                SortAsc2 = base.Asc2,
                DateFrom = this.faDateFrom.Value,
                DateTo = this.faDateTo.Value,
                BankID = cmbBank.SelectedIndex >= 0 ? (int?)this._banks[cmbBank.SelectedIndex].ID : null
            };
            // Only the bank ID, the date range and the sort settings shape this query. Each Bank
            // returned carries its SumPrice.
            var sumList = Bank.GetIncomeSumList(filter);
            int i = 0;
            foreach (Bank item in sumList)
            {
                i++;
                string[] source = new string[]
				{
					i.ToString(),
					item.Name,
                    ValdaLor.Code.Utils.ToNumberString(item.SumPrice, true)
				};
                int j = 0;
                string[] array2 = new string[base.HeadersExcel.Count];
                for (int k = 0; k < this.chkListItems.Items.Count; k++)
                {
                    if (this.chkListItems.GetItemChecked(k))
                    {
                        array2[j] = source[k];
                        j++;
                    }
                }
                base.DataExcel.Add(array2);
                sumPrice += item.SumPrice;
            }
            // The same footer rule as the per-type summary: the sum column must be checked and
            // there must be at least two banks.
            if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && i > 1)
            {
                footerRow[1] = ValdaLor.Code.Utils.ToNumberString(sumPrice, true);
            }
            else
            {
                footerRow = null;
            }
            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.GetReportTitle3(), base.HeadersExcel, base.DataExcel, footerRow, base.A4);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components only on an explicit dispose, then always lets the
            // base form release its own resources.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the mode, income type and bank combos on a toolstrip inside panel1 and resizes
        /// controls inherited from ReportForm. Also wires the mode-change and Load handlers. Layout
        /// is suspended during setup and resumed at the end, so the controls lay out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncomeReportForm));
            this.toolStrip = new ToolStrip();
            this.lblOperation = new ToolStripLabel();
            this.cmbOperation = new ToolStripComboBox();
            this.lblIncomeType = new ToolStripLabel();
            this.cmbIncomeType = new EasyCompletionToolStripComboBox();
            this.lblBank = new ToolStripLabel();
            this.cmbBank = new EasyCompletionToolStripComboBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupOperations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Margin = new Padding(4, 5, 4, 5);
            this.splitContainer1.Size = new Size(896, 402);
            this.splitContainer1.SplitterWidth = 6;
            // 
            // groupOperations
            // 
            this.groupOperations.Margin = new Padding(2);
            this.groupOperations.Padding = new Padding(2);
            // 
            // chkListOperations
            // 
            this.chkListOperations.Location = new Point(2, 16);
            this.chkListOperations.Margin = new Padding(4, 5, 4, 5);
            this.chkListOperations.Size = new Size(216, 68);
            // 
            // chkListItems
            // 
            this.chkListItems.Margin = new Padding(6, 8, 6, 8);
            this.chkListItems.Size = new Size(220, 164);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip);
            this.panel1.Margin = new Padding(4, 5, 4, 5);
            this.panel1.Size = new Size(670, 25);
            // 
            // toolStrip
            // 
            this.toolStrip.CanOverflow = false;
            this.toolStrip.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip.ImageScalingSize = new Size(24, 24);
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.lblOperation,
                this.cmbOperation,
                this.lblIncomeType,
                this.cmbIncomeType,
                this.lblBank,
                this.cmbBank});
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new Padding(0, 0, 2, 0);
            this.toolStrip.Size = new Size(670, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // lblOperation
            // 
            this.lblOperation.Name = "lblOperation";
            this.lblOperation.Size = new Size(63, 22);
            this.lblOperation.Text = "نوع گزارش:";
            // 
            // cmbOperation
            // 
            this.cmbOperation.DropDownHeight = 120;
            this.cmbOperation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOperation.FlatStyle = FlatStyle.Standard;
            this.cmbOperation.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbOperation.IntegralHeight = false;
            this.cmbOperation.Name = "cmbOperation";
            this.cmbOperation.Size = new Size(150, 25);
            this.cmbOperation.SelectedIndexChanged += new EventHandler(this.cmbOperation_SelectedIndexChanged);
            // 
            // lblIncomeType
            // 
            this.lblIncomeType.Name = "lblIncomeType";
            this.lblIncomeType.Size = new Size(56, 22);
            this.lblIncomeType.Text = "نوع درآمد:";
            // 
            // cmbIncomeType
            // 
            this.cmbIncomeType.FlatStyle = FlatStyle.Standard;
            this.cmbIncomeType.Font = new Font("Tahoma", 9F);
            this.cmbIncomeType.HighlightMatches = false;
            this.cmbIncomeType.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.cmbIncomeType.Name = "cmbIncomeType";
            this.cmbIncomeType.Size = new Size(170, 25);
            // 
            // lblBank
            // 
            this.lblBank.Name = "lblBank";
            this.lblBank.Size = new Size(64, 22);
            this.lblBank.Text = "بانک:";
            // 
            // cmbBank
            // 
            this.cmbBank.FlatStyle = FlatStyle.Standard;
            this.cmbBank.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbBank.HighlightMatches = false;
            this.cmbBank.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.cmbBank.Name = "cmbBank";
            this.cmbBank.Size = new Size(170, 25);
            // 
            // IncomeReportForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(896, 402);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "IncomeReportForm";
            this.Text = "گزارش درآمدها";
            this.Load += new EventHandler(this.Form_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupOperations.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
