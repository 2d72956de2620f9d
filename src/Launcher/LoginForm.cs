/*
 * Shows a fixed login dialog that lists every user from User.GetList and preselects a default one.
 * On OK it checks the typed password against the chosen user's stored value with
 * User.CheckPassword. A match sets User.CurrentUser and closes with DialogResult.OK. A miss keeps
 * the dialog open with the password selected for retyping.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Branding;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace Launcher
{
    /// <summary>
    /// ورود کاربر: انتخاب کاربر (کاربر پیش فرض از پیش انتخاب شده) و کلمه عبور او
    /// </summary>
    public class LoginForm : LocalForm
    {
        private GroupBox grpLogin;
        private ComboBox cmbUser;
        private TextBox txtPass;
        private Button btnOK, btnCancel;

        public LoginForm()
        {
            InitializeComponent();
            // If several users have Default == 1, the last one listed stays selected, because each
            // match overwrites SelectedItem.
            foreach (User user in User.GetList())
            {
                cmbUser.Items.Add(user);
                if (user.Default == 1)
                    cmbUser.SelectedItem = user;
            }
            // With no default user the first one listed is chosen; with no users the box stays
            // empty and OK reports an error.
            if (cmbUser.SelectedIndex < 0 && cmbUser.Items.Count > 0)
                cmbUser.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            User user = cmbUser.SelectedItem as User;
            if (user == null || !User.CheckPassword(txtPass.Text, user.Password))
            {
                MessageBoxFa.Show("نام کاربر یا کلمه عبور درست نیست", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                txtPass.Focus();
                txtPass.SelectAll();
                return;
            }
            User.CurrentUser = user;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            grpLogin = new GroupBox { Location = new Point(12, 12), Size = new Size(290, 90), Text = LauncherSettings.SubtitleText };
            cmbUser = new ComboBox { Name = "cmbUser", Location = new Point(8, 24), Size = new Size(180, 21), DropDownStyle = ComboBoxStyle.DropDownList, TabIndex = 0 };
            txtPass = new TextBox { Name = "txtPass", Location = new Point(8, 54), Size = new Size(180, 21), MaxLength = 50, PasswordChar = '*', RightToLeft = RightToLeft.No, TabIndex = 1 };
            grpLogin.Controls.AddRange(new Control[] {
                cmbUser, new Label { AutoSize = true, Location = new Point(195, 27), Text = "کاربر" },
                txtPass, new Label { AutoSize = true, Location = new Point(195, 57), Text = "کلمه عبور" } });
            btnOK = new Button { Location = new Point(146, 112), Size = new Size(75, 23), TabIndex = 2, Text = "ورود" };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(227, 112), Size = new Size(75, 23), TabIndex = 3, Text = "انصراف" };
            SuspendLayout();
            // 
            // LoginForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(314, 147);
            Controls.AddRange(new Control[] { grpLogin, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "LoginForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ورود به " + LauncherSettings.WindowTitle;
            ResumeLayout(false);
            ActiveControl = txtPass;
        }
    }
}
