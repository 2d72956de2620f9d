/*
 * Lists card readers with their device, connection type, bank and default flag, and runs add,
 * edit, copy, delete, status and default actions on the selection. FillFilters loads the banks
 * that the bank column looks up. FillMethod reloads the readers after every change and clears the
 * cached current reader. The device, connection type and bank columns have no aspect name and get
 * their values from getters set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;

namespace ZalteZo.Setting
{
    /// <summary>
    /// لیست دستگاه های کارتخوان (پوز): افزودن، ویرایش، کپی، حذف، فعال/غیرفعال و دستگاه پیش فرض
    /// </summary>
    public class PosListForm : ListForm
    {
        private List<Pos> posList;
        private List<Bank> banks;

        public PosListForm()
        {
            InitializeComponent();
            var tlist = new TypedObjectListView<Pos>(listView1);
            // Looks up the device by DeviceID, and an ID not in PosDeviceList yields null.
            tlist.GetColumn(colDevice.Index).AspectGetter = p => Pos.PosDeviceList.FirstOrDefault(d => d.ID == p.DeviceID);
            // ConType is 1-based, so 1 shows ConTypes[0]. A value of 0 or past the array length
            // shows an empty string instead of throwing.
            tlist.GetColumn(colConType.Index).AspectGetter = p => p.ConType > 0 && p.ConType <= PosAddForm.ConTypes.Length ? PosAddForm.ConTypes[p.ConType - 1] : "";
            // banks is null until FillFilters has run, and the null-conditional then yields null
            // instead of throwing.
            tlist.GetColumn(colBank.Index).AspectGetter = p => banks?.FirstOrDefault(b => b.ID == p.BankID);
            tlist.GetColumn(colDefault.Index).AspectGetter = p => p.Default == 1;
            Init(this);
        }

        protected override void FillFilters()
        {
            banks = Bank.GetList(new ValdaLor.Code.SearchFilter { Sort1 = "ID", SortAsc1 = true });
        }

        protected override void FillMethod()
        {
            Pos.CurrentPos = null; // دستگاه پیش فرض پرداخت ها دوباره خوانده شود
            posList = Pos.GetList(null, false);
            listView1.SetObjects(posList);
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(posList.Count.ToString());
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            btnEdit.Enabled = btnDelete.Enabled = btnCopy.Enabled = btnStatus.Enabled = btnDefault.Enabled = en;
        }

        private Pos Selected
        {
            // Returns the first selected reader. It throws on an empty selection, so callers check
            // their button's Enabled state first.
            get { return (Pos)listView1.SelectedObjects[0]; }
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // A new reader is opened with ID 0 here, not -1 as for banks.
            if (new PosAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (!btnEdit.Enabled) return;
            if (new PosAddForm(Selected.ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (!btnCopy.Enabled) return;
            if (new PosAddForm(Selected).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        // Pos از IEntity نیست: تایید و حذف همین جا
        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled) return;
            // One confirmation covers the whole selection, and each selected reader is then
            // deleted without a per-item usage check.
            if (MessageBoxFa.Show("آیا از حذف کارتخوان های انتخاب شده مطمئن هستید؟", "حذف", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes)
                return;
            foreach (Pos p in listView1.SelectedObjects)
                Pos.Delete(p.ID);
            FillMethod();
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            if (!btnStatus.Enabled) return;
            // Each reader's new status is the negation of the Status in the loaded list. It is
            // written per reader before a single reload.
            foreach (Pos p in listView1.SelectedObjects)
                Pos.SetStatus(p.ID, !p.Status);
            FillMethod();
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (!btnDefault.Enabled) return;
            // Only the first selected reader becomes the default.
            Pos.SetDefault(Selected.ID);
            FillMethod();
        }

        private void listView1_FormatRow(object sender, FormatRowEventArgs e)
        {
            // Inactive readers are drawn with the list's disabled row colour.
            if (!((Pos)e.Model).Status)
                e.Item.BackColor = listView1.DisabledRowBackColor;
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd, btnEdit, btnDelete, btnCopy, btnStatus, btnDefault;
        /// <summary>
        /// The columns with an empty aspect name (device, connection type, bank, default) are
        /// filled only by the getters set in the constructor.
        /// </summary>
        private OLVColumn colName, colDevice, colConType, colIP, colCom, colTerminal, colPSP, colBank, colDefault;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons start disabled unless asked otherwise, so only Add is usable before a selection.
        /// </summary>
        private static ToolStripButton NewButton(string text, EventHandler click, bool enabled = false)
        {
            var b = new ToolStripButton(text) { Enabled = enabled, Padding = new Padding(4) };
            b.Click += click;
            return b;
        }

        private static OLVColumn NewColumn(string aspect, string text, int width)
        {
            return new OLVColumn { AspectName = aspect, Text = text, Width = width };
        }

        private void InitializeComponent()
        {
            components = new Container();
            btnAdd = NewButton("جدید", btnAdd_Click, true);
            btnEdit = NewButton("ویرایش", btnEdit_Click);
            btnDelete = NewButton("حذف", btnDelete_Click);
            btnCopy = NewButton("کپی", btnCopy_Click);
            btnStatus = NewButton("فعال / غیرفعال", btnStatus_Click);
            btnDefault = NewButton("پیش فرض", btnDefault_Click);
            toolStrip1 = new ToolStrip { Font = new Font("Tahoma", 9F), GripStyle = ToolStripGripStyle.Hidden, Name = "toolStrip1" };
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, btnEdit, btnDelete, btnCopy, new ToolStripSeparator(), btnStatus, btnDefault });
            panel1.Controls.Add(toolStrip1);
            colName = NewColumn("Name", "نام", 140);
            colDevice = NewColumn("", "دستگاه", 90);
            colConType = NewColumn("", "نوع اتصال", 120);
            colIP = NewColumn("IP", "IP", 130);
            colCom = NewColumn("Com", "پورت COM", 80);
            colTerminal = NewColumn("Terminal", "شماره پایانه", 110);
            colPSP = NewColumn("PSPID", "PSP", 50);
            colBank = NewColumn("", "بانک", 120);
            colDefault = NewColumn("", "پیش فرض", 60);
            OLVColumn[] columns = { colName, colDevice, colConType, colIP, colCom, colTerminal, colPSP, colBank, colDefault };
            listView1.AllColumns.AddRange(columns);
            listView1.Columns.AddRange(columns);
            listView1.FormatRow += listView1_FormatRow;
            ActivateEnable = true;
            ClientSize = new Size(1000, 420);
            Name = "PgSettingPos";
            Text = "کارتخوان ها";
            KeyDown += (s, e) => CheckKeyDown(e);
        }
        #endregion
    }
}
