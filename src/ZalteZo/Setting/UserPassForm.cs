/*
 * Changes one user's password. The constructor loads the user by ID and shows the name. Save runs
 * the validator and then hashes the new text with User.HashPassword and calls User.Update. The
 * validator refuses any empty box, a current password that User.CheckPassword does not match
 * against the stored value, and a repeat that differs from the new password.
 */
using System;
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
    /// تغییر کلمه عبور یک کاربر: کلمه عبور فعلی و دو بار کلمه عبور جدید
    /// </summary>
    public class UserPassForm : LocalForm
    {
        private User _user;

        public UserPassForm(int userID)
        {
            InitializeComponent();
            // This one loaded object serves both the current-password check and the update.
            _user = User.Get(userID);
            lblUser.Text = _user.UserName;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!valSave.Validate()) return;
            // Only the password changes; the other fields go back to the store as they were loaded
            // in the constructor.
            _user.Password = User.HashPassword(txtNew.Text);
            User.Update(_user);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void valSave_ValidatePro(object sender, ValidateProEventArgs e)
        {
            // The checks run in order and stop at the first error, so an empty current password is
            // reported as empty rather than as wrong.
            e.PerformDefault = false;
            if (((TextBox)e.Control).Text.Trim() == "")
                e.ErrorString = Resources.EmptyError;
            else if (e.Control == txtOld && !User.CheckPassword(txtOld.Text, _user.Password))
                e.ErrorString = "کلمه عبور فعلی درست نیست";
            else if (e.Control == txtNew2 && txtNew2.Text != txtNew.Text)
                e.ErrorString = "تکرار کلمه عبور با کلمه عبور جدید یکسان نیست";
            else
                return;
            e.ValidateOK = false;
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private GroupBox grpPass;
        private ValidatorExtender valSave;
        private Button btnSave, btnCancel;
        private Label lblUser;
        private TextBox txtOld, txtNew, txtNew2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private TextBox Field(string label, string name, int row)
        {
            // Rows start at y 52, below the user-name line at 28, and are 27 pixels apart: row 2
            // lands at 52 + 54 = 106.
            int y = 52 + row * 27;
            var box = new TextBox { Location = new Point(8, y), Size = new Size(180, 21), MaxLength = 50, Name = name, TabIndex = row, PasswordChar = '*', RightToLeft = RightToLeft.No };
            grpPass.Controls.Add(box);
            grpPass.Controls.Add(new Label { AutoSize = true, Location = new Point(195, y + 3), Text = label });
            valSave.SetRequired(box, true);
            return box;
        }

        private void InitializeComponent()
        {
            components = new Container();
            valSave = new ValidatorExtender(components);
            grpPass = new GroupBox { Location = new Point(12, 12), Size = new Size(310, 140), Text = "تغییر کلمه عبور" };
            lblUser = new Label { AutoSize = true, Location = new Point(8, 28), Font = new Font("Tahoma", 8.25F, FontStyle.Bold) };
            grpPass.Controls.Add(lblUser);
            grpPass.Controls.Add(new Label { AutoSize = true, Location = new Point(195, 28), Text = "کاربر" });
            txtOld = Field("کلمه عبور فعلی", "txtOld", 0);
            txtNew = Field("کلمه عبور جدید", "txtNew", 1);
            txtNew2 = Field("تکرار کلمه عبور جدید", "txtNew2", 2);
            valSave.ValidatePro += valSave_ValidatePro;
            btnSave = new Button { Location = new Point(166, 162), Size = new Size(75, 23), TabIndex = 3, Text = "ثبت" };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(247, 162), Size = new Size(75, 23), TabIndex = 4, Text = "انصراف" };
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(334, 197);
            Controls.AddRange(new Control[] { grpPass, btnSave, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "UserPassForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "تغییر کلمه عبور";
        }
        #endregion
    }
}
