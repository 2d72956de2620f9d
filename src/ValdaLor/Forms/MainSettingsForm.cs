/*
 * Hosts the settings tabs laid out by the designer code and builds sample print previews as HTML
 * strings from the stored display settings. The constructor reads Info and records which tab to
 * open. The Load handler either initialises every settings control or, when
 * DataAccess.UseDatedBackups is set, removes all designer tabs; it then lets LauncherSettings add
 * its tab, pads short tab captions and selects the start tab. PrintMethod picks InvoiceHTML for
 * the A4 or A5 layout or FishHTML for the receipt layout; both use TitlesHTML for the heading, the
 * fixed sample rows in fish and the totals in sums. LocalizeNumber, LocalizeDigits and FormatDate
 * apply the digit and date language chosen in Info.
 */
#region

using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using AccountingData;
using Branding;
using ValdaLor.Code;
using Formatting;
using Launcher;
using Reporting;

#endregion

namespace ValdaLor.Forms
{
    public partial class MainSettingsForm : LocalForm
    {
        /// <summary>
        /// Display settings shared by every HTML builder below; its fonts, flags and texts decide
        /// what each preview contains. The constructor fills it with Read before Load runs.
        /// </summary>
        public DisplayInfo Info = new DisplayInfo();

        /// <summary>
        /// Header captions for the sample table, five entries, so every table has five columns. The
        /// array reference is readonly but its contents are not: InvoiceHTML and FishHTML overwrite
        /// the last entry with the current currency text on every call.
        /// </summary>
        private readonly string[] columns =
            { "" + 120200000003, "" + 120200000004, "" + 120200000005, "" + 120200000007, "" + 120200000008 };

        /// <summary>
        /// Sample data of three rows by five columns, matching the five captions in columns.
        /// Columns 3 and 4 must hold numbers in invariant-culture form, because both builders parse
        /// them with double.Parse before formatting them.
        /// </summary>
        private readonly string[,] fish =
        {
            { "" + 120200000010, "" + 120200000011, "" + 120200000012, "" + 120200000013, "" + 120200000014 }, { "" + 120200000015, "" + 120200000016, "" + 120200000017, "" + 120200000018, "" + 120200000019 },
            { "" + 120200000020, "" + 120200000021, "" + 120200000022, "" + 120200000023, "" + 120200000024 }
        };

        /// <summary>
        /// Totals block: entry 0 is the label, and entries 1 and 2 are numeric values. An empty
        /// value entry is skipped and does not count toward the label's span.
        /// </summary>
        private readonly string[] sums = { "" + 120200000033, "" + 120200000034, "" + 120200000038 };

        /// <summary>
        /// Index of the tab selected when the form loads; it is applied only after any tabs have
        /// been removed or added in the Load handler.
        /// </summary>
        private int startIndex;

        /// <summary>
        /// Caption of the row-number header cell; it passes through LocalizeDigits like every other
        /// caption.
        /// </summary>
        private readonly string rowHeader = "" + 120200000046;

        public MainSettingsForm(int index)
        {
            // InitializeComponent must run first, because it creates the tab pages and settings
            // controls that the Load handler and the HTML builders use.
            InitializeComponent();
            startIndex = index;
            // Loads the stored settings now, so Info is filled before Load initialises the
            // settings controls and before any preview is built.
            Info.Read();
        }

        /// <summary>
        /// زبانه آغازین از منوهای پنجره اصلی: Other زبانه نخست (مشخصات)، Log زبانه دوم (نمایش)
        /// </summary>
        public enum MotabarTypes { Other, Log }

        /// <summary>
        /// Maps the enum to a tab index, so Other opens tab 0 and Log opens tab 1, as long as the
        /// designer tabs have not been removed.
        /// </summary>
        public MainSettingsForm(MotabarTypes type) : this((int)type) { }

