/*
 * Lists holidays in the selected date range, with disabled ones shaded light gray. New, edit and
 * copy open the holiday dialog and reload when it returns OK. Delete confirms and removes the
 * selected holidays, and status toggles each selected holiday. Every action reloads the list from
 * the database and clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Tools;
using ZalteZo.Properties;

namespace ZalteZo.Setting
{
    /// <summary>
    /// روزهای تعطیل در بازه تاریخ؛ تعطیلی غیر فعال خاکستری است و در نوار وضعیت برنامه نمی آید
    /// </summary>
    public class HolidayListForm : ListForm
    {
        /// <summary>
        /// The list starts empty, so it is never null before the first load.
        /// </summary>
        private List<Holiday> holidays = new List<Holiday>();

        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripBtnNew;
        private ToolStripButton toolStripBtnEdit;
        private ToolStripButton toolStripBtnDelete;
        private ToolStripButton toolStripBtnCopy;
        private ToolStripButton toolStripBtnStatus;
        private OLVColumn columnDate;
        private OLVColumn columnTitle;
        private OLVColumn columnEnabled;

        public HolidayListForm()
        {
            InitializeComponent();
            new TypedObjectListView<Holiday>(listView1).GenerateAspectGetters();
            // This preselects the fifth interval entry before Init, so it is in place when Init
            // runs.
            cmbInterval.SelectedIndex = 4;
            Init(this);
        }

        protected override void FillMethod()
        {
            // The range comes from the base form's date pickers, so a new range shows only after
            // this runs again.
            holidays = Holiday.GetList(faDateFrom.Value, faDateTo.Value);
            listView1.SetObjects(holidays);
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(holidays.Count.ToString());
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            toolStripBtnEdit.Enabled = toolStripBtnDelete.Enabled = toolStripBtnCopy.Enabled = toolStripBtnStatus.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            if (toolStripBtnNew.Enabled && new HolidayAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Checking Enabled first means a call with no selection never reaches
            // SelectedObjects[0].
            if (toolStripBtnEdit.Enabled && new HolidayAddForm(((Holiday)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (toolStripBtnCopy.Enabled && new HolidayAddForm((Holiday)listView1.SelectedObjects[0]).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            // The message function always returns an empty string, so no holiday is blocked from
            // deletion by a check here.
            if (toolStripBtnDelete.Enabled && AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, id => "", Holiday.Delete))
                FillMethod();
        }

        private void toolStripBtnStatus_Click(object sender, EventArgs e)
        {
            if (!toolStripBtnStatus.Enabled) return;
            // Unlike cost types, every selected holiday is toggled, one call each, followed by a
            // single reload.
            foreach (Holiday item in listView1.SelectedObjects)
                Holiday.ChangeStatus(item.ID);
            FillMethod();
        }

        private void HolidayListForm_KeyDown(object sender, KeyEventArgs e)
        {
            CheckKeyDown(e);
            // F toggles status, in addition to the keys CheckKeyDown handles.
            if (e.KeyCode == Keys.F)
                toolStripBtnStatus_Click(this, e);
        }

        private void listView1_FormatRow(object sender, FormatRowEventArgs e)
        {
            // Gray is fixed here rather than taken from the list's disabled row colour.
            if (e.Model != null)
                e.Item.BackColor = ((Holiday)e.Model).Enabled ? listView1.BackColor : System.Drawing.Color.LightGray;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private ToolStripButton Button(string text, System.Drawing.Image image, string tip, EventHandler click)
        {
            // All buttons start disabled. New is enabled right after it is made, and the rest
            // follow the selection through ControlsEnable.
            var b = new ToolStripButton(text, image, click) { ImageScaling = ToolStripItemImageScaling.None, TextImageRelation = TextImageRelation.ImageAboveText, ToolTipText = tip, Enabled = false };
            return b;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            columnDate = new OLVColumn { AspectName = "HolidayDate", Text = "تاریخ", Width = 100 };
            columnTitle = new OLVColumn { AspectName = "Title", Text = "عنوان", Width = 360 };
            columnEnabled = new OLVColumn { AspectName = "Enabled", Text = "فعال", Width = 60 };
            toolStripBtnNew = Button("جدید", Resources.FolderAdd_48, "ثبت یک روز تعطیل (Insert)", btnAdd_Click);
            toolStripBtnNew.Enabled = true;
            toolStripBtnEdit = Button("ویرایش", Resources.FolderEdit_48, "ویرایش تعطیلی انتخاب شده", btnEdit_Click);
            toolStripBtnDelete = Button("حذف", Resources.FolderDelete_48, "حذف تعطیلی انتخاب شده", btnDelete_Click);
            toolStripBtnCopy = Button("مشابه", Resources.FolderCopy_48, "افزودن یک تعطیلی مشابه", btnCopy_Click);
            toolStripBtnStatus = Button("تغییر وضعیت", Resources.FolderCancel_48, "فعال یا غیر فعال کردن تعطیلی انتخاب شده (F)", toolStripBtnStatus_Click);
            toolStrip1 = new ToolStrip { ImageScalingSize = new System.Drawing.Size(24, 24) };
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripBtnNew, toolStripBtnEdit, toolStripBtnDelete, toolStripBtnCopy, toolStripBtnStatus });
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listView1).BeginInit();
            SuspendLayout();
            panel1.Controls.Add(toolStrip1);
            listView1.AllColumns.AddRange(new[] { columnDate, columnTitle, columnEnabled });
            listView1.Columns.AddRange(new ColumnHeader[] { columnDate, columnTitle, columnEnabled });
            listView1.FormatRow += listView1_FormatRow;
            ClientSize = new System.Drawing.Size(620, 379);
            DisplayDate = true;
            Name = "HolidayListForm";
            Text = "روزهای تعطیل";
            KeyDown += HolidayListForm_KeyDown;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
