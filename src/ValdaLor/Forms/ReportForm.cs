/*
 * Base for report forms. It builds the toolbars, a side panel with the column checklist and sort
 * choices, a browser for the report page and a date-range bar. A subclass fills its controls and
 * then calls Init, which wires the date and interval events, picks a default range and calls the
 * FillFilters hook. When Report is clicked, the subclass override calls BeginReport, which
 * captures the checked column titles, then adds rows to DataExcel. The Excel button exports those
 * headers and rows. The interval combo and the two date pickers keep each other in step through
 * the settingDates flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;

namespace ValdaLor.Forms
{
    /// <summary>
    /// پایه فرم‌های گزارش: ستون‌ها و مرتب‌سازی در کنار، صفحه HTML گزارش در مرورگر، نوار بازه تاریخ؛
    /// فرزند در btnReport_Click پس از BeginReport ردیف‌ها را در DataExcel و صفحه را در webBrowser1 می‌گذارد
    /// </summary>
    public class ReportForm : LocalForm
    {
        protected SplitContainer splitContainer1;
        protected GroupBox groupOperations;
        protected CheckedListBox chkListOperations;
        protected CheckedListBox chkListItems;
        protected Panel panel1;
        protected WebBrowser webBrowser1;
        protected ToolStrip toolStrip1;
        protected ToolStrip toolStrip3;
        protected ToolStripLabel lblDateFrom;
        protected EasyDateTime faDateFrom;
        protected EasyDateTime faDateTo;
        protected ToolStripComboBox cmbInterval;
        protected ToolStripButton btnCollapse;
        protected ToolStripButton btnSMS;
        protected ToolStripSeparator separator12;
        private ToolStripComboBox cmbPaper;
        private GroupBox groupItems;
        private ComboBox cmbSort1, cmbSort2;
        private CheckBox chkAsc1, chkAsc2;
        /// <summary>
        /// Set while code is changing the interval or the dates, so that each handler ignores
        /// changes the other one caused.
        /// </summary>
        private bool settingDates;

        /// <summary>
        /// با فعال شدن فرم، فهرست‌های فیلتر دوباره خوانده شوند
        /// </summary>
        public bool ActivateEnable { get; set; }

        /// <summary>
        /// نوار بازه تاریخ نمایش داده شود
        /// </summary>
        public bool DisplayDate { get; set; } = true;

        /// <summary>
        /// مرتب‌سازی دوم قابل انتخاب باشد
        /// </summary>
        public bool TwoLevelSorting
        {
            // Both the second sort combo and its ascending box follow this flag.
            get { return cmbSort2.Enabled; }
            set { cmbSort2.Enabled = chkAsc2.Enabled = value; }
        }

        /// <summary>
        /// These cast the current selection, so they give null when nothing is selected.
        /// </summary>
        protected SortItem SelectedSort1 { get { return (SortItem)cmbSort1.SelectedItem; } }
        protected SortItem SelectedSort2 { get { return (SortItem)cmbSort2.SelectedItem; } }
        protected bool Asc1 { get { return chkAsc1.Checked; } }
        protected bool Asc2 { get { return chkAsc2.Checked; } }

        /// <summary>
        /// عنوان ستون‌های انتخاب شده (ردیف و ستون‌های تیک خورده) و ردیف‌های گزارش؛ همان که به اکسل می‌رود
        /// </summary>
        public List<string> HeadersExcel { get; set; } = new List<string>();
        /// <summary>
        /// Cleared by BeginReport and filled by the subclass; an empty list makes the Excel button
        /// refuse to export.
        /// </summary>
        public List<string[]> DataExcel { get; } = new List<string[]>();

        /// <summary>
        /// تعداد ستون‌های انتخاب شده
        /// </summary>
        protected int Count { get; private set; }

        /// <summary>
        /// Any index other than 1 counts as A4, including -1 when nothing is selected.
        /// </summary>
        protected bool A4 { get { return cmbPaper.SelectedIndex != 1; } }
        protected PrintTypes Paper { get { return A4 ? PrintTypes.A4 : PrintTypes.A5; } }

        /// <summary>
        /// عنوان ردیف مانده پیش از بازه و ردیف موجودی پایانی بانک
        /// </summary>
        protected const string TotalRow = "مانده قبلی", TotalMoneyInBank = "موجودی بانک";

        public ReportForm()
        {
            // The report, print and Excel buttons are locals; only their handlers refer to them.
            ToolStripButton btnReport = new ToolStripButton("گزارش"), btnPrint = new ToolStripButton("چاپ"), btnExcel = new ToolStripButton("اکسل");
            cmbPaper = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 50 };
            cmbPaper.Items.AddRange(new object[] { "A4", "A5" });
            cmbPaper.SelectedIndex = 0;
            separator12 = new ToolStripSeparator { Visible = false };
            btnSMS = new ToolStripButton("ارسال پیامک") { Visible = false, Enabled = false };
            btnCollapse = new ToolStripButton("ستون ها") { Alignment = ToolStripItemAlignment.Right };
            toolStrip1 = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Name = "toolStrip1" };
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnReport, btnPrint, btnExcel, new ToolStripLabel("کاغذ:"), cmbPaper, separator12, btnSMS, btnCollapse });

            faDateFrom = new EasyDateTime();
            faDateTo = new EasyDateTime();
            lblDateFrom = new ToolStripLabel("از تاریخ");
            cmbInterval = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            // The position in this list is the code passed to Utils.SetDates. Index 0 means custom
            // dates, which are left as entered.
            cmbInterval.Items.AddRange(new object[] { "دلخواه", "امروز", "این هفته", "این ماه", "امسال", "از تاریخ", "تا تاریخ", "همه" });
            toolStrip3 = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Name = "toolStrip3" };
            ToolStripControlHost hostFrom = new ToolStripControlHost(faDateFrom), hostTo = new ToolStripControlHost(faDateTo);
            toolStrip3.Items.AddRange(new ToolStripItem[] { lblDateFrom, hostFrom, new ToolStripLabel("تا تاریخ"), hostTo, new ToolStripLabel("بازه"), cmbInterval });
            // Mono پهنای میزبان را تا نمایش فرم به اندازه پیش فرض برمی‌گرداند
            Shown += (s, e) => hostFrom.Width = hostTo.Width = 90;
            panel1 = new Panel { Dock = DockStyle.Top, AutoSize = true, Name = "panel1" };

            chkListOperations = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Name = "chkListOperations" };
            // Hidden until a subclass shows it and fills chkListOperations.
            groupOperations = new GroupBox { Dock = DockStyle.Top, Height = 100, Text = "عملیات", Visible = false, Name = "groupOperations" };
            groupOperations.Controls.Add(chkListOperations);
            chkListItems = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false, Name = "chkListItems" };
            groupItems = new GroupBox { Dock = DockStyle.Fill };
            groupItems.Controls.Add(chkListItems);
            cmbSort1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
            cmbSort2 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
            chkAsc1 = new CheckBox { Text = "صعودی", AutoSize = true };
            chkAsc2 = new CheckBox { Text = "صعودی", AutoSize = true };
            TableLayoutPanel sorts = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            sorts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            sorts.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            // The two-column table fills row by row: the first sort and its ascending box go on
            // row 0, the second pair on row 1.
            sorts.Controls.AddRange(new Control[] { cmbSort1, chkAsc1, cmbSort2, chkAsc2 });
            GroupBox groupSort = new GroupBox { Dock = DockStyle.Bottom, Height = 80, Text = "مرتب سازی" };
            groupSort.Controls.Add(sorts);

            webBrowser1 = new WebBrowser { Dock = DockStyle.Fill, Name = "webBrowser1" };
            // Panel1 is fixed, so widening the form only widens the report browser.
            splitContainer1 = new SplitContainer { Dock = DockStyle.Fill, Size = new Size(800, 400), FixedPanel = FixedPanel.Panel1, Name = "splitContainer1" };
            splitContainer1.SplitterDistance = 230;
            // The Fill group is added first and so is docked last: it takes the height left
            // between the operations group at the top and the sort group at the bottom.
            splitContainer1.Panel1.Controls.AddRange(new Control[] { groupItems, groupOperations, groupSort });
            splitContainer1.Panel2.Controls.Add(webBrowser1);
            // Docking runs from the last control added to the first. From the top this gives
            // toolStrip1, panel1 and the date bar, and the split container fills what remains.
            Controls.AddRange(new Control[] { splitContainer1, toolStrip3, panel1, toolStrip1 });

            // These lambdas send the clicks to the virtual hooks, so a subclass only overrides
            // them.
            btnReport.Click += (s, e) => btnReport_Click(s, e);
            // Prints whatever page the browser is showing now.
            btnPrint.Click += (s, e) => webBrowser1.ShowPrintPreviewDialog();
            btnExcel.Click += btnExcel_Click;
            btnSMS.Click += (s, e) => btnSMS_Click(s, e);
            btnCollapse.Click += (s, e) => splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
        }

        /// <summary>
        /// پایان ساخت فرم فرزند: بازه تاریخ پیش فرض و پر کردن فیلترها (پیش از Load فرزند)
        /// </summary>
        protected void Init(ReportForm owner)
        {
            // The handlers are attached only here, after construction. Setting the default
            // interval below is then the first change that fills the two dates.
            toolStrip3.Visible = DisplayDate;
            faDateFrom.ValueChanged += Dates_ValueChanged;
            faDateTo.ValueChanged += Dates_ValueChanged;
            cmbInterval.SelectedIndexChanged += cmbInterval_SelectedIndexChanged;
            // A subclass that already picked an interval keeps it. Otherwise the default is index
            // 3 when the date bar is shown, or index 7 when it is hidden.
            if (cmbInterval.SelectedIndex < 0)
                cmbInterval.SelectedIndex = DisplayDate ? 3 : 7;
            FillFilters();
            // Each time the form is activated the filter lists are filled again, as well as once
            // above.
            if (ActivateEnable)
                Activated += (s, e) => FillFilters();
        }

        private void cmbInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Custom (index 0) leaves the dates untouched. The flag also ignores index changes
            // made by Dates_ValueChanged.
            if (settingDates || cmbInterval.SelectedIndex == 0)
                return;
            // The current dates go in by ref, so SetDates can keep either one that it does not
            // replace.
            DateTime? from = faDateFrom.Value, to = faDateTo.Value;
            Utils.SetDates(cmbInterval.SelectedIndex, ref from, ref to);
            // Without the flag, each date assignment would make Dates_ValueChanged switch the
            // combo back to custom.
            settingDates = true;
            faDateFrom.Value = from;
            faDateTo.Value = to;
            settingDates = false;
        }

        private void Dates_ValueChanged(object sender, EventArgs e)
        {
            if (settingDates)
                return;
            settingDates = true;
            // Editing a date by hand turns the range into a custom one.
            cmbInterval.SelectedIndex = 0;
            settingDates = false;
        }

        /// <summary>
        /// ستون‌های گزارش (ردیف و یک ستون برای هر SortItem) و دو مرتب‌سازی پیش فرض
        /// </summary>
        protected void FillCheckedList(string title, SortItem[] items, int sort1, bool asc1, int sort2, bool asc2)
        {
            groupItems.Text = title;
            chkListItems.Items.Clear();
            // The row-number column always comes first and starts checked, so a SortItem at index
            // i is item i+1 of the checklist. The sort combos hold only the SortItems.
            chkListItems.Items.Add("ردیف", true);
            foreach (SortItem item in items)
                chkListItems.Items.Add(item.FaName, item.Checked);
            cmbSort1.Items.Clear();
            cmbSort1.Items.AddRange(items);
            // sort1 and sort2 are indexes into items, not into the checklist.
            cmbSort1.SelectedIndex = sort1;
            chkAsc1.Checked = asc1;
            cmbSort2.Items.Clear();
            cmbSort2.Items.AddRange(items);
            cmbSort2.SelectedIndex = sort2;
            chkAsc2.Checked = asc2;
        }

        /// <summary>
        /// آغاز گزارش: عنوان ستون‌های تیک خورده، تعداد آنها و پاک کردن ردیف‌های قبلی
        /// </summary>
        protected bool BeginReport()
        {
            // The titles keep checklist order, so row arrays in DataExcel must follow the same
            // column order.
            HeadersExcel = chkListItems.CheckedItems.Cast<object>().Select(item => item.ToString()).ToList();
            Count = HeadersExcel.Count;
            // The earlier rows are cleared even when the report then stops because no column is
            // checked.
            DataExcel.Clear();
            if (Count > 0)
                return true;
            MessageBoxFa.Show("هیچ ستونی برای گزارش انتخاب نشده است.", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            return false;
        }

        /// <summary>
        /// بازه تاریخ گزارش برای عنوان آن: «، از تاریخ: ...، تا تاریخ: ...»
        /// </summary>
        protected string DateRangeText(string fromTitle = "، از تاریخ: ")
        {
            // Each part is added only when its date is set. With neither date set the result is
            // empty, and with only a from date there is no "to" part.
            string res = "";
            if (faDateFrom.Value.HasValue)
                res += fromTitle + Formatting.PersianDateHelper.ToDisplayNumber(Formatting.PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value));
            if (faDateTo.Value.HasValue)
                res += "، تا تاریخ: " + Formatting.PersianDateHelper.ToDisplayNumber(Formatting.PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value));
            return res;
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Exporting needs a report built first.
            if (DataExcel.Count == 0)
            {
                MessageBoxFa.Show("ابتدا گزارش را ایجاد کنید.", "خروجی اکسل", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // The suggested file name is the form's title.
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = Text })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Utils.ExportExcel(dialog.FileName, HeadersExcel, DataExcel);
        }

        /// <summary>
        /// Hooks the subclass overrides; the base versions do nothing.
        /// </summary>
        protected virtual void FillFilters() { }
        protected virtual void btnReport_Click(object sender, EventArgs e) { }
        protected virtual void btnSMS_Click(object sender, EventArgs e) { }
    }
}
