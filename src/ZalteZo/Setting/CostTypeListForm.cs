/*
 * Lists cost types in an object list view, showing active ones in alternating colours and inactive
 * ones in the disabled colour. Toolbar buttons open the add form for a new, edited or copied type,
 * delete after a per-item check, and toggle status. Each action that succeeds reloads the whole
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ZalteZo.Framework;
using ZalteZo.Properties;
using Formatting;
using Tools;

namespace ZalteZo.Setting
{
    /// <summary>
    /// فهرست انواع هزینه: افزودن، ویرایش، مشابه، حذف (نوع پیش فرض و نوع دارای هزینه حذف نمی شوند) و تغییر وضعیت
    /// </summary>
    public class CostTypeListForm : ListForm
    {
        private List<CostType> costTypes;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd, btnEdit, btnDelete, btnCopy, btnStatus;
        private OLVColumn olvColumn1, olvColumn2, olvColumn3;

        public CostTypeListForm()
        {
            InitializeComponent();
            // Builds typed aspect getters for the columns' AspectName values on CostType.
            new TypedObjectListView<CostType>(listView1).GenerateAspectGetters();
            Init(this);
        }

        protected override void FillMethod()
        {
            // A null status asks for types of any status, so inactive types are listed too.
            costTypes = CostType.GetList((bool?)null);
            listView1.SetObjects(costTypes);
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(costTypes.Count.ToString());
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            // New stays enabled; every other button depends on having a selection.
            btnEdit.Enabled = btnDelete.Enabled = btnCopy.Enabled = btnStatus.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            if (new CostTypeAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Checking Enabled stops the handler when it is called with nothing selected.
            if (!btnEdit.Enabled) return;
            if (new CostTypeAddForm(((CostType)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (!btnCopy.Enabled) return;
            if (new CostTypeAddForm((CostType)listView1.SelectedObjects[0]).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        private string DeleteMessage(int id)
        {
            // The flags can combine. The default check comes first, so a default type that also
            // has costs reports only the default message. An empty string means nothing blocks
            // deletion.
            CostTypeDeleteState state = CostType.CanDelete(id);
            if ((state & CostTypeDeleteState.IsDefault) > 0) return "نوع هزینه پیش فرض قابل حذف نیست";
            if ((state & CostTypeDeleteState.HasCost) > 0) return "با این نوع هزینه ثبت شده است و قابل حذف نیست";
            return "";
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled) return;
            if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, DeleteMessage, CostType.Delete))
                FillMethod();
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            if (!btnStatus.Enabled) return;
            // Only the first selected type is toggled, even when several are selected.
            CostType.ChangeStatus(((CostType)listView1.SelectedObjects[0]).ID);
            FillMethod();
        }

        private void listView1_FormatRow(object sender, FormatRowEventArgs e)
        {
            if (e.Model == null) return;
            // Active rows alternate by row parity: row 0 gets BackColor and row 1 gets
            // AlternateRowBackColor.
            e.Item.BackColor = ((CostType)e.Model).Status ? e.RowIndex % 2 == 0 ? listView1.BackColor : listView1.AlternateRowBackColor
                : listView1.DisabledRowBackColor;
        }

        private static ToolStripButton Button(string text, string tip, Image image, EventHandler click, bool enabled)
        {
            // Images are shown at their own size above the text, with magenta drawn as
            // transparent.
            return new ToolStripButton(text, image, click) { ToolTipText = tip, Enabled = enabled, ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = Color.Magenta, TextImageRelation = TextImageRelation.ImageAboveText };
        }

        private void InitializeComponent()
        {
            btnAdd = Button("جدید", "تعریف نوع هزینه جدید (Insert)", Resources.CostAdd_48, btnAdd_Click, true);
            btnEdit = Button("ویرایش", "ویرایش نوع هزینه انتخاب شده (Enter)", Resources.CostEdit_48, btnEdit_Click, false);
            btnDelete = Button("حذف", "حذف نوع هزینه انتخاب شده (Delete)", Resources.CostDelete_48, btnDelete_Click, false);
            btnCopy = Button("مشابه", "تعریف نوع هزینه ای مشابه نوع انتخاب شده", Resources.CostCopy_48, btnCopy_Click, false);
            btnStatus = Button("تغییر وضعیت", "فعال یا غیرفعال کردن نوع هزینه انتخاب شده (F)", Resources.FolderCancel_48, btnStatus_Click, false);
            toolStrip1 = new ToolStrip { Name = "toolStrip1", Font = new Font("Tahoma", 9F), ImageScalingSize = new Size(24, 24) };
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, btnEdit, btnDelete, btnCopy, btnStatus });
            panel1.Controls.Add(toolStrip1);
            olvColumn1 = new OLVColumn { AspectName = "ID", Text = "کد", Width = 80 };
            olvColumn2 = new OLVColumn { AspectName = "Name", Text = "نوع هزینه", Width = 250 };
            olvColumn3 = new OLVColumn { AspectName = "RegTime", Text = "تاریخ ثبت", Width = 100 };
            listView1.AllColumns.AddRange(new[] { olvColumn1, olvColumn2, olvColumn3 });
            listView1.Columns.AddRange(new ColumnHeader[] { olvColumn1, olvColumn2, olvColumn3 });
            listView1.FormatRow += listView1_FormatRow;
            ClientSize = new Size(600, 400);
            Name = "PgNavCostType";
            Text = "انواع هزینه";
            KeyDown += (s, e) => { CheckKeyDown(e); if (e.KeyCode == Keys.F) btnStatus_Click(s, e); };
        }
    }
}
