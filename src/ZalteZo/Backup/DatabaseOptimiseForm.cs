/*
 * Compacts the database file through AcademyDataService.CompressDB and reports its size in
 * kilobytes before and after. DatabaseSize reads the length of Data.mdb in the ButtonText
 * subfolder of the executable folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AcademyDataAccess;
using Branding;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ZalteZo.Backup
{
    /// <summary>
    /// فشرده‌سازی و بازسازی فایل بانک اطلاعاتی (AcademyDataService.CompressDB)؛ اطلاعات دست نمی‌خورد
    /// </summary>
    public class DatabaseOptimiseForm : LocalForm
    {
        public DatabaseOptimiseForm()
        {
            InitializeComponent();
        }

        private static long DatabaseSize()
        {
            // Integer division truncates to whole kilobytes, so a 2,560,500-byte file reports
            // 2500.
            return new FileInfo(Path.Combine(LauncherSettings.ExecutableDirectory, LauncherSettings.ButtonText + @"\Data.mdb")).Length / 1024;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The size is measured before compaction so the message can compare the two sizes; the
            // wait cursor covers the blocking call.
            long before = DatabaseSize();
            Cursor = Cursors.WaitCursor;
            AcademyDataService.CompressDB();
            Cursor = Cursors.Default;
            MessageBoxFa.Show("بهینه‌سازی بانک اطلاعاتی انجام شد\r\nحجم پیش از آن: " + before + " کیلوبایت، اکنون: " + DatabaseSize() + " کیلوبایت",
                "بهینه‌سازی بانک اطلاعاتی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Windows Form Designer generated code
        private Label lblMessage;
        private Button btnStart, btnCancel;

        private void InitializeComponent()
        {
            lblMessage = new Label
            {
                Location = new Point(12, 12), Size = new Size(360, 60), Name = "lblMessage",
                Text = "فایل بانک اطلاعاتی فشرده و بازسازی می‌شود تا فضای خالی آن آزاد و کار با آن سریع‌تر شود. اطلاعات تغییری نمی‌کند."
            };
            btnStart = new Button { Location = new Point(166, 80), Size = new Size(100, 23), TabIndex = 0, Text = "بهینه‌سازی" };
            btnStart.Click += btnStart_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(272, 80), Size = new Size(100, 23), TabIndex = 1, Text = "انصراف" };
            AcceptButton = btnStart;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 115);
            Controls.AddRange(new Control[] { lblMessage, btnStart, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            Name = "DatabaseOptimiseForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "بهینه‌سازی بانک اطلاعاتی";
        }
        #endregion
    }
}
