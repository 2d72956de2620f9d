/*
 * Edits display options: the currency, the print table's line and colours, the digit and date
 * language, and the print paper size. Init loads these from the settings form's DisplayInfo. Save
 * stores the currency in row 7 and the line and colours in row 8, saves the remaining options
 * through DisplayInfo and then reloads them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// تنظیمات نمایش: واحد پول، خط و رنگ‌های جدول چاپ‌ها، ارقام و تاریخ، اندازه کاغذ چاپ؛
    /// سطرهای 7 و 8 جدول Display و گزینه‌های NumberLanguage، DateLanguage و PaperSize در DisplayInfo
    /// </summary>
    public class DisplaySettings : UserControl
    {
        /// <summary>
        /// Suggestions only: the colour combos are editable, so any typed colour text is kept.
        /// </summary>
        private static readonly string[] ColorNames = { "Black", "Gray", "Silver", "LightGray", "Gainsboro", "WhiteSmoke", "GhostWhite", "White", "LightBlue", "LightYellow", "LightGreen", "LightPink" };
        private MainSettingsForm form;
        private GroupBox grpDisplay;
        private TextBox txtCurrency;
        private NumericUpDown numLine;
        private ComboBox cmbLine, cmbTitle, cmbHeader, cmbOdd, cmbEven, cmbNumber, cmbDate, cmbPaper;
        private Button btnSave;

        public DisplaySettings()
        {
            InitializeComponent();
        }

        public void Init(MainSettingsForm form)
        {
            this.form = form;
            DisplayInfo info = form.Info;
            txtCurrency.Text = info.Currency;
            // Line is space-separated as width, style, colour: "2px solid Gray" gives width 2 and
            // colour Gray. A width that does not parse falls back to 1.
            string[] line = info.Line.Split(' ');
            int width;
            numLine.Value = int.TryParse(line[0].Replace("px", ""), out width) ? width : 1;
            cmbLine.Text = line[2];
            cmbTitle.Text = info.BackColorTitle;
            cmbHeader.Text = info.BackColorHeader;
            cmbOdd.Text = info.BackColorOdd;
            cmbEven.Text = info.BackColorEven;
            // A stored 1 selects the second entry; any other value selects the first.
            cmbNumber.SelectedIndex = info.NumberLanguage == 1 ? 1 : 0;
            cmbDate.SelectedIndex = info.DateLanguage == 1 ? 1 : 0;
            cmbPaper.SelectedIndex = info.PaperSize == PaperSizes.Large ? 0 : 1;
        }

        public string GetCurrency()
        {
            return txtCurrency.Text;
        }

        /// <summary>
        /// خط جدول به شکل CSS، مانند 1px solid Black
        /// </summary>
        public string GetLineHtml()
        {
            // The width is followed by "px", with solid as the style.
            return numLine.Value + "px solid " + cmbLine.Text;
        }

        /// <summary>
        /// رنگ‌های عنوان، سرستون، سطر فرد و سطر زوج
        /// </summary>
        public string[] GetColorsHtml()
        {
            // Order: title, header, odd row, even row.
            return new[] { cmbTitle.Text, cmbHeader.Text, cmbOdd.Text, cmbEven.Text };
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            DisplayInfo info = form.Info;
            // Index 1 is stored as 1 and index 0 as 2.
            info.NumberLanguage = cmbNumber.SelectedIndex == 1 ? 1 : 2;
            info.DateLanguage = cmbDate.SelectedIndex == 1 ? 1 : 2;
            info.PaperSize = cmbPaper.SelectedIndex == 0 ? PaperSizes.Large : 1;
            DisplayInfo.SaveRow(7, GetCurrency());
            // Row 8 holds the line CSS followed by the four colours, space-separated, e.g. "1px
            // solid Black Silver White White LightGray"; Init reads the colour as the third field.
            DisplayInfo.SaveRow(8, GetLineHtml() + " " + string.Join(" ", GetColorsHtml()));
            // Save is followed by Read, so info holds what was stored.
            info.Save();
            info.Read();
            Utils.ReadDisplayInfo();
        }

        #region Windows Form Designer generated code
        private T Field<T>(T box, string label, int row) where T : Control => SettingsLayout.Field(grpDisplay, box, label, row, 200);

        /// <summary>
        /// list true gives a fixed choice list; false gives an editable box.
        /// </summary>
        private static ComboBox Combo(bool list, params string[] items)
        {
            ComboBox cmb = new ComboBox { DropDownStyle = list ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
            cmb.Items.AddRange(items);
            return cmb;
        }

        private void InitializeComponent()
        {
            Size = new Size(360, 400);
            grpDisplay = new GroupBox { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(10, 10), Size = new Size(340, 340), Text = "نمایش و چاپ" };
            txtCurrency = Field(new TextBox(), "واحد پول", 0);
            numLine = Field(new NumericUpDown { Minimum = 0, Maximum = 5, RightToLeft = RightToLeft.No }, "پهنای خط جدول", 1);
            cmbLine = Field(Combo(false, ColorNames), "رنگ خط جدول", 2);
            cmbTitle = Field(Combo(false, ColorNames), "رنگ عنوان", 3);
            cmbHeader = Field(Combo(false, ColorNames), "رنگ سرستون", 4);
            cmbOdd = Field(Combo(false, ColorNames), "رنگ سطر فرد", 5);
            cmbEven = Field(Combo(false, ColorNames), "رنگ سطر زوج", 6);
            cmbNumber = Field(Combo(true, "فارسی", "لاتین"), "ارقام", 7);
            cmbDate = Field(Combo(true, "شمسی", "میلادی"), "تاریخ", 8);
            cmbPaper = Field(Combo(true, "A4 و A5", "فیش (کاغذ رول)"), "اندازه کاغذ چاپ", 9);
            btnSave = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(275, 360), Size = new Size(75, 23), Text = "ذخیره" };
            btnSave.Click += btnSave_Click;
            Controls.AddRange(new Control[] { grpDisplay, btnSave });
            Name = "DisplaySettings";
        }
        #endregion
    }
}