        /// <summary>
        /// Runs once when the form is first shown. The tab set it leaves behind depends on
        /// DataAccess.UseDatedBackups, and startIndex is applied to that final set.
        /// </summary>
        void MainSettingsForm_Load(object sender, EventArgs e)
        {
            if (!DataAccess.UseDatedBackups)
            {
                // The first six settings controls receive this form, while the print and SMS
                // controls are initialised without it.
                profileSettings1.Init(this);
                displaySettings1.Init(this);
                themeSettings1.Init(this);
                a4Settings1.Init(this);
                a5Settings1.Init(this);
                thermalSettings1.Init(this);

                printSettings1.Init();
                sMSSettings1.Init();
            }
            else
            {
                // The designer adds exactly eight pages, so removing index 0 eight times takes
                // each one out in turn and leaves none of them. Only tabs added afterwards by
                // LauncherSettings remain.
                tabControl1.Controls.RemoveAt(0);
                tabControl1.Controls.RemoveAt(0);
                tabControl1.Controls.RemoveAt(0);
                tabControl1.Controls.RemoveAt(0);
                tabControl1.Controls.RemoveAt(0);
                tabControl1.Controls.RemoveAt(0);
                tabControl1.Controls.RemoveAt(0);
                tabControl1.Controls.RemoveAt(0);
            }

            // This runs in both branches, so the launcher's tab is always appended after whatever
            // designer tabs are left.
            LauncherSettings.AddSettingsTab(tabControl1);

            // Widens captions shorter than 15 characters so the tab headers look less uneven.
            foreach (TabPage pg in tabControl1.TabPages)
            {
                if (pg.Text.Length < 15)
                {
                    // The bound is checked against i, not against the growing text, so the loop
                    // runs 15 minus the original length times and adds nine spaces each time. For
                    // example, a 5-character caption gets 10 × 9 = 90 spaces.
                    for (int i = pg.Text.Length; i < 15; i++)
                    {
                        pg.Text += "         ";
                    }
                }
            }

            // Applied after the tabs are rebuilt. If dated backups removed the designer pages, the
            // index now refers to the remaining tabs instead.
            tabControl1.SelectedIndex = startIndex;
        }

        /// <summary>
        /// Converts digits and swaps the decimal mark together. With NumberLanguage 1 it uses Latin
        /// digits and turns '/' into '.'; with any other value it uses Persian digits and turns '.'
        /// into '/'. This keeps the separator consistent with the digits around it.
        /// </summary>
        string LocalizeNumber(string text)
        {
            if (Info.NumberLanguage == 1)
            {
                return PersianDateHelper.ToLatinDigits(text).Replace('/', '.');
            }
            else
            {
                return PersianDateHelper.ToPersianDigits(text).Replace('.', '/');
            }
        }

        /// <summary>
        /// Converts digits only, leaving separators untouched. Captions and plain text values go
        /// through this method.
        /// </summary>
        string LocalizeDigits(string text)
        {
            if (Info.NumberLanguage == 1)
            {
                return PersianDateHelper.ToLatinDigits(text);
            }
            else
            {
                return PersianDateHelper.ToPersianDigits(text);
            }
        }

        /// <summary>
        /// DateLanguage 1 uses a fixed DateTime format string; any other value uses the numeric
        /// Persian date from PersianDateHelper. Callers still pass the result through
        /// LocalizeDigits.
        /// </summary>
        string FormatDate(DateTime date)
        {
            if (Info.DateLanguage == 1)
            {
                return date.ToString("" + 120200000050);
            }
            else
            {
                return PersianDateHelper.FormatPersianDateNumeric(date);
            }
        }

        /// <summary>
        /// Entry point for building a preview. Page 1 gives the invoice in format 1 (A5 fonts and
        /// sizes), page 2 gives the receipt, and any other value, including 0, gives the invoice in
        /// format 0 (A4).
        /// </summary>
        public string PrintMethod(int page)
        {
            if (page == 1)
            {
                return InvoiceHTML(1);
            }
            else if (page == 2)
            {
                return FishHTML();
            }
            else
            {
                return InvoiceHTML(0);
            }
        }

