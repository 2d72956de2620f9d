/*
 * Lists phone book entries filtered by group by overriding the ListForm hooks FillFilters,
 * FillMethod and ControlsEnable. New, edit and copy open TellAddForm, and delete goes through a
 * confirmation helper. Each of these refills both the group filter and the list only when
 * something changed, while the Excel import always refills. Both refills go through Reload, which
 * rebuilds the combo first so the list query uses a current group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Tools;
using ZalteZo.Properties;

namespace ZalteZo.Tools
{
    /// <summary>
    /// دفترچه تلفن: شماره ها به تفکیک گروه، با ورود از اکسل
    /// </summary>
    public class TellListForm : ListForm
    {
        private List<Tell> tells = new List<Tell>();

        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripBtnNew;
        private ToolStripButton toolStripBtnEdit;
        private ToolStripButton toolStripBtnDelete;
        private ToolStripButton toolStripBtnCopy;
        private ToolStripButton toolStripBtnExcel;
        private ToolStripComboBox cmbGroup;

        public TellListForm()
        {
            InitializeComponent();
            // Generates typed getters from the columns added in InitializeComponent, whose
            // AspectName values are Tell property names.
            new TypedObjectListView<Tell>(listView1).GenerateAspectGetters();
            Init(this);
        }

        protected override void FillFilters()
        {
            // Keeps the previous choice across a refill. Before the first fill nothing is
            // selected, so "all" is used.
            object old = cmbGroup.SelectedItem ?? "همه";
            cmbGroup.Items.Clear();
            cmbGroup.Items.Add("همه");
            // Empty group names are dropped, since index 0 "all" already stands for no filter.
            cmbGroup.Items.AddRange(Tell.GetGroups().Where(g => g != "").ToArray());
            // If the old group no longer exists, for example after its last entry is deleted,
            // IndexOf gives -1 and Math.Max falls back to index 0.
            cmbGroup.SelectedIndex = Math.Max(0, cmbGroup.Items.IndexOf(old));
        }

        protected override void FillMethod()
        {
            // Index 0 passes an empty group as the no-filter value; any other index filters by the
            // combo text.
            tells = Tell.GetList(cmbGroup.SelectedIndex > 0 ? cmbGroup.Text : "");
            listView1.SetObjects(tells);
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(tells.Count.ToString());
            DeselectAll();
        }

        /// <summary>
        /// Filters are rebuilt before the list, so a group that an edit added or removed is already
        /// in the combo when FillMethod reads its selection.
        /// </summary>
        private void Reload(bool changed)
        {
            if (!changed) return;
            FillFilters();
            FillMethod();
        }

        protected override void ControlsEnable(bool en)
        {
            toolStripBtnEdit.Enabled = toolStripBtnDelete.Enabled = toolStripBtnCopy.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // The Enabled check stops the action whenever the button is disabled, and a dialog
            // closed without OK skips the reload.
            Reload(toolStripBtnNew.Enabled && new TellAddForm(0).ShowDialog() == DialogResult.OK);
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Only the first selected entry is edited, and it is passed by ID, so the dialog
            // reloads it from the store.
            Reload(toolStripBtnEdit.Enabled && new TellAddForm(((Tell)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK);
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            // Passes the object itself, so the dialog starts from its values but inserts a new
            // entry.
            Reload(toolStripBtnCopy.Enabled && new TellAddForm((Tell)listView1.SelectedObjects[0]).ShowDialog() == DialogResult.OK);
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            // Each selected entry is checked with Tell.CanDelete. A state other than OK yields a
            // message for that entry, and an empty string lets Tell.Delete run for it.
            Reload(toolStripBtnDelete.Enabled && AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects,
                id => Tell.CanDelete(id) == DeleteStates.OK ? "" : "این شماره قابل حذف نیست.", Tell.Delete));
        }

        private void toolStripBtnExcel_Click(object sender, EventArgs e)
        {
            Tell.ImportExcel();
            // Refills without checking the outcome of the import.
            Reload(true);
        }

        private void TellListForm_KeyDown(object sender, KeyEventArgs e)
        {
            CheckKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private ToolStripButton Button(string text, System.Drawing.Image image, string tip, EventHandler click)
        {
            // Buttons start disabled. New and Excel are enabled right after creation, and
            // ControlsEnable switches the other three.
            return new ToolStripButton(text, image, click) { ImageScaling = ToolStripItemImageScaling.None, TextImageRelation = TextImageRelation.ImageAboveText, ToolTipText = tip, Enabled = false };
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            OLVColumn[] columns = {
                new OLVColumn { AspectName = "Name", Text = "عنوان", Width = 180 },
                new OLVColumn { AspectName = "Group", Text = "گروه", Width = 100 },
                new OLVColumn { AspectName = "Phone", Text = "تلفن", Width = 100 },
                new OLVColumn { AspectName = "Mobile", Text = "همراه", Width = 100 },
                new OLVColumn { AspectName = "Fax", Text = "فکس", Width = 100 },
                new OLVColumn { AspectName = "Desc", Text = "توضیحات", Width = 220 } };
            toolStripBtnNew = Button("جدید", Resources.FolderAdd_48, "ثبت یک شماره جدید (Insert)", btnAdd_Click);
            toolStripBtnNew.Enabled = true;
            toolStripBtnEdit = Button("ویرایش", Resources.FolderEdit_48, "ویرایش شماره انتخاب شده", btnEdit_Click);
            toolStripBtnDelete = Button("حذف", Resources.FolderDelete_48, "حذف شماره انتخاب شده", btnDelete_Click);
            toolStripBtnCopy = Button("مشابه", Resources.FolderCopy_48, "افزودن یک شماره مشابه", btnCopy_Click);
            toolStripBtnExcel = Button("ورود از اکسل", Resources.PersonExcel_48, "ورود شماره ها از فایل اکسل", toolStripBtnExcel_Click);
            toolStripBtnExcel.Enabled = true;
            toolStrip1 = new ToolStrip { ImageScalingSize = new System.Drawing.Size(24, 24) };
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripBtnNew, toolStripBtnEdit, toolStripBtnDelete, toolStripBtnCopy, new ToolStripSeparator(), toolStripBtnExcel });
            cmbGroup = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Size = new System.Drawing.Size(160, 25) };
            toolStrip2 = new ToolStrip();
            toolStrip2.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("گروه:"), cmbGroup });
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listView1).BeginInit();
            SuspendLayout();
            panel1.Controls.Add(toolStrip2);
            panel1.Controls.Add(toolStrip1);
            listView1.AllColumns.AddRange(columns);
            listView1.Columns.AddRange(columns);
            ClientSize = new System.Drawing.Size(858, 379);
            Name = "TellListForm";
            Text = "دفترچه تلفن";
            KeyDown += TellListForm_KeyDown;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
