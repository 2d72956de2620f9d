/*
 * Base for list windows: it lays out an object list, a date-range tool strip and a status strip.
 * After a subclass calls Init, selection, double click, date and interval changes and subclass
 * filter combos are routed into the virtual hooks. FillMethod is the refresh hook called on Load,
 * on F5, from the optional Activated handler and on date, interval and filter changes. A
 * settingDates flag keeps the interval combo and the date boxes from triggering each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;

namespace ValdaLor.Forms
{
    /// <summary>
    /// پایه فرم‌های لیست: لیست اشیاء، نوار بازه تاریخ، تعداد و جمع در نوار وضعیت؛
    /// دکمه‌های فرزند روش‌های مجازی btn..._Click را صدا می‌زنند
    /// </summary>
    public class ListForm : LocalForm
    {
        protected ObjectListView listView1;
        protected Panel panel1;
        protected Panel panel2;
        protected ToolStrip toolStrip3;
        protected ToolStripLabel lblDateFrom;
        protected EasyDateTime faDateFrom;
        protected EasyDateTime faDateTo;
        protected ToolStripComboBox cmbInterval;
        protected ToolStripStatusLabel statusCount;
        protected ToolStripStatusLabel statusSum;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Set while one of the interval or date handlers writes the other's control, so that write
        /// does not bounce back into the other handler.
        /// </summary>
        private bool settingDates;

        /// <summary>
        /// با فعال شدن فرم، لیست دوباره خوانده شود
        /// </summary>
        public bool ActivateEnable { get; set; }

        /// <summary>
        /// نوار بازه تاریخ نمایش داده شود
        /// </summary>
        public bool DisplayDate { get; set; }

        public ListForm()
        {
            listView1 = new ObjectListView { Dock = DockStyle.Fill, Name = "listView1" };
            panel1 = new Panel { Dock = DockStyle.Top, AutoSize = true, Name = "panel1" };
            panel2 = new Panel { Dock = DockStyle.Right, Width = 5, Name = "panel2" };
            faDateFrom = new EasyDateTime();
            faDateTo = new EasyDateTime();
            lblDateFrom = new ToolStripLabel("از تاریخ");
            cmbInterval = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            // Item positions are the interval codes passed to Utils.SetDates: 0 is custom, 3 is
            // this month and 7 is all.
            cmbInterval.Items.AddRange(new object[] { "دلخواه", "امروز", "این هفته", "این ماه", "امسال", "از تاریخ", "تا تاریخ", "همه" });
            toolStrip3 = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Name = "toolStrip3" };
            ToolStripControlHost hostFrom = new ToolStripControlHost(faDateFrom), hostTo = new ToolStripControlHost(faDateTo);
            toolStrip3.Items.AddRange(new ToolStripItem[] { lblDateFrom, hostFrom, new ToolStripLabel("تا تاریخ"), hostTo, new ToolStripLabel("بازه"), cmbInterval });
            // Mono narrows the hosted date boxes when the strip is laid out
            Shown += (s, e) => hostFrom.Width = hostTo.Width = 90;
            statusCount = new ToolStripStatusLabel();
            statusSum = new ToolStripStatusLabel();
            statusStrip1 = new StatusStrip();
            statusStrip1.Items.AddRange(new ToolStripItem[] { new ToolStripStatusLabel("تعداد:"), statusCount, statusSum });
            panel1.Controls.Add(toolStrip3);
            Controls.Add(listView1);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(statusStrip1);
            // KeyPreview makes the form receive key events before the focused control.
            KeyPreview = true;
        }

        /// <summary>
        /// پایان ساخت فرم فرزند: رویدادها، بازه تاریخ پیش فرض و پر کردن لیست
        /// </summary>
        protected void Init(Form owner)
        {
            // Init must run after the subclass has set DisplayDate and ActivateEnable and added
            // its own tool strips to panel1, because all three are read here.
            toolStrip3.Visible = DisplayDate;
            listView1.SelectedIndexChanged += (s, e) => ControlsEnable(listView1.SelectedItems.Count > 0);
            listView1.DoubleClick += (s, e) => btnEdit_Click(s, e);
            faDateFrom.ValueChanged += Dates_ValueChanged;
            faDateTo.ValueChanged += Dates_ValueChanged;
            cmbInterval.SelectedIndexChanged += cmbInterval_SelectedIndexChanged;
            // کامبوهای صافی نوارهای فرزند: با تغییر گزینه لیست دوباره خوانده می‌شود
            foreach (Control strip in panel1.Controls)
                if (strip is ToolStrip && strip != toolStrip3)
                    foreach (ToolStripItem item in ((ToolStrip)strip).Items)
                    {
                        // Only tool strips already in panel1 are scanned. Both standard and
                        // multi-column tool strip combos have their inner ComboBox hooked, and
                        // refills wait until the window handle exists.
                        ComboBox combo = item is ToolStripComboBox ? ((ToolStripComboBox)item).ComboBox : item is EasyMultiColumnToolStripComboBox ? ((EasyMultiColumnToolStripComboBox)item).ComboBox : null;
                        if (combo != null)
                            combo.SelectedIndexChanged += (s, e) => { if (IsHandleCreated) FillMethod(); };
                    }
            // The default interval is this month when the date strip is shown and all otherwise.
            // Setting it runs the interval handler, which fills the date boxes and skips
            // FillMethod if no handle exists yet.
            if (cmbInterval.SelectedIndex < 0)
                cmbInterval.SelectedIndex = DisplayDate ? 3 : 7;
            // On Load, filters are filled before the first list fill, and the selection-dependent
            // controls start disabled.
            Load += (s, e) => { FillFilters(); FillMethod(); ControlsEnable(false); };
            if (ActivateEnable)
                Activated += (s, e) => { if (Visible) FillMethod(); };
        }

        private void cmbInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Custom (index 0) keeps whatever dates are already typed.
            if (settingDates || cmbInterval.SelectedIndex == 0)
                return;
            DateTime? from = faDateFrom.Value, to = faDateTo.Value;
            // SetDates receives the interval index and the current dates by reference, and the
            // results are written back while settingDates is set.
            Utils.SetDates(cmbInterval.SelectedIndex, ref from, ref to);
            settingDates = true;
            faDateFrom.Value = from;
            faDateTo.Value = to;
            settingDates = false;
            if (IsHandleCreated)
                FillMethod();
        }

        private void Dates_ValueChanged(object sender, EventArgs e)
        {
            if (settingDates)
                return;
            settingDates = true;
            // Editing a date by hand switches the interval to custom; each text change in a date
            // box, including partial typing, refills the list.
            cmbInterval.SelectedIndex = 0;
            settingDates = false;
            if (IsHandleCreated)
                FillMethod();
        }

        /// <summary>
        /// کلیدهای میانبر: Insert افزودن، Enter ویرایش، Delete حذف، F5 بازخوانی
        /// </summary>
        protected void CheckKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert: btnAdd_Click(this, e); break;
                case Keys.Enter: btnEdit_Click(this, e); break;
                case Keys.Delete: btnDelete_Click(this, e); break;
                case Keys.F5: FillMethod(); break;
                // Other keys return without setting Handled, so normal key handling continues.
                default: return;
            }
            e.Handled = true;
        }

        protected void DeselectAll()
        {
            listView1.DeselectAll();
            ControlsEnable(false);
        }

        /// <summary>
        /// These are empty defaults for subclasses to override; ControlsEnable receives whether any
        /// list item is selected.
        /// </summary>
        protected virtual void FillFilters() { }
        protected virtual void FillMethod() { }
        protected virtual void ControlsEnable(bool en) { }
        protected virtual void btnAdd_Click(object sender, EventArgs e) { }
        protected virtual void btnEdit_Click(object sender, EventArgs e) { }
        protected virtual void btnCopy_Click(object sender, EventArgs e) { }
        protected virtual void btnDelete_Click(object sender, EventArgs e) { }
        protected virtual void btnPrint_Click(object sender, EventArgs e) { }
        protected virtual void btnPrintRoll_Click(object sender, EventArgs e) { }
        protected virtual void btnExcel_Click(object sender, EventArgs e) { }
        protected virtual void btnSMS_Click(object sender, EventArgs e) { }
        protected virtual void btnGroupAdd_Click(object sender, EventArgs e) { }
    }
}