        /// <summary>
        /// Builds a full invoice preview. Format 1 selects fonts 5–9 and the A5 margin, spacing,
        /// logo size and width; any other value keeps fonts 0–4 and the A4 values. Info.Fonts
        /// therefore needs at least ten entries here.
        /// </summary>
        string InvoiceHTML(int format)
        {
            // Slots used throughout: 0 for the name, 1 for the phone, 2 for the address, 3 for
            // captions, labels and totals, and 4 for the table font description.
            Font[] fonts = new Font[5];
            fonts[0] = Info.Fonts[0];
            fonts[1] = Info.Fonts[1];
            fonts[2] = Info.Fonts[2];
            fonts[3] = Info.Fonts[3];
            fonts[4] = Info.Fonts[4];

            string margin = "" + 120200000053;
            string space = "" + 120200000054;
            string height = Info.LogoSizeA4;
            string width = "" + 120200000063;

            if (format == 1)
            {
                fonts[0] = Info.Fonts[5];
                fonts[1] = Info.Fonts[6];
                fonts[2] = Info.Fonts[7];
                fonts[3] = Info.Fonts[8];
                fonts[4] = Info.Fonts[9];

                margin = "" + 120200000081;
                space = "" + 120200000085;
                height = Info.LogoSizeA5;
                width = "" + 120200000106;
            }

            // Overwrites the last caption with the currency from the display tab, so the preview
            // shows the currency currently selected there rather than a saved one.
            columns[columns.Length - 1] = "" + 120200000064 + displaySettings1.GetCurrency() + "" + 120200000065;
            int count = columns.Length;

            // The heading is built first with the same font set and logo height, then inserted
            // into the page further down.
            string titles = TitlesHTML(fonts, height);
            string color = displaySettings1.GetLineHtml();
            string tt = "" + 120200000363;
            string ve = "" + 120200000066;
            StringBuilder sb = new StringBuilder();

            sb.Append("" + 120200000071);

            // The four colours are read by position (3, 2, 1, 0) into separate style rules, so
            // GetColorsHtml must return at least four entries.
            string[] colors = displaySettings1.GetColorsHtml();

            sb.Append("" + 120200000088);

            sb.Append("" + 120200000111 + colors[3] + "" + 120200000128);

            sb.Append("" + 120200000133 + colors[2] + "" + 120200000144);

            sb.Append("" + 120200000150 + color + "" + 120200000155);

            sb.Append("" + 120200000160 + colors[1] + "" + 120200000172);

            sb.Append("" + 120200000180 + colors[0] + "" + 120200000189);

            sb.Append("" + 120200000206);

            // The print-date colour defaults to one value and switches only when PrintDateColor is
            // 1.
            string greyColor = "" + 120200000223;
            if (Info.PrintDateColor == 1)
            {
                greyColor = "" + 120200000228;
            }

            sb.Append("" + 120200000233);
            sb.Append("" + 120200000247);

            sb.Append("" + 120200000250 + width + "" + 120200000258 + margin + "" + 120200000273 + LauncherSettings.BrandText + "" + 120200000284);

            sb.Append("" + 120200000290 + titles + "" + 120200000297);

            sb.Append("" + 120200000300 + width + "" + 120200000309 + margin + "" + 120200000435 + greyColor + "" + 120200000562);

            // The date and time are included only when PrintDate is 2. Both are localized, and the
            // date uses the language chosen by DateLanguage.
            if (Info.PrintDate == 2)
            {
                sb.Append("" + 120200000604 + LocalizeDigits(FormatDate(DateTime.Today)) + "" + 120200000621 + LocalizeDigits(DateTime.Now.ToString("" + 120200000646)));
            }

            sb.Append("" + 120200000651);
            sb.Append("" + 120200000660);

            sb.Append("" + 120200000666 + ReceiptLayout.DescribeFont(fonts[4]) + "" + 120200000683);

            // The number written first is count, the column total from columns (5), so the header
            // block spans the full table.
            sb.Append("" + 120200000690 + count.ToString() + "" + 120200000694 + ve + "" + 120200000700 + ReceiptLayout.FormatFontText(fonts[3], LocalizeDigits(rowHeader)) + "" + 120200000721);

            sb.Append("" + 120200000724);

            double global;
            string value;

            foreach (string column in columns)
            {
                sb.Append("" + 120200000740 + tt + "" + 120200000750 + ReceiptLayout.FormatFontText(fonts[3], LocalizeDigits(column)) + "" + 120200000763);
            }

            sb.Append("" + 120200000782);

            // Each sample cell goes through LocalizeDigits. Columns 3 and 4 are parsed first and
            // formatted by ToNumberString with false and true respectively, then passed through
            // LocalizeNumber.
            for (int i = 0; i < fish.GetLength(0); i++)
            {
                sb.Append("" + 120200000805);

                for (int j = 0; j < fish.GetLength(1); j++)
                {
                    value = fish[i, j];

                    if (j == 3)
                    {
                        global = double.Parse(fish[i, j], CultureInfo.InvariantCulture);

                        value = LocalizeNumber(ValdaLor.Code.Utils.ToNumberString(global, false, Info));
                    }
                    else if (j == 4)
                    {
                        global = double.Parse(fish[i, j], CultureInfo.InvariantCulture);

                        value = LocalizeNumber(ValdaLor.Code.Utils.ToNumberString(global, true, Info));
                    }

                    sb.Append("" + 120200000814 + LocalizeDigits(value) + "" + 120200000833);
                }

                sb.Append("" + 120200000860);
            }

            // rowsCount counts the non-empty values after the label. With both values present it
            // is 2, so 5 − 2 = 3 is written for the label, and the two values fill the remaining
            // columns.
            if (sums != null)
            {
                int rowsCount = 0;

                for (int i = 1; i < sums.Length; i++)
                {
                    if (sums[i] != "")
                    {
                        rowsCount++;
                    }
                }

                // If every column were taken by values, the totals row would be left out entirely.
                if ((count - rowsCount) > 0)
                {
                    sb.Append("" + 120200001006 + (count - rowsCount).ToString() + "" + 120200001027 + tt + "" + 120200001048 + ReceiptLayout.FormatFontText(fonts[3], LocalizeDigits(sums[0])) + "" + 120200001089);

                    for (int i = 1; i < sums.Length; i++)
                    {
                        if (sums[i] != "")
                        {
                            value = sums[i];

                            // Value 1 is formatted with ToNumberString(false) and value 2 with
                            // ToNumberString(true), the same pairing used for sample columns 3 and
                            // 4.
                            if (i == 1)
                            {
                                global = double.Parse(sums[i]);

                                value = LocalizeNumber(ValdaLor.Code.Utils.ToNumberString(global, false, Info));
                            }
                            else if (i == 2)
                            {
                                global = double.Parse(sums[i]);

                                value = LocalizeNumber(ValdaLor.Code.Utils.ToNumberString(global, true, Info));
                            }

                            sb.Append("" + 120200001142 + tt + "" + 120200001159 + ReceiptLayout.FormatFontText(fonts[3], LocalizeDigits(value)) + "" + 120200001180);
                        }
                    }

                    sb.Append("" + 120200001201);
                }
            }

            sb.Append("" + 120200001210);

            // A setting of 3 for Tel or Address places that line in a footer block after the
            // table. A setting of 2 places it in the heading (see TitlesHTML), so one field never
            // appears in both.
            if (Info.Tel == 3 || Info.Address == 3)
            {
                string str = "";

                if (Info.Tel == 3)
                {
                    str = str + ReceiptLayout.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + "" + 120200001287;
                }

                if (Info.Address == 3)
                {
                    str = str + ReceiptLayout.FormatFontText(fonts[2], Info.AddressText) + "" + 120200001338;
                }

                sb.Append("" + 120200001361);
                sb.Append("" + 120200001380 + str + "" + 120200001414);
                sb.Append("" + 120200001416);
            }

            // The closing part comes from ReceiptLayout and uses the spacing chosen for A4 or A5.
            sb.Append(ReceiptLayout.BuildWebFooter(space));
            sb.Append("" + 120200001468);

            return sb.ToString();
        }

