/*
 * Builds a finance report screen that filters finance records by person, bank, date range and
 * checked operation kinds, then renders the result as an HTML table in a browser control. The
 * constructor sets up the sort choices and layout, and the Load handler fills the pay-type combo
 * and the operation checklist for the selected software. FillFilters loads people and banks into
 * the toolbar combos. The report button runs OnReport only when an operation is checked. OnReport
 * stacks rows of Notice cells (search summary, optional total, headers, one row per record,
 * optional bank total) and passes them to ReceiptPrinter.
 */
using System;
using System.Collections.Generic;
using Branding;
using ZalteZo.Properties;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Notifications;
using PrintReports;
using Tools;
namespace ZalteZo.Report {
    public class FinanceReportForm : ReportForm {
        /// <summary>
        /// Filled in FillFilters; cboPerson.SelectedIndex is used directly as an index into this
        /// list, so both must keep the same order.
        /// </summary>
        List<Person> Persons;
        /// <summary>
        /// Index-aligned with cboBank in the same way, since OnReport and GetOtherParams read
        /// Banks[cboBank.SelectedIndex].
        /// </summary>
        List<Bank> Banks;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel lblPerson;
        private EasyMultiColumnToolStripComboBox cboPerson;
        private System.Windows.Forms.ToolStripLabel lblBank;
        private EasyCompletionToolStripComboBox cboBank;
        /// <summary>
        /// Enabled only while a bank is selected; index 0 (cash) makes OnReport ask Finance.GetList
        /// for a summed total.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox cboPayType;
        public FinanceReportForm() {
            InitializeComponent();
            FillCheckedList(Text, Finance.SortItems, 4, false, 1, false);
            #region ÝÑã Åáí ÅáÊÍÞíÞ
            Init(this);
            #endregion
            #region ÊäÙíã ÈÚÖ áæÇÍÞ ÇáÃÚãÇá
            // These four softwares get a taller operations group, height 117 with width unchanged;
            // the Load handler gives them the longest operation lists (nine or ten items).
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Charge
                || LauncherSettings.SelectedSoftware == Constants.Softwares.Club
                || LauncherSettings.SelectedSoftware == Constants.Softwares.Academy
                || LauncherSettings.SelectedSoftware == Constants.Softwares.Fitness)
                groupOperations.Size = new System.Drawing.Size(groupOperations.Size.Width, 117);
            #endregion
        }
        private void FinanceReportForm_Load(object sender, EventArgs e) {
            // Order matters: OnReport treats SelectedIndex 0, the cash entry, as the request for a
            // total row.
            cboPayType.Items.AddRange(new object[] { Resources.CashPay, Resources.CheckPay });
            cboPayType.SelectedIndex = 0;
            // Queue, Factor, AS and any unlisted software add no operations, so the checklist
            // stays empty and btnReport_Click refuses to report.
            switch (LauncherSettings.SelectedSoftware) {
                case Constants.Softwares.Queue:
                    break;
                case Constants.Softwares.Club:
                case Constants.Softwares.Academy:
                case Constants.Softwares.Fitness:
                    chkListOperations.Items.AddRange(new object[] { Resources.Member_Pay, Resources.Member_Deserve, Resources.Income, Resources.Payout, Resources.Mortgage_Payment, Resources.Mortgage_Return, Resources.Salary_Pay, Resources.Credit, Resources.Debt});
                    break;
                case Constants.Softwares.GameClub:
                    chkListOperations.Items.AddRange(new object[] { Resources.Member_Pay, Resources.Income, Resources.Payout, Resources.Mortgage_Payment, Resources.Mortgage_Return, Resources.Salary_Pay, Resources.Debt });
                    break;
                case Constants.Softwares.Charge:
                    chkListOperations.Items.AddRange(new object[] { Resources.Member_Pay, Resources.Income, Resources.Payout, Resources.Mortgage_Payment, Resources.Mortgage_Return, Resources.Salary_Pay, Resources.Credit, Resources.Debt, Resources.Payable_Payment, Resources.Receive });
                    break;
                case Constants.Softwares.Apartment:
                    chkListOperations.Items.AddRange(new object[] { Resources.Member_Pay, Resources.User_Pay, Resources.Payout, Resources.Mortgage_Payment, Resources.Mortgage_Return, Resources.Salary_Pay, Resources.Debt, Resources.Sanad_Debt });
                    break;
                case Constants.Softwares.Building:
                    chkListOperations.Items.AddRange(new object[] { Resources.Member_Pay, Resources.Ward_Pay, Resources.Income, Resources.Payout, Resources.Debt, Resources.Supply_Payment, Resources.Water_Debt });
                    break;
                case Constants.Softwares.Factor:
                    break;
                case Constants.Softwares.AS:
                    break;
            }
            // All operations start checked. OnReport passes their checked indices, not their
            // texts, to Finance.GetList, so the item order above fixes what each index means for
            // each software.
            for (int i = 0; i < chkListOperations.Items.Count; i++)
                chkListOperations.SetItemChecked(i, true);
        }
        protected override void FillFilters() {
            Persons = Person.GetList();
            AppHelpers.FillPersonToolStripComboBox(ref cboPerson, Persons);
            Banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox<Bank>(Banks, ref cboBank);
        }
        protected override void btnReport_Click(object sender, EventArgs e) {
            // Guards against a report with no operation kinds, which would leave GetList nothing
            // to match.
            if (chkListOperations.CheckedIndices.Count != 0)
                OnReport();
            else
                MessageBoxFa.Show(Resources.You_Must_Select_Operation, Resources.Error, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
        }
        string GetOtherParams() {
            // An unselected combo (index -1) adds nothing; otherwise a new line with the label and
            // the chosen entry's name is added.
            string sPerson = (cboPerson.SelectedIndex < 0) ? "" : "\n" + Resources.PersonName + " : " + Persons[cboPerson.SelectedIndex].Name;
            string sBank = (cboBank.SelectedIndex < 0) ? "" : "\n" + Resources.BankName + " : " + Banks[cboBank.SelectedIndex].Name;
            string Result = Resources.Search + " : " + sPerson + sBank;
            if (faDateFrom.Value.HasValue)
                Result += "\n" + Resources.DateFrom + " : " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
            if (faDateTo.Value.HasValue)
                Result += "\n" + Resources.DateTo + " : " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));
            return Result;

        }
        void OnReport() {
            // Stops here if the base form's BeginReport declines.
            if (!BeginReport()) return;
            // Re-syncs the pay-type combo with the bank selection before it is read for the sum
            // flag.
            cboPayType.Enabled = (cboBank.SelectedIndex >= 0);
            int i = 0;
            List<List<Notice>> Rows = new List<List<Notice>>();
            #region Ãáäãæ ãÚáæãÇÊí
            Rows.Add(new List<Notice>());
            // The summary cell spans as many columns as there are checked output columns, and i
            // moves on to 1.
            Rows[i++].Add(new Notice(GetOtherParams(), CellAlignment.TopRight, chkListItems.CheckedItems.Count));
            #endregion
            #region ÊæáíÏ ÌÏæá ÇáæÇÞÚ
            double Total = 0;
            // A total is requested only with a bank chosen and cash selected; GetList reports it
            // back through Total.
            bool sum = cboPayType.Enabled && cboPayType.SelectedIndex == 0;
            SearchFilter Filter = new SearchFilter() { Sort1 = SelectedSort1.DBName, SortAsc1 = Asc1, Sort2 = SelectedSort2.DBName, SortAsc2 = Asc2, DateFrom = faDateFrom.Value, DateTo = faDateTo.Value };
            Filter.PersonID = (cboPerson.SelectedIndex < 0) ? null as int? : Persons[cboPerson.SelectedIndex].ID;
            Filter.BankID = (cboBank.SelectedIndex < 0) ? null as int? : Banks[cboBank.SelectedIndex].ID;
            List<Finance> Data = Finance.GetList(Filter, chkListOperations.CheckedIndices, sum, ref Total);
            if (sum) {
                #region ÌãÚ ãÈáÛ ÇáæÇÞÚ
                Rows.Add(new List<Notice>());
                Rows[i].Add(new Notice(TotalRow, CellAlignment.Right, Count - 1));
                // Math.Abs shows the total's size, so a negative sum prints without its sign.
                Rows[i++].Add(new Notice(Math.Abs(Total).ToNumberString(true), CellAlignment.Right, 1));
                #endregion
            }
            #endregion
            #region ÚäÇæíä ÇáÊÞÑíÑ
            // The header row takes index i without incrementing it; the record loop increments i
            // before adding each row, so Rows[i] always addresses the newest row.
            Rows.Add(new List<Notice>());
            foreach (string s in HeadersExcel)
                Rows[i].Add(new Notice(s.ToString(), CellAlignment.Right, 1));
            #endregion
            #region ÊÚÈíÉ ÌÏæá ÇáÊÞÑíÑ
            // The running bank balance starts from Total as GetList left it and adds each price;
            // for example Total 1000 with prices 200 and -50 ends at 1150.
            double total = Total;
            int no = 0;
            foreach (Finance record in Data) {
                #region ÞíãÉ ÇáÓÌá
                i++;
                no++;
                // The ten values follow chkListItems item order, since column j of the checklist
                // picks rowExcel[j]; the checklist must not hold more than ten items.
                string[] rowExcel = new string[] {
                    no.ToString(), record.Name,
                    AppHelpers.FormatDate(record.RegTime), record.Code, record.OperationType, PersianDateHelper.FormatDisplayDate(record.Date), record.Brief, 
                    record.PayType, record.Desc, record.Price.ToNumberString(true)};
                #endregion
                #region ÚäÇæíä ÇáÓÌá
                Rows.Add(new List<Notice>());
                int k = 0;
                // Sized to the header count; k only counts checked columns, so with columns 0, 1
                // and 9 checked the row holds number, name and price.
                string[] ListValues = new string[HeadersExcel.Count];
                for (int j = 0; j < chkListItems.Items.Count; j++) {
                    if (chkListItems.GetItemChecked(j)) {
                        Rows[i].Add(new Notice(rowExcel[j], CellAlignment.Center, 1));
                        ListValues[k++] = rowExcel[j];
                    }
                }
                // The same visible values also go to DataExcel, alongside the HTML rows.
                DataExcel.Add(ListValues);
                #endregion
                total += record.Price;
            }
            #endregion
            // Moves i to the index the bank-total row would take.
            i++;
            // The bank total appears only with a bank filter, the last (price) column checked, and
            // Count above one.
            if (Filter.BankID != null && chkListItems.GetItemChecked(chkListItems.Items.Count - 1) && Count > 1) {
                #region ÌãÚ ÇáãÇáÛ áÚãáíÇÊ ÇáÈäß
                Rows.Add(new List<Notice>());
                Rows[i].Add(new Notice(TotalMoneyInBank, CellAlignment.Right, HeadersExcel.Count - 1));
                Rows[i].Add(new Notice(total.ToNumberString(true), CellAlignment.Right, 1));
                #endregion
            }
            // Replaces the browser's content with the document built from all collected rows.
            webBrowser1.DocumentText = ReceiptPrinter.BuildDocument(Rows, Paper, 1);
        }
        private void cboBankName_SelectedIndexChanged(object sender, EventArgs e) {
            // Wired in InitializeComponent, so pay type can only be chosen once a bank is picked.
            cboPayType.Enabled = (cboBank.SelectedIndex >= 0);
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: adjusts the inherited split container, operation lists and panel, adds
        /// the toolbar combos with cboPayType disabled, and hooks the Load and bank-change
        /// handlers.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinanceReportForm));
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            lblPerson = new System.Windows.Forms.ToolStripLabel();
            cboPerson = new EasyMultiColumnToolStripComboBox();
            lblBank = new System.Windows.Forms.ToolStripLabel();
            cboBank = new EasyCompletionToolStripComboBox();
            cboPayType = new System.Windows.Forms.ToolStripComboBox();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupOperations.SuspendLayout();
            panel1.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            splitContainer1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            splitContainer1.Size = new System.Drawing.Size(896, 402);
            splitContainer1.SplitterWidth = 6;
            groupOperations.Margin = new System.Windows.Forms.Padding(2);
            groupOperations.Padding = new System.Windows.Forms.Padding(2);
            groupOperations.Visible = true;
            chkListOperations.Location = new System.Drawing.Point(2, 16);
            chkListOperations.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            chkListOperations.Size = new System.Drawing.Size(216, 68);
            chkListItems.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            chkListItems.Size = new System.Drawing.Size(220, 116);
            panel1.Controls.Add(toolStrip1);
            panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            panel1.Size = new System.Drawing.Size(670, 25);
            toolStrip1.CanOverflow = false;
            toolStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblPerson, cboPerson, lblBank, cboBank, cboPayType });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            toolStrip1.Size = new System.Drawing.Size(670, 25);
            toolStrip1.TabIndex = 0;
            lblPerson.Name = "lblPerson";
            lblPerson.Size = new System.Drawing.Size(63, 22);
            lblPerson.Text = Resources.PersonName;
            cboPerson.Font = new System.Drawing.Font("Tahoma", 9F);
            cboPerson.Name = "cboPerson";
            cboPerson.Size = new System.Drawing.Size(170, 22);
            lblBank.Name = "lblBank";
            lblBank.Size = new System.Drawing.Size(64, 22);
            lblBank.Text = Resources.BankName;
            cboBank.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            cboBank.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cboBank.HighlightMatches = false;
            cboBank.MatchingMethod = StringMatchingMethod.UseRegexs;
            cboBank.Name = "cboBank";
            cboBank.Size = new System.Drawing.Size(170, 25);
            cboBank.SelectedIndexChanged += new EventHandler(cboBankName_SelectedIndexChanged);
            cboPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboPayType.Enabled = false;
            cboPayType.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            cboPayType.Font = new System.Drawing.Font("Tahoma", 9F);
            cboPayType.Name = "cboPayType";
            cboPayType.Size = new System.Drawing.Size(150, 25);
            ActivateEnable = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(896, 402);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            Name = "FinanceReportForm";
            Text = "گزارش مالی";
            Load += new EventHandler(FinanceReportForm_Load);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            groupOperations.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
