/*
 * Lists every service type with its code, name, price and registration date, and runs add, edit,
 * copy, delete and status actions. Deletion asks ServiceType.CanDelete for each item and turns its
 * flags into a message, so fixed types and types already used by a service are refused. Each
 * change reloads the list through FillMethod. Rows are coloured by status, with alternating shades
 * for active types.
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
    /// فهرست انواع خدمات: افزودن، ویرایش، مشابه، حذف (ثبت نام، شهریه و نوع دارای خدمت حذف نمی شوند) و تغییر وضعیت
    /// </summary>
    public class ServiceTypeListForm : ListForm
    {
        private List<ServiceType> serviceTypes;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd, btnEdit, btnDelete, btnCopy, btnStatus;
        private OLVColumn olvColumn1, olvColumn2, olvColumn3, olvColumn4;

        public ServiceTypeListForm()
        {
            InitializeComponent();
            new TypedObjectListView<ServiceType>(listView1).GenerateAspectGetters();
            Init(this);
        }

        protected override void FillMethod()
        {
            // The cast selects the nullable-bool overload of GetList and passes null to it.
            serviceTypes = ServiceType.GetList((bool?)null);
            listView1.SetObjects(serviceTypes);
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(serviceTypes.Count.ToString());
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            btnEdit.Enabled = btnDelete.Enabled = btnCopy.Enabled = btnStatus.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            if (new ServiceTypeAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (!btnEdit.Enabled) return;
            if (new ServiceTypeAddForm(((ServiceType)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (!btnCopy.Enabled) return;
            if (new ServiceTypeAddForm((ServiceType)listView1.SelectedObjects[0]).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        private string DeleteMessage(int id)
        {
            ServiceTypeDeleteState state = ServiceType.CanDelete(id);
            // Forbidden is tested before HasService, so a state carrying both reports the
            // fixed-type message. An empty string lets the item be deleted.
            if ((state & ServiceTypeDeleteState.Forbidden) > 0) return "این نوع خدمت از انواع ثابت برنامه است و قابل حذف نیست";
            if ((state & ServiceTypeDeleteState.HasService) > 0) return "با این نوع خدمت، خدمت ثبت شده است و قابل حذف نیست";
            return "";
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled) return;
            if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, DeleteMessage, ServiceType.Delete))
                FillMethod();
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            if (!btnStatus.Enabled) return;
            // Unlike delete, only the first selected type is toggled.
            ServiceType.ChangeStatus(((ServiceType)listView1.SelectedObjects[0]).ID);
            FillMethod();
        }

        private void listView1_FormatRow(object sender, FormatRowEventArgs e)
        {
            // FormatRow can arrive without a model, and such a row is left as it is instead of
            // casting null.
            if (e.Model == null) return;
            // Active rows alternate, with an even RowIndex taking the list's BackColor and an odd
            // one AlternateRowBackColor. Inactive rows take DisabledRowBackColor.
            e.Item.BackColor = ((ServiceType)e.Model).Status ? e.RowIndex % 2 == 0 ? listView1.BackColor : listView1.AlternateRowBackColor
                : listView1.DisabledRowBackColor;
        }

        private static ToolStripButton Button(string text, string tip, Image image, EventHandler click, bool enabled)
        {
            // Images are shown above the text at their own size, with magenta treated as
            // transparent.
            return new ToolStripButton(text, image, click) { ToolTipText = tip, Enabled = enabled, ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = Color.Magenta, TextImageRelation = TextImageRelation.ImageAboveText };
        }

        /// <summary>
        /// The KeyDown handler runs the base CheckKeyDown first, then sends F to btnStatus_Click,
        /// whose Enabled guard ignores it while the button is off.
        /// </summary>
        private void InitializeComponent()
        {
            btnAdd = Button("جدید", "تعریف نوع خدمت جدید (Insert)", Resources.ServicesAdd_48, btnAdd_Click, true);
            btnEdit = Button("ویرایش", "ویرایش نوع خدمت انتخاب شده (Enter)", Resources.ServicesEdit_48, btnEdit_Click, false);
            btnDelete = Button("حذف", "حذف نوع خدمت انتخاب شده (Delete)", Resources.ServicesDelete_48, btnDelete_Click, false);
            btnCopy = Button("مشابه", "تعریف نوع خدمتی مشابه نوع انتخاب شده", Resources.ServiceCopy_48, btnCopy_Click, false);
            btnStatus = Button("تغییر وضعیت", "فعال یا غیرفعال کردن نوع خدمت انتخاب شده (F)", Resources.FolderCancel_48, btnStatus_Click, false);
            toolStrip1 = new ToolStrip { Name = "toolStrip1", Font = new Font("Tahoma", 9F), ImageScalingSize = new Size(24, 24) };
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, btnEdit, btnDelete, btnCopy, btnStatus });
            panel1.Controls.Add(toolStrip1);
            olvColumn1 = new OLVColumn { AspectName = "ID", Text = "کد", Width = 80 };
            olvColumn2 = new OLVColumn { AspectName = "Name", Text = "نوع خدمت", Width = 250 };
            olvColumn3 = new OLVColumn { AspectName = "Price", Text = "مبلغ", Width = 120 };
            olvColumn4 = new OLVColumn { AspectName = "RegTime", Text = "تاریخ ثبت", Width = 100 };
            listView1.AllColumns.AddRange(new[] { olvColumn1, olvColumn2, olvColumn3, olvColumn4 });
            listView1.Columns.AddRange(new ColumnHeader[] { olvColumn1, olvColumn2, olvColumn3, olvColumn4 });
            listView1.FormatRow += listView1_FormatRow;
            ClientSize = new Size(600, 400);
            Name = "PgNavTransactionType";
            Text = "انواع خدمات";
            KeyDown += (s, e) => { CheckKeyDown(e); if (e.KeyCode == Keys.F) btnStatus_Click(s, e); };
        }
    }
}
