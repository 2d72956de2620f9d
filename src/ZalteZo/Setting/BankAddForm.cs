/*
 * A dialog that creates, edits or copies a bank record. The ID constructor only stores the ID, and
 * the Load handler fills the fields from the database when that ID is zero or more. The copy
 * constructor fills the fields at once and marks the record as new with -1. On save, the name is
 * checked for emptiness and duplicates, a negative ID inserts and any other ID updates, and the
 * dialog closes with OK so the caller reloads its list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Data;
using ValdaLor.Forms;

namespace ZalteZo.Setting
{
    /// <summary>
    /// تعریف، ویرایش و کپی بانک؛ شناسه 0 صندوق است، پس بانک جدید با شناسه 1- باز می شود
    /// </summary>
    public class BankAddForm : LocalForm
    {
        /// <summary>
        /// Holds -1 for a new or copied bank, otherwise the ID being edited; 0 is a valid ID here.
        /// </summary>
        private int _id;

        public BankAddForm(int id)
        {
            InitializeComponent();
            _id = id;
        }

        public BankAddForm(Bank copy)
        {
            InitializeComponent();
            _id = -1;
            Bind(copy);
        }

        private void Bind(Bank info)
        {
            txtName.Text = info.Name;
            txtFirstAmount.Text = info.FirstAmount.ToString();
            txtNo.Text = info.No;
            txtCart.Text = info.Cart;
            txtShaba.Text = info.Shaba;
            txtDesc.Text = info.Desc;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Skipped for -1, which keeps the values that the copy constructor bound.
            if (_id >= 0)
                Bind(Bank.Get(_id));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!valSave.Validate()) return;
            // Math.Max turns -1 into 0 for the new object; the choice to insert is still made from
            // _id below.
            Bank info = new Bank(Math.Max(_id, 0), txtName.Text)
            {
                FirstAmount = txtFirstAmount.GetValue(),
                No = txtNo.Text,
                Cart = txtCart.Text,
                Shaba = txtShaba.Text,
                Desc = txtDesc.Text
            };
            if (_id < 0)
                Bank.Insert(info);
            else
                Bank.Update(info);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void valSave_ValidatePro(object sender, ValidateProEventArgs e)
        {
            if (e.Control != txtName) return;
            // Only the name gets custom checks, and other controls keep the default validation.
            e.PerformDefault = false;
            // An empty or blank name is rejected first. The duplicate check then receives _id and
            // the name with "(نقدی)" removed.
            if (txtName.Text.Trim() == "")
                e.ErrorString = Resources.EmptyError;
            else if (Bank.CheckDuplicate(_id, txtName.Text.Replace("(نقدی)", "")))
                e.ErrorString = Resources.DuplicateError;
            else
                return;
            // Reached only after one of the two errors was set, because the valid path returns
            // earlier.
            e.ValidateOK = false;
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private GroupBox grpBank;
        private ValidatorExtender valSave;
        private Button btnSave, btnCancel;
        private TextBox txtName, txtNo, txtCart, txtShaba, txtDesc;
        private NumericTextBox txtFirstAmount;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private T Field<T>(T box, string label, string name, int row) where T : TextBox
        {
            // Rows are 27 pixels apart starting at y = 25, so row 2 sits at y = 79 with its label
            // at y = 82 to the right of the box. The row number also sets the tab order.
            int y = 25 + row * 27;
            box.Location = new Point(8, y);
            box.Size = new Size(230, 21);
            box.MaxLength = 255;
            box.Name = name;
            box.TabIndex = row;
            grpBank.Controls.Add(box);
            grpBank.Controls.Add(new Label { AutoSize = true, Location = new Point(245, y + 3), Text = label });
            return box;
        }

        private void InitializeComponent()
        {
            components = new Container();
            valSave = new ValidatorExtender(components);
            grpBank = new GroupBox { Location = new Point(12, 12), Size = new Size(350, 190), Text = "اطلاعات بانک" };
            txtName = Field(new TextBox(), "نام بانک", "txtName", 0);
            txtFirstAmount = Field(new NumericTextBox { AcceptNegative = true }, "موجودی اولیه", "txtFirstAmount", 1);
            txtFirstAmount.Width = 170;
            grpBank.Controls.Add(new CurrencyLabel { AutoSize = true, Location = new Point(182, 55) });
            txtNo = Field(new TextBox(), "شماره حساب", "txtNo", 2);
            txtCart = Field(new TextBox(), "شماره کارت", "txtCart", 3);
            txtShaba = Field(new TextBox(), "شماره شبا", "txtShaba", 4);
            txtDesc = Field(new TextBox(), "شرح", "txtDesc", 5);
            txtNo.RightToLeft = txtCart.RightToLeft = txtShaba.RightToLeft = RightToLeft.No;
            valSave.SetRequired(txtName, true);
            valSave.ValidatePro += valSave_ValidatePro;
            btnSave = new Button { Location = new Point(206, 212), Size = new Size(75, 23), TabIndex = 6, Text = "ثبت" };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(287, 212), Size = new Size(75, 23), TabIndex = 7, Text = "انصراف" };
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(374, 247);
            Controls.AddRange(new Control[] { grpBank, btnSave, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "BankAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "بانک";
            Load += Form_Load;
        }
        #endregion
    }
}
