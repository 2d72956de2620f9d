/*
 * Lists banks and the cash box in ID order with their balances and a total, and runs add, edit,
 * copy, delete, status and default actions on the selection. Each action that changes data reloads
 * the whole list through FillMethod, which also clears the selection. ControlsEnable switches all
 * selection-bound buttons on or off together. Delete goes through CheckDelete, which turns the
 * flags from Bank.CanDelete into a message naming every section that uses the bank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Tools;

namespace ZalteZo.Setting
{
    /// <summary>
    /// لیست بانک ها و صندوق: افزودن، ویرایش، کپی، حذف، فعال/غیرفعال و بانک پیش فرض
    /// </summary>
    public class BankListForm : ListForm
    {
        private List<Bank> banks;
        // نام بخش هر پرچم BankDeleteState از HasPay (2) به بعد
        private static readonly string[] UsedIn = { "پرداخت ها", "دریافت ها", "هزینه ها", "انتقال وجه", "درآمدها", "فاکتورها" };

        public BankListForm()
        {
            InitializeComponent();
            var tlist = new TypedObjectListView<Bank>(listView1);
            // Getters are generated from the columns' aspect names first. colDefault has no aspect
            // name, so its getter is set afterwards and shows Default == 1 as a boolean.
            tlist.GenerateAspectGetters();
            tlist.GetColumn(colDefault.Index).AspectGetter = b => b.Default == 1;
            Init(this);
        }

        protected override void FillMethod()
        {
            banks = Bank.GetList(new SearchFilter { Sort1 = "ID", SortAsc1 = true });
            listView1.SetObjects(banks);
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(banks.Count.ToString());
            // The status bar total is the sum of Amount over every bank returned by GetList.
            statusSum.Text = "  موجودی: " + Utils.ToNumberString(banks.Sum(x => x.Amount), true) + " " + CurrencyLabel.Currency;
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            btnEdit.Enabled = btnDelete.Enabled = btnCopy.Enabled = btnStatus.Enabled = btnDefault.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // -1 opens the dialog for a new bank, since 0 is the cash box's ID.
            if (new BankAddForm(-1).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Because of the Enabled guard, the handler does nothing while ControlsEnable has the
            // button off, whatever invokes it. The selection is read only after this check.
            if (!btnEdit.Enabled) return;
            if (new BankAddForm(((Bank)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (!btnCopy.Enabled) return;
            if (new BankAddForm((Bank)listView1.SelectedObjects[0]).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        /// <summary>
        /// پیغام مانع حذف؛ خالی یعنی قابل حذف
        /// </summary>
        private string CheckDelete(int id)
        {
            BankDeleteState state = Bank.CanDelete(id);
            if (state == BankDeleteState.OK)
                return "";
            // The cash-box message is chosen only after CanDelete has reported a blocking state.
            if (id == 0)
                return "صندوق قابل حذف نیست.";
            // Flag bit 2 << i maps to UsedIn[i]. For example, a state of 2 | 8 sets the bits for i
            // = 0 and i = 2, so the message lists the first and third names joined by a comma.
            return "این بانک در " + string.Join("، ", UsedIn.Where((t, i) => ((int)state & (2 << i)) != 0)) + " به کار رفته و قابل حذف نیست.";
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled) return;
            if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, CheckDelete, Bank.Delete))
                FillMethod();
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            if (!btnStatus.Enabled) return;
            // Each selected bank is toggled on its own, and the list is reloaded once at the end.
            foreach (Bank b in listView1.SelectedObjects)
                Bank.ChangeStatus(b.ID);
            FillMethod();
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (!btnDefault.Enabled) return;
            // Only the first selected bank becomes the default.
            Bank.SetDefault(((Bank)listView1.SelectedObjects[0]).ID);
            FillMethod();
        }

        private void listView1_FormatRow(object sender, FormatRowEventArgs e)
        {
            if (!((Bank)e.Model).Status)
                e.Item.BackColor = listView1.DisabledRowBackColor;
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd, btnEdit, btnDelete, btnCopy, btnStatus, btnDefault;
        private OLVColumn colName, colFirstAmount, colAmount, colNo, colCart, colShaba, colDesc, colDefault;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons start disabled unless asked otherwise. Only Add is created enabled, and the rest
        /// wait for ControlsEnable.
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
            colName = NewColumn("Name", "نام", 150);
            colFirstAmount = NewColumn("FirstAmount", "موجودی اولیه", 110);
            colAmount = NewColumn("Amount", "موجودی", 110);
            colNo = NewColumn("No", "شماره حساب", 120);
            colCart = NewColumn("Cart", "شماره کارت", 140);
            colShaba = NewColumn("Shaba", "شماره شبا", 170);
            colDesc = NewColumn("Desc", "شرح", 120);
            colDefault = NewColumn("", "پیش فرض", 60);
            OLVColumn[] columns = { colName, colFirstAmount, colAmount, colNo, colCart, colShaba, colDesc, colDefault };
            listView1.AllColumns.AddRange(columns);
            listView1.Columns.AddRange(columns);
            listView1.FormatRow += listView1_FormatRow;
            ActivateEnable = true;
            ClientSize = new Size(1000, 420);
            Name = "PgNavBank";
            Text = "بانک ها";
            KeyDown += (s, e) => CheckKeyDown(e);
        }
        #endregion
    }
}
