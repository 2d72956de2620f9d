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
    /// فهرست رشته های ورزشی: افزودن، ویرایش، حذف (رشته پیش فرض و رشته دارای کلاس حذف نمی شوند) و تغییر وضعیت
    /// </summary>
    public class LessonListForm : ListForm
    {
        private List<Sport> sports;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd, btnEdit, btnDelete, btnStatus;
        private OLVColumn olvColumn1, olvColumn2, olvColumn3;

        public LessonListForm()
        {
            InitializeComponent();
            new TypedObjectListView<Sport>(listView1).GenerateAspectGetters();
            Init(this);
        }

        protected override void FillMethod()
        {
            // Passing null loads inactive sports as well, so they appear in the disabled colour.
            sports = Sport.GetList((bool?)null);
            listView1.SetObjects(sports);
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(sports.Count.ToString());
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            // This list has no Copy button. Add stays enabled regardless of selection.
            btnEdit.Enabled = btnDelete.Enabled = btnStatus.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            if (new LessonAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // The handler can be reached without a click. The Enabled check keeps it from reading
            // SelectedObjects[0] with nothing selected.
            if (!btnEdit.Enabled) return;
            if (new LessonAddForm(((Sport)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        private string DeleteMessage(int id)
        {
            SportDeleteState state = Sport.CanDelete(id);
            // IsDefault is checked before HasClass, so a default sport with classes shows only the
            // default message. An empty string is returned when neither applies.
            if ((state & SportDeleteState.IsDefault) > 0) return "رشته ورزشی پیش فرض قابل حذف نیست";
            if ((state & SportDeleteState.HasClass) > 0) return "برای این رشته ورزشی کلاس تعریف شده است و قابل حذف نیست";
            return "";
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled) return;
            if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, DeleteMessage, Sport.Delete))
                FillMethod();
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            if (!btnStatus.Enabled) return;
            // Only the first selected sport is toggled, even when several are selected.
            Sport.ChangeStatus(((Sport)listView1.SelectedObjects[0]).ID);
            FillMethod();
        }

        private void listView1_FormatRow(object sender, FormatRowEventArgs e)
        {
            if (e.Model == null) return;
            // Inactive sports always use DisabledRowBackColor. Active rows alternate by row index.
            e.Item.BackColor = ((Sport)e.Model).Status ? e.RowIndex % 2 == 0 ? listView1.BackColor : listView1.AlternateRowBackColor
                : listView1.DisabledRowBackColor;
        }

        private static ToolStripButton Button(string text, string tip, Image image, EventHandler click, bool enabled)
        {
            return new ToolStripButton(text, image, click) { ToolTipText = tip, Enabled = enabled, ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = Color.Magenta, TextImageRelation = TextImageRelation.ImageAboveText };
        }

        private void InitializeComponent()
        {
            btnAdd = Button("جدید", "تعریف رشته ورزشی جدید (Insert)", Resources.SansAdd_48, btnAdd_Click, true);
            btnEdit = Button("ویرایش", "ویرایش رشته انتخاب شده (Enter)", Resources.SansEdit_48, btnEdit_Click, false);
            btnDelete = Button("حذف", "حذف رشته انتخاب شده (Delete)", Resources.SansDelete_48, btnDelete_Click, false);
            btnStatus = Button("تغییر وضعیت", "فعال یا غیرفعال کردن رشته انتخاب شده (F)", Resources.SansDisable_48, btnStatus_Click, false);
            toolStrip1 = new ToolStrip { Name = "toolStrip1", Font = new Font("Tahoma", 9F), ImageScalingSize = new Size(24, 24) };
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, btnEdit, btnDelete, btnStatus });
            panel1.Controls.Add(toolStrip1);
            olvColumn1 = new OLVColumn { AspectName = "ID", Text = "کد", Width = 80 };
            olvColumn2 = new OLVColumn { AspectName = "Name", Text = "رشته ورزشی", Width = 250 };
            olvColumn3 = new OLVColumn { AspectName = "RegTime", Text = "تاریخ ثبت", Width = 100 };
            listView1.AllColumns.AddRange(new[] { olvColumn1, olvColumn2, olvColumn3 });
            listView1.Columns.AddRange(new ColumnHeader[] { olvColumn1, olvColumn2, olvColumn3 });
            listView1.FormatRow += listView1_FormatRow;
            ClientSize = new Size(600, 400);
            Name = "PgNavLesson";
            Text = "رشته های ورزشی";
            KeyDown += (s, e) => { CheckKeyDown(e); if (e.KeyCode == Keys.F) btnStatus_Click(s, e); };
        }
    }
}
