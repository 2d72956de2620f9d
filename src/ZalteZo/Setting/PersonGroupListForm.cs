using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ZalteZo.Properties;
using Formatting;
using Tools;

namespace ZalteZo.Setting
{
    /// <summary>
    /// فهرست گروه های اشخاص: افزودن، ویرایش، مشابه و حذف (گروه پیش فرض و گروه دارای شخص حذف نمی شوند)
    /// </summary>
    public class PersonGroupListForm : ListForm
    {
        private List<PersonGroup> groups;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd, btnEdit, btnDelete, btnCopy;
        private OLVColumn olvColumn1, olvColumn2, olvColumn3;

        public PersonGroupListForm()
        {
            InitializeComponent();
            new TypedObjectListView<PersonGroup>(listView1).GenerateAspectGetters();
            Init(this);
        }

        protected override void FillMethod()
        {
            groups = PersonGroup.GetList();
            listView1.SetObjects(groups);
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(groups.Count.ToString());
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            btnEdit.Enabled = btnDelete.Enabled = btnCopy.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            if (new PersonGroupAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (!btnEdit.Enabled) return;
            if (new PersonGroupAddForm(((PersonGroup)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (!btnCopy.Enabled) return;
            if (new PersonGroupAddForm((PersonGroup)listView1.SelectedObjects[0]).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        private string DeleteMessage(int id)
        {
            PersonGroupDeleteState state = PersonGroup.CanDelete(id);
            if ((state & PersonGroupDeleteState.Default) > 0) return "گروه پیش فرض قابل حذف نیست";
            if ((state & PersonGroupDeleteState.HavePerson) > 0) return "این گروه دارای شخص است و قابل حذف نیست";
            return "";
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled) return;
            if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, DeleteMessage, PersonGroup.Delete))
                FillMethod();
        }

        private static ToolStripButton Button(string text, string tip, Image image, EventHandler click, bool enabled)
        {
            return new ToolStripButton(text, image, click) { ToolTipText = tip, Enabled = enabled, ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = Color.Magenta, TextImageRelation = TextImageRelation.ImageAboveText };
        }

        private void InitializeComponent()
        {
            btnAdd = Button("جدید", "تعریف گروه جدید (Insert)", Resources.FolderAdd_48, btnAdd_Click, true);
            btnEdit = Button("ویرایش", "ویرایش گروه انتخاب شده (Enter)", Resources.FolderEdit_48, btnEdit_Click, false);
            btnDelete = Button("حذف", "حذف گروه انتخاب شده (Delete)", Resources.FolderDelete_48, btnDelete_Click, false);
            btnCopy = Button("مشابه", "تعریف گروهی مشابه گروه انتخاب شده", Resources.FolderCopy_48, btnCopy_Click, false);
            toolStrip1 = new ToolStrip { Name = "toolStrip1", Font = new Font("Tahoma", 9F), ImageScalingSize = new Size(24, 24) };
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, btnEdit, btnDelete, btnCopy });
            panel1.Controls.Add(toolStrip1);
            olvColumn1 = new OLVColumn { AspectName = "ID", Text = "کد", Width = 80 };
            olvColumn2 = new OLVColumn { AspectName = "Name", Text = "نام گروه", Width = 250 };
            olvColumn3 = new OLVColumn { AspectName = "RegTime", Text = "تاریخ ثبت", Width = 100 };
            listView1.AllColumns.AddRange(new[] { olvColumn1, olvColumn2, olvColumn3 });
            listView1.Columns.AddRange(new ColumnHeader[] { olvColumn1, olvColumn2, olvColumn3 });
            ClientSize = new Size(600, 400);
            Name = "PgNavGroup";
            Text = "گروه های اشخاص";
            KeyDown += (s, e) => CheckKeyDown(e);
        }
    }
}
