/*
 * Edits the main window's background image, color and layout, and the program font, all held in
 * form.Info. Combo changes update the preview panel at once, and the color dialog only recolors
 * that panel. The save handler copies the panel and combo values into info, writes the chosen
 * image to Background.jpg in the executable directory, stores Display rows 11 and 13, and calls
 * Utils.ReadDisplayInfo. Init(form) must run before a save.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Branding;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// پوسته: تصویر، رنگ و چیدمان زمینه پنجره اصلی (سطر 11 جدول Display) و قلم نرم‌افزار (سطر 13)؛
    /// تصویر انتخاب شده در Background.jpg پوشه برنامه نوشته می‌شود که پنجره اصلی در SetBackground می‌خواند
    /// </summary>
    public class ThemeSettings : UserControl
    {
        private MainSettingsForm form;
        private GroupBox grpTheme;
        private ComboBox cmbBackground, cmbLayout, cmbFont;
        private Button btnColor, btnSave;
        private Panel pnlPreview;

        public ThemeSettings()
        {
            InitializeComponent();
        }

        public void Init(MainSettingsForm form)
        {
            this.form = form;
            DisplayInfo info = form.Info;
            // The color is set first. Changing the combo indexes raises Preview, which shows the
            // image and layout.
            pnlPreview.BackColor = info.BackgroundColor;
            cmbBackground.SelectedIndex = info.BackgroundIndex;
            cmbLayout.SelectedIndex = info.BackgroundLayoutIndex;
            cmbFont.SelectedIndex = info.SoftwareFontIndex;
        }

        private void Preview(object sender, EventArgs e)
        {
            // Item 0 means no image; item n uses Backgrounds[n-1], so item 3 shows Backgrounds[2].
            pnlPreview.BackgroundImage = cmbBackground.SelectedIndex > 0 ? DisplayInfo.Backgrounds[cmbBackground.SelectedIndex - 1] : null;
            // The items follow ImageLayout order, None through Zoom, 0 to 4. With no selection
            // (-1) the layout falls back to 0.
            pnlPreview.BackgroundImageLayout = (ImageLayout)Math.Max(cmbLayout.SelectedIndex, 0);
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // The picked color goes only to the preview panel, and the save handler reads it from
            // there.
            using (ColorDialog dlg = new ColorDialog { Color = pnlPreview.BackColor })
                if (dlg.ShowDialog() == DialogResult.OK)
                    pnlPreview.BackColor = dlg.Color;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            DisplayInfo info = form.Info;
            info.BackgroundIndex = cmbBackground.SelectedIndex;
            info.BackgroundColor = pnlPreview.BackColor;
            info.BackgroundLayoutIndex = cmbLayout.SelectedIndex;
            info.SoftwareFontIndex = cmbFont.SelectedIndex;
            // With no image chosen (index 0) nothing is written, and any earlier Background.jpg is
            // left as it is.
            if (info.BackgroundIndex > 0)
                DisplayInfo.Backgrounds[info.BackgroundIndex - 1].Save(Path.Combine(LauncherSettings.ExecutableDirectory, "Background.jpg"), ImageFormat.Jpeg);
            Color c = info.BackgroundColor;
            // For example, image 2 with color (30, 60, 90) and layout 4 gives "2#30#60#90#4".
            DisplayInfo.SaveRow(11, info.BackgroundIndex + "#" + c.R + "#" + c.G + "#" + c.B + "#" + info.BackgroundLayoutIndex);
            DisplayInfo.SaveRow(13, info.SoftwareFontIndex.ToString());
            Utils.ReadDisplayInfo();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Places each control inside grpTheme at width 200.
        /// </summary>
        private T Field<T>(T box, string label, int row) where T : Control => SettingsLayout.Field(grpTheme, box, label, row, 200);

        private void InitializeComponent()
        {
            Size = new Size(360, 400);
            grpTheme = new GroupBox { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(10, 10), Size = new Size(340, 150), Text = "زمینه و قلم" };
            // به ترتیب DisplayInfo.Backgrounds
            cmbBackground = Field(SettingsLayout.Combo("بدون تصویر", "آبی تیره", "آبی روشن", "قرمز تیره", "قرمز روشن", "سبز تیره", "سبز روشن", "خاکستری تیره",
                "خاکستری روشن", "بنفش تیره", "بنفش روشن", "صورتی تیره", "صورتی روشن", "قهوه‌ای تیره", "قهوه‌ای روشن"), "تصویر زمینه", 0);
            // به ترتیب ImageLayout
            cmbLayout = Field(SettingsLayout.Combo("بالا چپ", "کاشی", "وسط", "کشیده", "بزرگ‌نمایی"), "چیدمان تصویر", 1);
            btnColor = Field(new Button { Text = "انتخاب رنگ..." }, "رنگ زمینه", 2);
            btnColor.Click += btnColor_Click;
            // به ترتیب Utils.GetSoftwareFont
            cmbFont = Field(SettingsLayout.Combo("یکان 9.5", "یکان 11.5", "یکان لاتین 11", "یکان لاتین 13", "کودک 10 ضخیم", "کودک 12 ضخیم", "وحدت 9", "وحدت 11"), "قلم نرم‌افزار", 3);
            cmbBackground.SelectedIndexChanged += Preview;
            cmbLayout.SelectedIndexChanged += Preview;
            pnlPreview = new Panel { Anchor = AnchorStyles.Top | AnchorStyles.Right, BorderStyle = BorderStyle.FixedSingle, Location = new Point(10, 170), Size = new Size(340, 180) };
            btnSave = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(275, 360), Size = new Size(75, 23), Text = "ذخیره" };
            btnSave.Click += btnSave_Click;
            Controls.AddRange(new Control[] { grpTheme, pnlPreview, btnSave });
            Name = "ThemeSettings";
        }
        #endregion
    }
}
