/*
 * Lists the users' notes in an ObjectListView inside a ListForm. FillMethod loads Comment.GetList,
 * shows the count and clears the selection. The add and edit handlers open CommentAddForm and
 * reload only when it returns OK. Delete goes through AppHelpers.ConfirmAndProcessEntities with
 * Comment.Delete and reloads when that returns true. Only the New button starts enabled, and
 * ControlsEnable switches Edit and Delete together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Tools;
using ZalteZo.Properties;

namespace ZalteZo.About
{
    /// <summary>
    /// ملاحظات: یادداشت های کاربران، تازه ترین در بالا
    /// </summary>
    public class CommentListForm : ListForm
    {
        private List<Comment> comments = new List<Comment>();

        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripBtnNew;
        private ToolStripButton toolStripBtnEdit;
        private ToolStripButton toolStripBtnDelete;

        public CommentListForm()
        {
            InitializeComponent();
            // Builds typed getters for the columns' AspectName values, which must match Comment
            // property names, before the base Init(this) runs.
            new TypedObjectListView<Comment>(listView1).GenerateAspectGetters();
            Init(this);
        }

        protected override void FillMethod()
        {
            comments = Comment.GetList();
            listView1.SetObjects(comments);
            // Shows the count as a separated display number through PersianDateHelper.
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(comments.Count.ToString());
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            toolStripBtnEdit.Enabled = toolStripBtnDelete.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // Each handler checks that its button is enabled, so a call from elsewhere, such as
            // the key handling, does nothing while the button is disabled.
            if (toolStripBtnNew.Enabled && new CommentAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Edits the first selected note and relies on the button being enabled only while a
            // row is selected.
            if (toolStripBtnEdit.Enabled && new CommentAddForm(((Comment)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            // The label function returns "" for every note. The list reloads only when the helper
            // reports true.
            if (toolStripBtnDelete.Enabled && AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, id => "", Comment.Delete))
                FillMethod();
        }

        private void CommentListForm_KeyDown(object sender, KeyEventArgs e)
        {
            CheckKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every toolbar button is created disabled, with its image above the text and no image
        /// scaling.
        /// </summary>
        private ToolStripButton Button(string text, System.Drawing.Image image, string tip, EventHandler click)
        {
            return new ToolStripButton(text, image, click) { ImageScaling = ToolStripItemImageScaling.None, TextImageRelation = TextImageRelation.ImageAboveText, ToolTipText = tip, Enabled = false };
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            OLVColumn[] columns = {
                new OLVColumn { AspectName = "RegTime", Text = "تاریخ", Width = 90 },
                new OLVColumn { AspectName = "UserInfo", Text = "کاربر", Width = 100 },
                new OLVColumn { AspectName = "Desc", Text = "یادداشت", Width = 500 } };
            toolStripBtnNew = Button("جدید", Resources.FolderAdd_48, "ثبت یک یادداشت جدید (Insert)", btnAdd_Click);
            toolStripBtnNew.Enabled = true;
            toolStripBtnEdit = Button("ویرایش", Resources.FolderEdit_48, "ویرایش یادداشت انتخاب شده", btnEdit_Click);
            toolStripBtnDelete = Button("حذف", Resources.FolderDelete_48, "حذف یادداشت انتخاب شده", btnDelete_Click);
            toolStrip1 = new ToolStrip { ImageScalingSize = new System.Drawing.Size(24, 24) };
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripBtnNew, toolStripBtnEdit, toolStripBtnDelete });
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listView1).BeginInit();
            SuspendLayout();
            panel1.Controls.Add(toolStrip1);
            listView1.AllColumns.AddRange(columns);
            listView1.Columns.AddRange(columns);
            ClientSize = new System.Drawing.Size(720, 379);
            Name = "CommentListForm";
            Text = "ملاحظات";
            KeyDown += CommentListForm_KeyDown;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
