/*
 * Shows a fixed-size About dialog with the logo, the product texts from LauncherSettings, the
 * executing assembly's version and a producer notice.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Branding;
using ValdaLor.Forms;

namespace ZalteZo.About
{
    /// <summary>
    /// درباره نرم‌افزار: نام، نسخه و تولید کننده
    /// </summary>
    public class AboutForm : LocalForm
    {
        private PictureBox picLogo;
        private Label lblName;
        private Label lblDescription;
        private Label lblVersion;
        private Label lblCompany;
        private Button btnOK;

        public AboutForm()
        {
            InitializeComponent();
            picLogo.Image = Properties.Resources.ZalteZo_64;
            lblName.Text = LauncherSettings.SubtitleText;
            lblDescription.Text = LauncherSettings.DescriptionText;
            // همان نسخه‌ای که بررسی به‌روزرسانی و بانک اطلاعات با آن سنجیده می‌شوند
            lblVersion.Text = "نسخه " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void InitializeComponent()
        {
            picLogo = new PictureBox { Location = new Point(12, 12), Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom };
            lblName = new Label { Name = "lblName", Location = new Point(88, 12), Size = new Size(260, 26), Font = new Font(Font.FontFamily, 12F, FontStyle.Bold) };
            lblDescription = new Label { Name = "lblDescription", Location = new Point(88, 40), Size = new Size(260, 20) };
            lblVersion = new Label { Name = "lblVersion", Location = new Point(88, 62), Size = new Size(260, 20) };
            lblCompany = new Label
            {
                Name = "lblCompany", Location = new Point(12, 92), Size = new Size(336, 40),
                Text = "گروه نرم افزاری والدالور\r\nهمه حقوق این نرم افزار برای تولید کننده محفوظ است."
            };
            btnOK = new Button { Text = "تایید", Location = new Point(273, 140), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            SuspendLayout();
            // 
            // AboutForm
            // 
            AcceptButton = CancelButton = btnOK;
            ClientSize = new Size(360, 176);
            Controls.AddRange(new Control[] { picLogo, lblName, lblDescription, lblVersion, lblCompany, btnOK });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "AboutForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "درباره نرم افزار";
            ResumeLayout(false);
        }
    }
}