        /// <summary>
        /// Builds the heading markup from Info. When Name is 2, the Logo value (1 to 5) picks how
        /// the name, logo image, phone and address are arranged. Any other Logo value leaves the
        /// heading empty.
        /// </summary>
        string TitlesHTML(Font[] fonts, string height)
        {
            string titles = "";

            if (Info.Name == 2)
            {
                switch (Info.Logo)
                {
                    // Name only, with no image, followed by the phone and address lines when they
                    // are set to 2.
                    case 1:
                        titles = titles + ReceiptLayout.FormatFontText(fonts[0], LocalizeDigits(Info.NameText)) + "" + 120200001519;

                        if (Info.Tel == 2)
                        {
                            titles = titles + ReceiptLayout.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + "" + 120200001537;
                        }

                        if (Info.Address == 2)
                        {
                            titles = titles + ReceiptLayout.FormatFontText(fonts[2], Info.AddressText) + "" + 120200001578;
                        }
                        break;

                    // Logo image first, sized by height and loaded from a path under
                    // LauncherSettings.ExecutableDirectory, then the name, phone and address.
                    case 2:
                        titles = titles + "" + 120200001598 + height + "" + 120200001635 + LauncherSettings.ExecutableDirectory + "" + 120200001664;

                        titles = titles + ReceiptLayout.FormatFontText(fonts[0], LocalizeDigits(Info.NameText)) + "" + 120200001699;

                        if (Info.Tel == 2)
                        {
                            titles = titles + ReceiptLayout.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + "" + 120200001758;
                        }

                        if (Info.Address == 2)
                        {
                            titles = titles + ReceiptLayout.FormatFontText(fonts[2], Info.AddressText) + "" + 120200001803;
                        }
                        break;

                    // Name first, then the logo image, then the phone and address.
                    case 3:
                        titles = titles + ReceiptLayout.FormatFontText(fonts[0], LocalizeDigits(Info.NameText)) + "" + 120200001842;

                        titles = titles + "" + 120200001861 + height + "" + 120200001906 + LauncherSettings.ExecutableDirectory + "" + 120200001921;

                        if (Info.Tel == 2)
                        {
                            titles = titles + ReceiptLayout.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + "" + 120200001966;
                        }

                        if (Info.Address == 2)
                        {
                            titles = titles + ReceiptLayout.FormatFontText(fonts[2], Info.AddressText) + "" + 120200001999;
                        }
                        break;

                    // Name and logo side by side, with the phone and address in one group. A
                    // separator is added only when both are set to 2, so a single field never gets
                    // a stray separator.
                    case 4:
                        titles += "" + 120200002004;

                        titles = titles + "" + 120200002010 + ReceiptLayout.FormatFontText(fonts[0], LocalizeDigits(Info.NameText)) + "" + 120200002043;

                        titles = titles + "" + 120200002050 + height + "" + 120200002062 + LauncherSettings.ExecutableDirectory + "" + 120200002097;

                        titles += "" + 120200002124;

                        if (Info.Tel == 2 || Info.Address == 2)
                        {
                            titles += "" + 120200002167;

                            if (Info.Tel == 2)
                            {
                                titles += ReceiptLayout.FormatFontText(fonts[1], LocalizeDigits(Info.TelText));
                            }

                            if (Info.Tel == 2 && Info.Address == 2)
                            {
                                titles += "" + 120200002217;
                            }

                            if (Info.Address == 2)
                            {
                                titles += ReceiptLayout.FormatFontText(fonts[2], Info.AddressText);
                            }

                            titles += "" + 120200002249;
                        }

                        titles += "" + 120200002250;
                        break;

                    // Same grouping as case 4, but the logo image comes before the name.
                    case 5:
                        titles += "" + 120200002267;

                        titles = titles + "" + 120200002292 + height + "" + 120200002319 + LauncherSettings.ExecutableDirectory + "" + 120200002334;

                        titles = titles + "" + 120200002340 + ReceiptLayout.FormatFontText(fonts[0], LocalizeDigits(Info.NameText)) + "" + 120200002369;

                        titles += "" + 120200002396;

                        if (Info.Tel == 2 || Info.Address == 2)
                        {
                            titles += "" + 120200002425;

                            if (Info.Tel == 2)
                            {
                                titles += ReceiptLayout.FormatFontText(fonts[1], LocalizeDigits(Info.TelText));
                            }

                            if (Info.Tel == 2 && Info.Address == 2)
                            {
                                titles += "" + 120200002513;
                            }

                            if (Info.Address == 2)
                            {
                                titles += ReceiptLayout.FormatFontText(fonts[2], Info.AddressText);
                            }

                            titles += "" + 120200002549;
                        }

                        titles += "" + 120200002550;
                        break;
                }
            }
            else
            {
                // Without the name, the image is shown for any Logo value except 1, followed by
                // the phone and address lines set to 2.
                if (Info.Logo != 1)
                {
                    titles = titles + "" + 120200002629 + height + "" + 120200002672 + LauncherSettings.ExecutableDirectory + "" + 120200002685;
                }

                if (Info.Tel == 2)
                {
                    titles = titles + ReceiptLayout.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + "" + 120200002690;
                }

                if (Info.Address == 2)
                {
                    titles = titles + ReceiptLayout.FormatFontText(fonts[2], Info.AddressText) + "" + 120200002695;
                }
            }

            return titles;
        }

