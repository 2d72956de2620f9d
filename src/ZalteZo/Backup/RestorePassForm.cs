/*
 * Asks for a backup file's password before a restore. It accepts the typed text when
 * User.CheckPassword matches either of the two stored values given to the constructor. A match
 * closes with DialogResult.OK. Otherwise an error box is shown and the text is selected for
 * another try. Cancel closes with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ZalteZo.Backup
{
    /// <summary>
    /// پرسیدن گذرواژه فایل پشتیبان پیش از بازیابی: گذرواژه کاربر یا گذرواژه مدیر آن فایل
    /// </summary>
    public class RestorePassForm : LocalForm
    {
        private readonly string pass;
        private readonly string adminPass;

        public RestorePassForm(string pass, string adminPass)
        {
            InitializeComponent();
            this.pass = pass;
            this.adminPass = adminPass;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The || stops at the first match, so the second stored value is checked only when the
            // first one fails.
            if (User.CheckPassword(txtPass.Text, pass) || User.CheckPassword(txtPass.Text, adminPass))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBoxFa.Show("گذرواژه درست نیست", "بازیابی اطلاعات", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            txtPass.SelectAll();
            txtPass.Focus();
        }

        #region Windows Form Designer generated code
        private GroupBox grpPass;
        private TextBox txtPass;
        private Button btnOk, btnCancel;

        private void InitializeComponent()
        {
            grpPass = new GroupBox { Location = new Point(12, 12), Size = new Size(310, 90), Text = "گذرواژه فایل پشتیبان" };
            grpPass.Controls.Add(new Label { Location = new Point(8, 22), Size = new Size(294, 30), Text = "گذرواژه کاربر یا مدیر نسخه پشتیبان را وارد کنید" });
            txtPass = new TextBox { Location = new Point(8, 56), Size = new Size(294, 21), Name = "txtPass", PasswordChar = '*', RightToLeft = RightToLeft.No, TabIndex = 0 };
            grpPass.Controls.Add(txtPass);
            btnOk = new Button { Location = new Point(166, 112), Size = new Size(75, 23), TabIndex = 1, Text = "تائید" };
            btnOk.Click += btnOk_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(247, 112), Size = new Size(75, 23), TabIndex = 2, Text = "انصراف" };
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(334, 147);
            Controls.AddRange(new Control[] { grpPass, btnOk, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "RestorePassForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "بازیابی اطلاعات";
        }
        #endregion
    }
}
