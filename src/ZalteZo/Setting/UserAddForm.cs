/*
 * Adds, edits or copies a user. The int constructor defers loading that user to Load. The User
 * constructor fills the boxes from the user being copied but keeps ID 0, so saving inserts a new
 * row. Save runs the validator, which refuses empty required boxes, a taken user name and a
 * password repeat that differs. It then hashes the password only when the text was changed, and
 * calls User.Insert when the ID is 0 and User.Update otherwise. The access list read by Bind is
 * saved unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Data;
using ValdaLor.Forms;

namespace ZalteZo.Setting
{
    /// <summary>
    /// تعریف، ویرایش و کپی کاربر؛ لیست دسترسی های کاربر (یا کاربر کپی شده) نگه داشته می شود
    /// </summary>
    public class UserAddForm : LocalForm
    {
        /// <summary>
        /// 0 means a new user, either blank or copied; any other value is the ID of the user being
        /// edited.
        /// </summary>
        private int _id;
        private List<string> _accessList = new List<string>();
        /// <summary>
        /// The stored password value last loaded by Bind; saving compares the box with it to tell
        /// an untouched password from a new one.
        /// </summary>
        private string _password = "";

        public UserAddForm(int id)
        {
            InitializeComponent();
            _id = id;
        }

        public UserAddForm(User copy)
        {
            InitializeComponent();
            _id = 0;
            Bind(copy);
        }

        private void Bind(User info)
        {
            txtUserName.Text = info.UserName;
            txtFirstName.Text = info.FirstName;
            txtLastName.Text = info.LastName;
            // چکیده کلمه عبور (نه خود آن) در کادرها می ماند؛ دست نخورده همان نگه داشته می شود
            txtPassword.Text = txtPassword2.Text = _password = info.Password;
            // A new list, so the saved user does not share the source user's list object; a null
            // list becomes an empty one.
            _accessList = new List<string>(info.AccessList ?? new List<string>());
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Only the edit constructor leaves work here; the copy constructor has already bound
            // and set the ID to 0, so nothing runs for it.
            if (_id != 0)
                Bind(User.Get(_id));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!valSave.Validate()) return;
            // If the box still holds the loaded value it is stored as is, so an edit that leaves
            // the password alone does not hash a hash; any other text is hashed.
            User info = new User(_id, txtUserName.Text)
            {
                FirstName = txtFirstName.Text,
                LastName = txtLastName.Text,
                Password = txtPassword.Text == _password ? _password : User.HashPassword(txtPassword.Text),
                AccessList = _accessList
            };
            if (_id == 0)
                User.Insert(info);
            else
                User.Update(info);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void valSave_ValidatePro(object sender, ValidateProEventArgs e)
        {
            // The checks run in order and only the first failure is reported, so a blank user name
            // is reported as empty and never looked up for duplicates.
            e.PerformDefault = false;
            if (((TextBox)e.Control).Text.Trim() == "")
                e.ErrorString = Resources.EmptyError;
            else if (e.Control == txtUserName && User.CheckDuplicate(_id, txtUserName.Text))
                e.ErrorString = Resources.DuplicateError;
            else if (e.Control == txtPassword2 && txtPassword2.Text != txtPassword.Text)
                e.ErrorString = "تکرار کلمه عبور با کلمه عبور یکسان نیست";
            else
                return;
            e.ValidateOK = false;
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private GroupBox grpUser;
        private ValidatorExtender valSave;
        private Button btnSave, btnCancel;
        private TextBox txtUserName, txtFirstName, txtLastName, txtPassword, txtPassword2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private TextBox Field(string label, string name, int row, bool required, char passwordChar = '\0')
        {
            // Rows are 27 pixels apart from y 25, so row 3 lands at 25 + 81 = 106; each label sits
            // 3 pixels lower, and TabIndex follows the row so tabbing runs top to bottom.
            int y = 25 + row * 27;
            var box = new TextBox { Location = new Point(8, y), Size = new Size(200, 21), MaxLength = 50, Name = name, TabIndex = row, PasswordChar = passwordChar };
            grpUser.Controls.Add(box);
            grpUser.Controls.Add(new Label { AutoSize = true, Location = new Point(215, y + 3), Text = label });
            // Only the user name and the two password boxes are marked required; the first and
            // last names may be left blank.
            if (required)
                valSave.SetRequired(box, true);
            return box;
        }

        private void InitializeComponent()
        {
            components = new Container();
            valSave = new ValidatorExtender(components);
            grpUser = new GroupBox { Location = new Point(12, 12), Size = new Size(320, 164), Text = "اطلاعات کاربر" };
            txtUserName = Field("نام کاربری", "txtUserName", 0, true);
            txtFirstName = Field("نام", "txtFirstName", 1, false);
            txtLastName = Field("نام خانوادگی", "txtLastName", 2, false);
            txtPassword = Field("کلمه عبور", "txtPassword", 3, true, '*');
            txtPassword2 = Field("تکرار کلمه عبور", "txtPassword2", 4, true, '*');
            txtUserName.RightToLeft = txtPassword.RightToLeft = txtPassword2.RightToLeft = RightToLeft.No;
            valSave.ValidatePro += valSave_ValidatePro;
            btnSave = new Button { Location = new Point(176, 186), Size = new Size(75, 23), TabIndex = 5, Text = "ثبت" };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(257, 186), Size = new Size(75, 23), TabIndex = 6, Text = "انصراف" };
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(344, 221);
            Controls.AddRange(new Control[] { grpUser, btnSave, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "UserAddForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "کاربر";
            Load += Form_Load;
        }
        #endregion
    }
}
