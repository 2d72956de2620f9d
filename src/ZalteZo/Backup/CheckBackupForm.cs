/*
 * Login reminder that offers to back up now or later; Later only cancels the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace ZalteZo.Backup
{
    /// <summary>
    /// یادآوری هنگام ورود: بیش از یک هفته از آخرین نسخه پشتیبان گذشته است (DataAccess.GetBackupStatus)
    /// </summary>
    public class CheckBackupForm : LocalForm
    {
        public CheckBackupForm()
        {
            InitializeComponent();
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            // Hiding first keeps the reminder from sitting behind the backup dialog; afterwards it
            // closes, whatever that dialog returned.
            Hide();
            new BackupForm().ShowDialog();
            Close();
        }

        #region Windows Form Designer generated code
        private Label lblMessage;
        private Button btnBackup, btnLater;

        private void InitializeComponent()
        {
            lblMessage = new Label
            {
                Location = new Point(12, 12), Size = new Size(360, 60), Name = "lblMessage", Font = new Font("Tahoma", 9F, FontStyle.Bold), ForeColor = Color.DarkRed,
                Text = "بیش از یک هفته از تهیه آخرین نسخه پشتیبان گذشته است. برای از دست نرفتن اطلاعات، اکنون از بانک اطلاعاتی نسخه پشتیبان تهیه کنید."
            };
            btnBackup = new Button { Location = new Point(166, 80), Size = new Size(100, 23), TabIndex = 0, Text = "تهیه پشتیبان" };
            btnBackup.Click += btnBackup_Click;
            btnLater = new Button { DialogResult = DialogResult.Cancel, Location = new Point(272, 80), Size = new Size(100, 23), TabIndex = 1, Text = "بعداً" };
            AcceptButton = btnBackup;
            CancelButton = btnLater;
            ClientSize = new Size(384, 115);
            Controls.AddRange(new Control[] { lblMessage, btnBackup, btnLater });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "CheckBackupForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "یادآوری پشتیبان‌گیری";
        }
        #endregion
    }
}
