/*
 * Shows the centre details held in Utils.DisplayData as pairs of title and value labels, with the
 * logo beside them when its file exists. The constructor builds the controls first, then fills the
 * two-column table through AddRow.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Branding;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ZalteZo.About
{
    /// <summary>
    /// پروفایل مرکز: نام، نشانی، شناسه‌ها و نشان مرکز، همان‌که در تنظیمات ثبت شده و در سربرگ چاپ‌ها می‌آید
    /// </summary>
    public class ProfileForm : LocalForm
    {
        private PictureBox picLogo;
        private TableLayoutPanel table;
        private Button btnOK;

        public ProfileForm()
        {
            InitializeComponent();
            DisplayInfo data = Utils.DisplayData;
            AddRow("نام مرکز", data.NameText);
            AddRow("تلفن", data.TelText);
            AddRow("نشانی", data.AddressText);
            AddRow("کد پستی", data.PostalCodeText);
            AddRow("شناسه ملی", data.NationalCodeText);
            AddRow("شماره ثبت", data.ShShText);
            AddRow("کد اقتصادی", data.EconomicalCodeText);
            // Image.FromFile keeps the file locked while the image lives, so a Bitmap copy is
            // shown and the loaded image is disposed, which leaves the logo file free to be
            // replaced.
            if (File.Exists(LauncherSettings.LogoPath))
                using (Image logo = Image.FromFile(LauncherSettings.LogoPath))
                    picLogo.Image = new Bitmap(logo);
        }

        /// <summary>
        /// Each call adds two labels, which fill one row of the two-column table; the value's width
        /// cap of 300 with zero height lets long text wrap downward.
        /// </summary>
        private void AddRow(string title, string value)
        {
            table.Controls.Add(new Label { Text = title + ":", AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(3, 6, 3, 6) });
            table.Controls.Add(new Label { Text = value, AutoSize = true, MaximumSize = new Size(300, 0), Margin = new Padding(3, 6, 3, 6) });
        }

        private void InitializeComponent()
        {
            picLogo = new PictureBox { Location = new Point(12, 12), Size = new Size(96, 96), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            table = new TableLayoutPanel { Name = "table", Location = new Point(120, 12), Size = new Size(400, 230), ColumnCount = 2 };
            btnOK = new Button { Text = "تایید", Location = new Point(445, 250), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            SuspendLayout();
            // 
            // ProfileForm
            // 
            AcceptButton = CancelButton = btnOK;
            ClientSize = new Size(532, 286);
            Controls.AddRange(new Control[] { picLogo, table, btnOK });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "ProfileForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "پروفایل مرکز";
            ResumeLayout(false);
        }
    }
}
