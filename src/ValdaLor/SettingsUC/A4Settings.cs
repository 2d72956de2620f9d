/*
 * Edits the five print fonts and the logo size of one print kind, chosen by page, plus the paper
 * width for the receipt kind. Init loads them from the settings form's DisplayInfo. Save writes
 * them back into that shared object, serializes the fonts and sizes of every kind into one
 * '#'-separated string, stores it in row 4 and reloads the display settings.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// قلم‌ها و اندازه آرم چاپ A4 (قلم‌های 0 تا 4 در سطر 4 جدول Display)؛
    /// A5Settings و ThermalSettings همین را برای A5 (قلم‌های 5 تا 9) و فیش (قلم‌های 10 تا 14 و پهنای کاغذ) دارند
    /// </summary>
    public class A4Settings : UserControl
    {
        /// <summary>
        /// Chooses the slice page*5 to page*5+4 of DisplayInfo.Fonts: page 1 uses fonts 5 to 9.
        /// </summary>
        private readonly int page;
        private MainSettingsForm form;
        private GroupBox grpPage;
        /// <summary>
        /// Button i shows fonts[i]; a click edits the font at the same index.
        /// </summary>
        private Button[] btnFonts = new Button[5];
        private Font[] fonts = new Font[5];
        private TextBox txtLogoSize;
        /// <summary>
        /// Created only for page 2, and null on the other pages.
        /// </summary>
        private NumericUpDown numFishWidth;
        private Button btnSave;

        public A4Settings() : this(0)
        {
        }

        /// <param name="page">0 برای A4، 1 برای A5 و 2 برای فیش، مانند MainSettingsForm.PrintMethod</param>
        protected A4Settings(int page)
        {
            // page has to be set before InitializeComponent, which reads it for the group title
            // and for whether the width field exists.
            this.page = page;
            InitializeComponent();
        }

        /// <summary>
        /// Must run before Save, which reads form.Info.
        /// </summary>
        public void Init(MainSettingsForm form)
        {
            this.form = form;
            DisplayInfo info = form.Info;
            for (int i = 0; i < 5; i++)
                SetFont(i, info.Fonts[page * 5 + i]);
            txtLogoSize.Text = page == 0 ? info.LogoSizeA4 : page == 1 ? info.LogoSizeA5 : info.LogoSizeFish;
            int width;
            if (numFishWidth != null && int.TryParse(info.FishWidth, out width))
                numFishWidth.Value = width;
        }

        private void SetFont(int i, Font font)
        {
            fonts[i] = font;
            btnFonts[i].Text = font.Name + "، " + font.SizeInPoints + (font.Bold ? "، ضخیم" : "");
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            // The clicked button's position in btnFonts gives the font index.
            int i = Array.IndexOf(btnFonts, sender);
            using (FontDialog dlg = new FontDialog { Font = fonts[i] })
                if (dlg.ShowDialog() == DialogResult.OK)
                    SetFont(i, dlg.Font);
        }

        /// <summary>
        /// قلم به شکلی که ReceiptLayout.ParseFont می‌خواند، مانند Tahoma, 10pt, style=Bold
        /// </summary>
        private static string FontText(Font font)
        {
            // The invariant culture keeps a dot in the size, so 8.5 becomes "8.5pt" on any locale.
            // Regular style adds no style part.
            return font.Name + ", " + font.SizeInPoints.ToString(CultureInfo.InvariantCulture) + "pt" + (font.Style == FontStyle.Regular ? "" : ", style=" + font.Style);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            DisplayInfo info = form.Info;
            // Only this page's five fonts change in the shared array; the other pages' fonts are
            // kept.
            Array.Copy(fonts, 0, info.Fonts, page * 5, 5);
            if (page == 0) info.LogoSizeA4 = txtLogoSize.Text;
            else if (page == 1) info.LogoSizeA5 = txtLogoSize.Text;
            else info.LogoSizeFish = txtLogoSize.Text;
            if (numFishWidth != null) info.FishWidth = numFishWidth.Value.ToString();
            // The saved row holds every font of every page, each followed by '#', then the three
            // logo sizes and the paper width, so one page's save rewrites all of them from info.
            string text = "";
            foreach (Font font in info.Fonts)
                text += FontText(font) + "#";
            info.FontText = text + info.LogoSizeA4 + "#" + info.LogoSizeA5 + "#" + info.LogoSizeFish + "#" + info.FishWidth;
            DisplayInfo.SaveRow(4, info.FontText);
            // Reloads the display settings after the row is saved.
            Utils.ReadDisplayInfo();
        }

        #region Windows Form Designer generated code
        private T Field<T>(T box, string label, int row) where T : Control => SettingsLayout.Field(grpPage, box, label, row, 220);

        private void InitializeComponent()
        {
            Size = new Size(380, 310);
            grpPage = new GroupBox { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(10, 10), Size = new Size(360, 250), Text = page == 0 ? "چاپ A4" : page == 1 ? "چاپ A5" : "چاپ فیش" };
            string[] labels = { "قلم نام", "قلم تلفن", "قلم نشانی", "قلم عنوان‌ها", "قلم متن جدول" };
            for (int i = 0; i < 5; i++)
            {
                btnFonts[i] = Field(new Button(), labels[i], i);
                btnFonts[i].Click += btnFont_Click;
            }
            txtLogoSize = Field(new TextBox { RightToLeft = RightToLeft.No }, "اندازه آرم", 5);
            if (page == 2)
                numFishWidth = Field(new NumericUpDown { Minimum = 40, Maximum = 120, RightToLeft = RightToLeft.No }, "پهنای کاغذ", 6);
            btnSave = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(295, 270), Size = new Size(75, 23), Text = "ذخیره" };
            btnSave.Click += btnSave_Click;
            Controls.AddRange(new Control[] { grpPage, btnSave });
            Name = GetType().Name;
        }
        #endregion
    }
}
