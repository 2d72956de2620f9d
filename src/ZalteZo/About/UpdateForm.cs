/*
 * Builds a small dialog in code and shows one of two messages: a new version is ready, or the
 * program is up to date. The server check runs only when the caller has not already found a new
 * version.
 */
using System.Reflection;
using System.Windows.Forms;
using UpdateServices;

namespace ZalteZo.About
{
    /// <summary>
    /// به‌روزرسانی: پرسش نسخه تازه از سرور
    /// </summary>
    public class UpdateForm : ValdaLor.Forms.LocalForm
    {
        private Label lblStatus;

        /// <param name="newVersionFound">نسخه تازه پیش از این یافت شده است</param>
        public UpdateForm(bool newVersionFound)
        {
            Text = "به‌روزرسانی";
            lblStatus = new Label { Dock = DockStyle.Fill, Padding = new Padding(10) };
            Button btnOK = new Button { Text = "تایید", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(lblStatus);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new System.Drawing.Size(360, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // Short-circuit: when newVersionFound is true the server is not asked; otherwise the
            // running assembly's version is passed to VersionChecker.NewVersionExit.
            if (newVersionFound || VersionChecker.NewVersionExit(Assembly.GetExecutingAssembly().GetName().Version))
                lblStatus.Text = "نسخه تازه‌ای از نرم‌افزار آماده است. برای دریافت آن با پشتیبانی تماس بگیرید.";
            else
                lblStatus.Text = "نرم‌افزار شما به‌روز است.";
        }
    }
}
