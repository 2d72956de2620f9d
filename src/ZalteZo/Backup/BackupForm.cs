/*
 * Lets the user pick a folder and back the database up there. The text box starts at the manual
 * backup folder, or at the auto backup folder when the manual one is empty. A successful backup
 * stores the chosen folder as the new manual folder and reloads Utils.DisplayData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AccountingData;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ZalteZo.Backup
{
    /// <summary>
    /// تهیه نسخه پشتیبان از بانک اطلاعاتی در پوشه پشتیبان دستی تنظیمات یا پوشه‌ای که کاربر انتخاب می‌کند
    /// </summary>
    public class BackupForm : LocalForm
    {
        public BackupForm()
        {
            InitializeComponent();
            txtPath.Text = Utils.DisplayData.ManualBackupPath != "" ? Utils.DisplayData.ManualBackupPath : Utils.DisplayData.BackupPath;
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = txtPath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                txtPath.Text = folderBrowserDialog1.SelectedPath;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            string file;
            try
            {
                // The backup step is this single call. Its returned path is shown in the success
                // message, and any exception is reported and returns before the folder setting
                // changes.
                file = DataAccess.BuildBackupPathForDir(txtPath.Text, DataAccess.BackupKind.Default);
            }
            catch (Exception ex)
            {
                MessageBoxFa.Show("تهیه نسخه پشتیبان با خطا مواجه شد\r\n" + ex.Message, "پشتیبان‌گیری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // پوشه این پشتیبان، پوشه پشتیبان دستی تنظیمات (سطر ۱۷ جدول Display) می‌شود
            DataAccess.UpdateRecord(new List<DBQueryField> { new DBQueryField("ID", 17, DBDataType.Integer), new DBQueryField("ShowValues", txtPath.Text, DBDataType.String) }, "Display");
            // Reloading means the next opening of this form starts at the folder just used.
            Utils.ReadDisplayInfo();
            MessageBoxFa.Show("نسخه پشتیبان با موفقیت تهیه شد\r\n" + file, "پشتیبان‌گیری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Windows Form Designer generated code
        private GroupBox gbConfiguration;
        private TextBox txtPath;
        private Button btBrowse, btOk, btCancel;
        private FolderBrowserDialog folderBrowserDialog1;

        private void InitializeComponent()
        {
            folderBrowserDialog1 = new FolderBrowserDialog();
            gbConfiguration = new GroupBox { Location = new Point(12, 12), Size = new Size(360, 100), Text = "پوشه نسخه پشتیبان" };
            gbConfiguration.Controls.Add(new Label { AutoSize = true, Location = new Point(128, 30), Text = "محل ذخیره‌سازی فایل پشتیبان داده‌ها" });
            txtPath = new TextBox { Location = new Point(123, 58), Size = new Size(215, 21), Name = "txtPath", RightToLeft = RightToLeft.No, TabIndex = 0 };
            btBrowse = new Button { Location = new Point(17, 56), Size = new Size(100, 23), TabIndex = 1, Text = "مـــرور..." };
            btBrowse.Click += btBrowse_Click;
            gbConfiguration.Controls.AddRange(new Control[] { txtPath, btBrowse });
            btOk = new Button { Location = new Point(166, 120), Size = new Size(100, 23), TabIndex = 2, Text = "تهیه پشتیبان" };
            btOk.Click += btOk_Click;
            btCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(272, 120), Size = new Size(100, 23), TabIndex = 3, Text = "انصــراف" };
            AcceptButton = btOk;
            CancelButton = btCancel;
            ClientSize = new Size(384, 155);
            Controls.AddRange(new Control[] { gbConfiguration, btOk, btCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "BackupForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "تهیه نسخه پشتیبان";
        }
        #endregion
    }
}
