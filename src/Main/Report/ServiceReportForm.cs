/*
 * Drives a service report screen built on ReportForm. It loads the lookup lists into four filter
 * combo boxes and offers four list kinds: a full service list and price sums per service type, per
 * person and per bank. Choosing a list kind enables only the filters that kind uses and reloads
 * the selectable columns. On the report action it queries the matching data with a SearchFilter
 * and keeps only the checked columns of each row. It adds an optional grand-total row, then
 * renders an HTML table with a filter-describing title into the embedded browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    /// Each lookup list field is parallel to its combo box, so a combo's SelectedIndex is used
    /// directly as an index into the list; the two must always be refilled together.
    /// </summary>
    public class ServiceReportForm : ReportForm
    {
        /// <summary>
        /// Loaded by FillFilters; read by index from cmdServiceType selections when building
        /// filters and titles.
        /// </summary>
        private List<ServiceType> serviceTypes;
        private List<PersonGroup> personGroups;
        /// <summary>
        /// Replaced whenever the person group changes, so cmdPersons indexes always refer to the
        /// current person list.
        /// </summary>
        private List<Person> persons;
        private List<Bank> banks;
        /// <summary>
        /// Disposed in Dispose when not null.
        /// </summary>
        private IContainer components;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel4;
        private EasyCompletionToolStripComboBox cmdBank;
        private ToolStripLabel toolStripLabel5;
        private ToolStripComboBox cmdListName;
        private ToolStripLabel toolStripLabel2;
        private EasyCompletionToolStripComboBox cmdServiceType;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel3;
        private EasyCompletionToolStripComboBox cmdPersonGroup;
        private EasyMultiColumnToolStripComboBox cmdPersons;

        /// <summary>
        /// InitializeComponent must run first so the designer controls exist before the base Init
        /// receives this form.
        /// </summary>
        public ServiceReportForm()
        {
            this.InitializeComponent();
            this.Init(this);
        }

        /// <summary>
        /// Setting SelectedIndex to 0 after adding the items raises
        /// cmdListName_SelectedIndexChanged. That handler sets the enabled filters, the sorting
        /// mode and the column list for the default full list.
        /// </summary>
        private void ServiceReportForm_Load(object sender, EventArgs e)
        {
            this.cmdListName.Items.AddRange(new object[] {
        "لیست خدمات",
        "خدمات به تفکیک نوع",
        "خدمات به تفکیک شخص",
        "خدمات به تفکیک بانک"});
            this.cmdListName.SelectedIndex = 0;
        }

        /// <summary>
        /// Each list is stored before its combo is filled, keeping list order and combo item order
        /// identical for the later index lookups.
        /// </summary>
        protected override void FillFilters()
        {
            this.serviceTypes = ServiceType.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox<ServiceType>(this.serviceTypes, ref this.cmdServiceType);
            this.personGroups = PersonGroup.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox<PersonGroup>(this.personGroups, ref this.cmdPersonGroup);
            // With no group selected (SelectedIndex -1), a null group ID is passed; otherwise the
            // chosen group's ID narrows the person list.
            this.persons = Person.GetList(this.cmdPersonGroup.SelectedIndex < 0 ? new int?() : new int?(this.personGroups[this.cmdPersonGroup.SelectedIndex].ID), "", new bool?());
            AppHelpers.FillPersonToolStripComboBox(ref this.cmdPersons, this.persons);
            this.banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox<Bank>(this.banks, ref this.cmdBank);
        }

        /// <summary>
        /// Reloads persons for the newly chosen group and refills cmdPersons, so a person selected
        /// earlier is replaced by the new list's contents.
        /// </summary>
        private void cmdPersonGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.persons = Person.GetList(this.cmdPersonGroup.SelectedIndex < 0 ? new int?() : new int?(this.personGroups[this.cmdPersonGroup.SelectedIndex].ID), "", new bool?());
            AppHelpers.FillPersonToolStripComboBox(ref this.cmdPersons, this.persons);
        }

        /// <summary>
        /// Dispatches on the list kind index; with no selection (-1) the switch matches no case and
        /// nothing is rendered.
        /// </summary>
        protected override void btnReport_Click(object sender, EventArgs e)
        {
            switch (this.cmdListName.SelectedIndex)
            {
                case 0:
                    this.FillReport();
                    break;
                case 1:
                    this.FillTypeReport();
                    break;
                case 2:
                    this.FillPersonReport();
                    break;
                case 3:
                    this.FillBankReport();
                    break;
            }
        }

        /// <summary>
        /// Each case enables only the combo boxes that its report reads, turns two-level sorting on
        /// only for the full list, and loads that list's column and sort items into the checked
        /// list.
        /// </summary>
        private void cmdListName_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.cmdListName.SelectedIndex)
            {
                case 0:
                    this.cmdServiceType.Enabled = true;
                    this.cmdPersonGroup.Enabled = true;
                    this.cmdPersons.Enabled = true;
                    this.cmdBank.Enabled = true;
                    this.TwoLevelSorting = true;
                    // Service.SortItems must list columns in the same order as the 25-entry row
                    // built in FillReport, because checked positions index that row.
                    this.FillCheckedList("فهرست فیلدها", Service.SortItems, 3, false, 1, false);
                    break;
                case 1:
                    this.cmdServiceType.Enabled = true;
                    this.cmdPersonGroup.Enabled = false;
                    this.cmdPersons.Enabled = false;
                    this.cmdBank.Enabled = false;
                    this.TwoLevelSorting = false;
                    // For the sum lists the column items must match the three-entry rows (row
                    // number, name, sum) built by their fill methods.
                    this.FillCheckedList("فهرست فیلدها", Service.SortItemsTypeSum, 0, true, 1, true);
                    break;
                case 2:
                    this.cmdServiceType.Enabled = false;
                    this.cmdPersonGroup.Enabled = true;
                    this.cmdPersons.Enabled = true;
                    this.cmdBank.Enabled = false;
                    this.TwoLevelSorting = false;
                    this.FillCheckedList("فهرست فیلدها", Service.SortItemsPersonSum, 0, true, 1, true);
                    break;
                case 3:
                    this.cmdServiceType.Enabled = false;
                    this.cmdPersonGroup.Enabled = false;
                    this.cmdPersons.Enabled = false;
                    this.cmdBank.Enabled = true;
                    this.TwoLevelSorting = false;
                    this.FillCheckedList("فهرست فیلدها", Service.SortItemsBankSum, 0, true, 1, true);
                    break;
            }
        }

        /// <summary>
        /// Builds the table title from the full-list prefix plus each selected service type, person
        /// and bank name. Each selection is skipped when its index is -1, and each date bound is
        /// added only when that date picker has a value.
        /// </summary>
        private string CreateServiceFilterString()
        {
            string str1 = this.cmdServiceType.SelectedIndex < 0 ? "" : "نوع خدمت: " + this.serviceTypes[this.cmdServiceType.SelectedIndex].Name;
            string str2 = this.cmdPersons.SelectedIndex < 0 ? "" : " شخص: " + this.persons[this.cmdPersons.SelectedIndex].Name;
            string str3 = this.cmdBank.SelectedIndex < 0 ? "" : " بانک: " + this.banks[this.cmdBank.SelectedIndex].Name;
            string str4 = "لیست خدمات " + str1 + str2 + str3;
            if (this.faDateFrom.Value.HasValue)
                str4 = str4 + " از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateFrom.Value.Value));
            if (this.faDateTo.Value.HasValue)
                str4 = str4 + " تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateTo.Value.Value));
            return str4;
        }

        /// <summary>
        /// Produces the full service list: one row per service returned by Service.GetList, reduced
        /// to the checked columns, with an optional total of prices.
        /// </summary>
        private void FillReport()
        {
            // When the base setup returns false, the method leaves without querying or rendering.
            if (!this.BeginReport())
                return;
            string[] lastSum = new string[2] { "", "" };
            double num1 = 0.0;
            // Every unselected combo yields a null ID so that criterion is left unset; both sort
            // keys come from the base form's chosen sort fields.
            SearchFilter c = new SearchFilter()
            {
                Sort1 = this.SelectedSort1.DBName,
                SortAsc1 = this.Asc1,
                Sort2 = this.SelectedSort2.DBName,
                SortAsc2 = this.Asc2,
                ServiceTypeID = this.cmdServiceType.SelectedIndex < 0 ? new int?() : new int?(this.serviceTypes[this.cmdServiceType.SelectedIndex].ID),
                PersonID = this.cmdPersons.SelectedIndex < 0 ? new int?() : new int?(this.persons[this.cmdPersons.SelectedIndex].ID),
                BankID = this.cmdBank.SelectedIndex < 0 ? new int?() : new int?(this.banks[this.cmdBank.SelectedIndex].ID),
                PersonGroupID = this.cmdPersonGroup.SelectedIndex < 0 ? new int?() : new int?(this.personGroups[this.cmdPersonGroup.SelectedIndex].ID),
                DateFrom = this.faDateFrom.Value,
                DateTo = this.faDateTo.Value
            };
            // Running row number, shown as the first column and also used to decide whether a
            // total row is worth adding.
            int num2 = 0;
            foreach (Service service in Service.GetList(c))
            {
                ++num2;
                // Candidate values for every column in checked-list order. Position i here must
                // match item i of chkListItems, and the price is last.
                string[] all = new string[25]
                {
          num2.ToString(),
          AppHelpers.FormatDate(service.RegTime),
          service.ID.ToString(),
          service.ServiceTypeInfo.Name,
          PersianDateHelper.FormatDisplayDate(service.Date),
          service.PersonGroupInfo.Name,
          service.PersonInfo.Code,
          service.PersonInfo.Name,
          service.PersonInfo.Father,
          service.PersonInfo.Sex,
          service.PersonInfo.NationalCode,
          service.PersonInfo.ShSh,
          service.PersonInfo.Mobile,
          service.PersonInfo.Tel,
          service.PersonInfo.Fax,
          service.PersonInfo.Email,
          service.PersonInfo.PostalCode,
          service.PersonInfo.Address,
          service.PersonInfo.Desc,
          service.Detail,
          service.Validate.HasValue ? PersianDateHelper.FormatDisplayDate(service.Validate.Value) : "",
          AppHelpers.GetLabel(service.ReceiveType),
          service.BankInfo.Name,
          service.Desc,
          Utils.ToNumberString(service.Price, true)
                };
                // Copies only checked columns, compacted to the left. For example, if items 0, 3
                // and 24 are checked, the row becomes {row number, type name, price}, and
                // HeadersExcel must hold at least that many headers.
                int index1 = 0;
                string[] strArray = new string[this.HeadersExcel.Count];
                for (int index2 = 0; index2 < this.chkListItems.Items.Count; ++index2)
                {
                    if (this.chkListItems.GetItemChecked(index2))
                    {
                        strArray[index1] = all[index2];
                        ++index1;
                    }
                }
                this.DataExcel.Add(strArray);
                // Sums the price of every service even when the price column is unchecked; the sum
                // is only shown if that column is checked.
                num1 += service.Price;
            }
            // A total row is kept only when the last column (price) is checked, the base Count
            // exceeds 1 and more than one row was produced. For example, prices 100, 250 and 50
            // give lastSum = {"", formatted 400}; otherwise lastSum becomes null and no total row
            // is drawn.
            if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && this.Count > 1 && num2 > 1)
                lastSum[1] = Utils.ToNumberString(num1, true);
            else
                lastSum = null;
            // Rendering replaces the whole browser document, with the A4 flag passed through to
            // the layout builder.
            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.CreateServiceFilterString(), this.HeadersExcel, this.DataExcel, lastSum, this.A4);
        }

        /// <summary>
        /// Same title pattern as CreateServiceFilterString, but limited to the service type
        /// selection, which is the only filter enabled for this list.
        /// </summary>
        private string CreateServiceTypeSumFilterString()
        {
            string str1 = this.cmdServiceType.SelectedIndex < 0 ? "" : "نوع خدمت: " + this.serviceTypes[this.cmdServiceType.SelectedIndex].Name;
            string str2 = "جمع نوع خدمات " + str1;
            if (this.faDateFrom.Value.HasValue)
                str2 = str2 + " از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateFrom.Value.Value));
            if (this.faDateTo.Value.HasValue)
                str2 = str2 + " تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateTo.Value.Value));
            return str2;
        }

        /// <summary>
        /// Lists the summed price per service type from ServiceType.GetSumList, using the same
        /// column selection and total rules as FillReport. The only difference is that no base
        /// Count check is applied before adding the total row.
        /// </summary>
        private void FillTypeReport()
        {
            if (!this.BeginReport())
                return;
            string[] lastSum = new string[2] { "", "" };
            double num1 = 0.0;
            // Only service type and dates are set; person, group and bank selections are ignored
            // even if they still hold values.
            SearchFilter c = new SearchFilter()
            {
                Sort1 = this.SelectedSort1.DBName,
                SortAsc1 = this.Asc1,
                Sort2 = this.SelectedSort2.DBName,
                SortAsc2 = this.Asc2,
                ServiceTypeID = this.cmdServiceType.SelectedIndex < 0 ? new int?() : new int?(this.serviceTypes[this.cmdServiceType.SelectedIndex].ID),
                DateFrom = this.faDateFrom.Value,
                DateTo = this.faDateTo.Value
            };
            int num2 = 0;
            foreach (ServiceType serviceType in ServiceType.GetSumList(c))
            {
                ++num2;
                string[] all = new string[3]
                {
          num2.ToString(),
          serviceType.Name,
          Utils.ToNumberString(serviceType.SumPrice, true)
                };
                int index1 = 0;
                string[] strArray = new string[this.HeadersExcel.Count];
                for (int index2 = 0; index2 < this.chkListItems.Items.Count; ++index2)
                {
                    if (this.chkListItems.GetItemChecked(index2))
                    {
                        strArray[index1] = all[index2];
                        ++index1;
                    }
                }
                this.DataExcel.Add(strArray);
                num1 += serviceType.SumPrice;
            }
            // The last column is the sum column, so the grand total needs that column checked and
            // at least two type rows.
            if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && num2 > 1)
                lastSum[1] = Utils.ToNumberString(num1, true);
            else
                lastSum = null;
            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.CreateServiceTypeSumFilterString(), this.HeadersExcel, this.DataExcel, lastSum, this.A4);
        }

        /// <summary>
        /// Title for the per-person sums, including only the chosen person's name; the person group
        /// selection is not reflected in the title.
        /// </summary>
        private string CreatePersonSumFilterString()
        {
            string str1 = this.cmdPersons.SelectedIndex < 0 ? "" : "شخص: " + this.persons[this.cmdPersons.SelectedIndex].Name;
            string str2 = "جمع شخص " + str1;
            if (this.faDateFrom.Value.HasValue)
                str2 = str2 + " از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateFrom.Value.Value));
            if (this.faDateTo.Value.HasValue)
                str2 = str2 + " تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateTo.Value.Value));
            return str2;
        }

        /// <summary>
        /// Lists the summed service price per person from Person.GetServiceSumList, with rows and
        /// totals built the same way as the type sums.
        /// </summary>
        private void FillPersonReport()
        {
            if (!this.BeginReport())
                return;
            string[] lastSum = new string[2] { "", "" };
            double num1 = 0.0;
            // Both the person and the person group criteria are applied, so choosing only a group
            // limits the sums to that group's persons.
            SearchFilter c = new SearchFilter()
            {
                Sort1 = this.SelectedSort1.DBName,
                SortAsc1 = this.Asc1,
                Sort2 = this.SelectedSort2.DBName,
                SortAsc2 = this.Asc2,
                PersonID = this.cmdPersons.SelectedIndex < 0 ? new int?() : new int?(this.persons[this.cmdPersons.SelectedIndex].ID),
                PersonGroupID = this.cmdPersonGroup.SelectedIndex < 0 ? new int?() : new int?(this.personGroups[this.cmdPersonGroup.SelectedIndex].ID),
                DateFrom = this.faDateFrom.Value,
                DateTo = this.faDateTo.Value
            };
            int num2 = 0;
            foreach (Person person in Person.GetServiceSumList(c))
            {
                ++num2;
                string[] all = new string[3]
                {
          num2.ToString(),
          person.Name,
          Utils.ToNumberString(person.SumPrice, true)
                };
                int index1 = 0;
                string[] strArray = new string[this.HeadersExcel.Count];
                for (int index2 = 0; index2 < this.chkListItems.Items.Count; ++index2)
                {
                    if (this.chkListItems.GetItemChecked(index2))
                    {
                        strArray[index1] = all[index2];
                        ++index1;
                    }
                }
                this.DataExcel.Add(strArray);
                num1 += person.SumPrice;
            }
            if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && num2 > 1)
                lastSum[1] = Utils.ToNumberString(num1, true);
            else
                lastSum = null;
            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.CreatePersonSumFilterString(), this.HeadersExcel, this.DataExcel, lastSum, this.A4);
        }

        /// <summary>
        /// Title for the per-bank sums, including only the chosen bank name plus any date bounds.
        /// </summary>
        private string CreateBankSumFilterString()
        {
            string str1 = this.cmdBank.SelectedIndex < 0 ? "" : "بانک: " + this.banks[this.cmdBank.SelectedIndex].Name;
            string str2 = "جمع بانکی " + str1;
            if (this.faDateFrom.Value.HasValue)
                str2 = str2 + " از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateFrom.Value.Value));
            if (this.faDateTo.Value.HasValue)
                str2 = str2 + " تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(this.faDateTo.Value.Value));
            return str2;
        }

        /// <summary>
        /// Lists the summed service price per bank from Bank.GetServiceSumList, with the same
        /// column and total handling as the other sum lists.
        /// </summary>
        private void FillBankReport()
        {
            if (!this.BeginReport())
                return;
            string[] lastSum = new string[2] { "", "" };
            double num1 = 0.0;
            // Only the bank and the date criteria are set for this query.
            SearchFilter c = new SearchFilter()
            {
                Sort1 = this.SelectedSort1.DBName,
                SortAsc1 = this.Asc1,
                Sort2 = this.SelectedSort2.DBName,
                SortAsc2 = this.Asc2,
                BankID = this.cmdBank.SelectedIndex < 0 ? new int?() : new int?(this.banks[this.cmdBank.SelectedIndex].ID),
                DateFrom = this.faDateFrom.Value,
                DateTo = this.faDateTo.Value
            };
            int num2 = 0;
            foreach (Bank bank in Bank.GetServiceSumList(c))
            {
                ++num2;
                string[] all = new string[3]
                {
          num2.ToString(),
          bank.Name,
          Utils.ToNumberString(bank.SumPrice, true)
                };
                int index1 = 0;
                string[] strArray = new string[this.HeadersExcel.Count];
                for (int index2 = 0; index2 < this.chkListItems.Items.Count; ++index2)
                {
                    if (this.chkListItems.GetItemChecked(index2))
                    {
                        strArray[index1] = all[index2];
                        ++index1;
                    }
                }
                this.DataExcel.Add(strArray);
                num1 += bank.SumPrice;
            }
            if (this.chkListItems.GetItemChecked(this.chkListItems.Items.Count - 1) && num2 > 1)
                lastSum[1] = Utils.ToNumberString(num1, true);
            else
                lastSum = null;
            this.webBrowser1.DocumentText = ReceiptLayout.BuildTableDocument(this.CreateBankSumFilterString(), this.HeadersExcel, this.DataExcel, lastSum, this.A4);
        }

        /// <summary>
        /// Releases designer components before letting the base form dispose its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: it creates the toolbar combos in their display order and adjusts
        /// inherited layout controls. It wires the list-kind, person-group and Load events that
        /// drive the filter and report flow above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ServiceReportForm));
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.cmdListName = new ToolStripComboBox();
            this.toolStripLabel4 = new ToolStripLabel();
            this.cmdServiceType = new EasyCompletionToolStripComboBox();
            this.toolStripLabel2 = new ToolStripLabel();
            this.cmdPersonGroup = new EasyCompletionToolStripComboBox();
            this.toolStripLabel3 = new ToolStripLabel();
            this.cmdPersons = new EasyMultiColumnToolStripComboBox();
            this.toolStripLabel5 = new ToolStripLabel();
            this.cmdBank = new EasyCompletionToolStripComboBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupOperations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer1.Margin = new Padding(4, 5, 4, 5);
            this.splitContainer1.Size = new System.Drawing.Size(1178, 402);
            this.splitContainer1.SplitterWidth = 6;
            this.groupOperations.Margin = new Padding(2);
            this.groupOperations.Padding = new Padding(2);
            this.chkListOperations.Location = new System.Drawing.Point(2, 16);
            this.chkListOperations.Margin = new Padding(4, 5, 4, 5);
            this.chkListOperations.Size = new System.Drawing.Size(216, 68);
            this.chkListItems.Margin = new Padding(6, 8, 6, 8);
            this.chkListItems.Size = new System.Drawing.Size(220, 164);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Margin = new Padding(4, 5, 4, 5);
            this.panel1.Size = new System.Drawing.Size(952, 25);
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Items.AddRange(new ToolStripItem[10]
            {
        this.toolStripLabel1,
        this.cmdListName,
        this.toolStripLabel4,
        this.cmdServiceType,
        this.toolStripLabel2,
        this.cmdPersonGroup,
        this.toolStripLabel3,
        this.cmdPersons,
        this.toolStripLabel5,
        this.cmdBank
            });
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(952, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(61, 22);
            this.toolStripLabel1.Text = " لیست:";
            this.cmdListName.DropDownHeight = 120;
            this.cmdListName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmdListName.FlatStyle = FlatStyle.Standard;
            this.cmdListName.Font = new System.Drawing.Font("IRANSans", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cmdListName.IntegralHeight = false;
            this.cmdListName.Name = "cmdListName";
            this.cmdListName.Size = new System.Drawing.Size(121, 25);
            this.cmdListName.SelectedIndexChanged += new EventHandler(this.cmdListName_SelectedIndexChanged);
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(64, 22);
            this.toolStripLabel4.Text = "نوع خدمت:";
            this.cmdServiceType.FlatStyle = FlatStyle.Standard;
            this.cmdServiceType.Font = new System.Drawing.Font("IRANSans", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cmdServiceType.HighlightMatches = false;
            this.cmdServiceType.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.cmdServiceType.Name = "cmdServiceType";
            this.cmdServiceType.Size = new System.Drawing.Size(170, 25);
            this.toolStripLabel2.Font = new System.Drawing.Font("IRANSans", 9f);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(71, 22);
            this.toolStripLabel2.Text = "گروه افراد:";
            this.cmdPersonGroup.FlatStyle = FlatStyle.Standard;
            this.cmdPersonGroup.Font = new System.Drawing.Font("IRANSans", 9f);
            this.cmdPersonGroup.HighlightMatches = false;
            this.cmdPersonGroup.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.cmdPersonGroup.Name = "cmdPersonGroup";
            this.cmdPersonGroup.Size = new System.Drawing.Size(170, 25);
            this.cmdPersonGroup.SelectedIndexChanged += new EventHandler(this.cmdPersonGroup_SelectedIndexChanged);
            this.toolStripLabel3.Font = new System.Drawing.Font("IRANSans", 9f);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(63, 22);
            this.toolStripLabel3.Text = "شخص:";
            this.toolStripLabel5.Font = new System.Drawing.Font("IRANSans", 9f);
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(64, 22);
            this.toolStripLabel5.Text = "بانک عامل:";
            this.cmdBank.FlatStyle = FlatStyle.Standard;
            this.cmdBank.Font = new System.Drawing.Font("IRANSans", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cmdBank.HighlightMatches = false;
            this.cmdBank.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.cmdBank.Name = "cmdBank";
            this.cmdBank.Size = new System.Drawing.Size(170, 25);
            this.cmdPersons.Font = new System.Drawing.Font("IRANSans", 9f);
            this.cmdPersons.Name = "cmdPersons";
            this.cmdPersons.Size = new System.Drawing.Size(170, 22);
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1178, 402);
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.Name = "ServiceReportForm";
            this.Text = "گزارش خدمات";
            this.Load += new EventHandler(this.ServiceReportForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupOperations.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
