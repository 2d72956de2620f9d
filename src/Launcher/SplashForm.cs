/*
 * Borderless, topmost splash window that shows branding from LauncherSettings and a six-step
 * progress bar, which other threads advance through IncreaseProgress.
 */
using System.Drawing;
using System.Windows.Forms;
using Branding;
using ValdaLor.Forms;

namespace Launcher
{
    /// <summary>
    /// صفحه آغاز نرم‌افزار: نشان، نام و پیشرفت بررسی‌های آغاز (در رشته‌ای جدا نشان داده می‌شود)
    /// </summary>
    public class SplashForm : LocalForm
    {
        private PictureBox picLogo;
        private Label lblName;
        private Label lblDescription;
        private ProgressBar progress;

        public SplashForm()
        {
            InitializeComponent();
            picLogo.Image = LauncherSettings.LogoImage;
            lblName.Text = LauncherSettings.SubtitleText;
            lblDescription.Text = LauncherSettings.DescriptionText;
        }

        /// <summary>
        /// یک گام از بررسی‌های آغاز انجام شد (از رشته اصلی برنامه فراخوانده می‌شود)
        /// </summary>
        public void IncreaseProgress()
        {
            // When called from another thread, the method calls itself again on the form's thread
            // and waits for it. Steps past Maximum are ignored, so extra calls leave the bar full
            // rather than throwing.
            if (InvokeRequired)
                Invoke((MethodInvoker)IncreaseProgress);
            else if (progress.Value < progress.Maximum)
                progress.Value++;
        }

        private void InitializeComponent()
        {
            picLogo = new PictureBox { Location = new Point(12, 20), Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom };
            lblName = new Label { Name = "lblName", Location = new Point(88, 20), Size = new Size(280, 30), Font = new Font(Font.FontFamily, 14F, FontStyle.Bold), ForeColor = Color.White };
            lblDescription = new Label { Name = "lblDescription", Location = new Point(88, 56), Size = new Size(280, 22), ForeColor = Color.White };
            // شش گام: محیط، فونت‌ها، فایل بانک، بررسی جدول‌ها، مجوز، امکانات
            progress = new ProgressBar { Name = "progress", Location = new Point(12, 110), Size = new Size(356, 14), Maximum = 6 };
            SuspendLayout();
            // 
            // SplashForm
            // 
            BackColor = LauncherSettings.AccentColor;
            ClientSize = new Size(380, 140);
            Controls.AddRange(new Control[] { picLogo, lblName, lblDescription, progress });
            FormBorderStyle = FormBorderStyle.None;
            Name = "SplashForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = LauncherSettings.SubtitleText;
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