        /// <summary>
        /// Builds the narrow receipt preview using fonts 10–14, the receipt logo size and a fixed
        /// 5px margin, so Info.Fonts needs at least fifteen entries. The table, totals and footer
        /// follow the same rules as InvoiceHTML, but the print date comes after the footer.
        /// </summary>
        string FishHTML()
        {
            // FishWidth must be an integer string, or int.Parse throws FormatException. Six is
            // subtracted before use: for example, "80" gives 74, which is written into the markup
            // and passed to FormatRepeatedFont.
            int width = int.Parse(Info.FishWidth);
            width -= 6;

            Font[] fonts = new Font[5];
            fonts[0] = Info.Fonts[10];
            fonts[1] = Info.Fonts[11];
            fonts[2] = Info.Fonts[12];
            fonts[3] = Info.Fonts[13];
            fonts[4] = Info.Fonts[14];

            string margin = "5px 5px";

            string height = Info.LogoSizeFish;

            // Same shared-array overwrite as in InvoiceHTML, so whichever builder ran last decides
            // the caption left in columns.
            columns[columns.Length - 1] = "" + 120200002700 + displaySettings1.GetCurrency() + "" + 120200002701;
            int count = columns.Length;

            string titles = TitlesHTML(fonts, height);
            string color = displaySettings1.GetLineHtml();
            string tt = "" + 120200002702;
            string ve = "" + 120200002703;
            string cellPadding = "" + 120200002704;
            StringBuilder sb = new StringBuilder();

            sb.Append("" + 120200002707);
            sb.Append("" + 120200002728);
            sb.Append("" + 120200002747 + color + "" + 120200002752);
            sb.Append("" + 120200002765);
            sb.Append("" + 120200002782);
            sb.Append("" + 120200002813);
            sb.Append("" + 120200002826);
            sb.Append("" + 120200002831);
            sb.Append("" + 120200002852);
            sb.Append("" + 120200002871);
            sb.Append("" + 120200002892);
            sb.Append("" + 120200002905);
            sb.Append("" + 120200002916 + titles + "" + 120200002937);
            sb.Append("" + 120200002958);
            // This line's text is repeated to the computed width in the table font, using
            // FormatRepeatedFont.
            sb.Append("" + 120200002971 + width.ToString() + "" + 120200002976 + ReceiptLayout.FormatRepeatedFont(fonts[4], width) + "" + 120200002993);
            sb.Append("" + 120200003004 + count.ToString() + "" + 120200003023 + ve + "" + 120200003036 + ReceiptLayout.FormatFontText(fonts[3], LocalizeDigits(rowHeader)) + "" + 120200003049);
            sb.Append("" + 120200003066);

            double global;
            string value;

            foreach (string column in columns)
            {
                sb.Append("" + 120200003070 + tt + "" + 120200003075 + ReceiptLayout.FormatFontText(fonts[3], LocalizeDigits(column)) + "" + 120200003080);
            }

            sb.Append("" + 120200003085);

            for (int i = 0; i < fish.GetLength(0); i++)
            {
                sb.Append("" + 120200003090);

                for (int j = 0; j < fish.GetLength(1); j++)
                {
                    value = fish[i, j];

                    if (j == 3)
                    {
                        global = double.Parse(fish[i, j], CultureInfo.InvariantCulture);

                        value = LocalizeNumber(ValdaLor.Code.Utils.ToNumberString(global, false, Info));
                    }
                    else if (j == 4)
                    {
                        global = double.Parse(fish[i, j], CultureInfo.InvariantCulture);

                        value = LocalizeNumber(ValdaLor.Code.Utils.ToNumberString(global, true, Info));
                    }

                    // Unlike the invoice, receipt cells use the table font (slot 4) and a fixed
                    // cell padding.
                    sb.Append("" + 120200003095 + cellPadding + "" + 120200003100 + ReceiptLayout.FormatFontText(fonts[4], LocalizeDigits(value)) + "" + 120200003105);
                }

                sb.Append("" + 120200003110);
            }

            if (sums != null)
            {
                int rowsCount = 0;

                for (int i = 1; i < sums.Length; i++)
                {
                    if (sums[i] != "")
                    {
                        rowsCount++;
                    }
                }

                if ((count - rowsCount) > 0)
                {
                    sb.Append("" + 120200003115 + (count - rowsCount).ToString() + "" + 120200003120 + tt + "" + 120200003125 + ReceiptLayout.FormatFontText(fonts[3], LocalizeDigits(sums[0])) + "" + 120200003130);

                    for (int i = 1; i < sums.Length; i++)
                    {
                        if (sums[i] != "")
                        {
                            value = sums[i];

                            if (i == 1)
                            {
                                global = double.Parse(sums[i]);

                                value = LocalizeNumber(ValdaLor.Code.Utils.ToNumberString(global, false, Info));
                            }
                            else if (i == 2)
                            {
                                global = double.Parse(sums[i]);

                                value = LocalizeNumber(ValdaLor.Code.Utils.ToNumberString(global, true, Info));
                            }

                            sb.Append("" + 120200003135 + tt + "" + 120200003140 + ReceiptLayout.FormatFontText(fonts[3], LocalizeDigits(value)) + "" + 120200003142);
                        }
                    }

                    sb.Append("" + 120200003143);
                }
            }

            sb.Append("" + 120200003144);

            // Phone or address set to 3 goes into this footer, in the same way as on the invoice.
            if (Info.Tel == 3 || Info.Address == 3)
            {
                string str = "";

                if (Info.Tel == 3)
                {
                    str = str + ReceiptLayout.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + "" + 120200003145;
                }

                if (Info.Address == 3)
                {
                    str = str + ReceiptLayout.FormatFontText(fonts[2], Info.AddressText) + "" + 120200003190;
                }

                sb.Append("" + 120200003195);

                sb.Append("" + 120200003208
                          + str +
                          "" + 120200003217);

                sb.Append("" + 120200003220);
            }

            // The receipt shows the time before the date, and only when PrintDate is 2. The colour
            // rule matches the invoice.
            if (Info.PrintDate == 2)
            {
                string greyColor = "" + 120200003225;

                if (Info.PrintDateColor == 1)
                {
                    greyColor = "" + 120200003230;
                }

                sb.Append("" + 120200003234 + greyColor + "" + 120200003247 + margin + "" + 120200003276);
                sb.Append("" + 120200003285);
                sb.Append("" + 120200003316 + LocalizeDigits(DateTime.Now.ToString("" + 120200003320)) + "" + 120200003329 + LocalizeDigits(FormatDate(DateTime.Today)));
                sb.Append("" + 120200003334);
            }

            sb.Append("" + 120200003345 + margin + "" + 120200003356);
            sb.Append("" + 120200003371);
            // The brand text is placed near the end of the receipt, whereas the invoice places it
            // near the top of the page.
            sb.Append("" + 120200003378 + LauncherSettings.BrandText + "" + 120200003380);
            sb.Append("" + 120200003389);
            sb.Append("" + 120200003398);
            sb.Append("" + 120200003409);
            return sb.ToString();
        }

        /// <summary>
        /// After the settings close, the main window is asked to redo its background so it reflects
        /// any settings changed here.
        /// </summary>
        void MainSettingsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppStartup.MainWindow.SetBackground();
        }
    }
}
