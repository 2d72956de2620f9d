/*
 * Assembles printable report documents as strings. It joins fragments fetched from StringLookup by
 * computed integer keys with values from Utils.DisplayData and from the caller's data.
 * GetPrintStyle writes the shared leading section and picks five fonts and a footer style for A4
 * or the alternate page size. Both public builders call it first and use those outputs for the
 * title, cells and contact block. BuildChartScript turns ChartData into a series string grouped in
 * one of five modes, and either builder appends it. Contact text is chosen only after
 * display.Read() has been called on the shared settings object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ValdaLor.Code;
using ValdaLor.Classes;
using ValdaLor.Classes.Chart;
using Branding;
using Formatting;
using Reporting;
using StringTable;

namespace ReportGeneration
{
    /// <summary>
    /// Every member is static and the class holds no state of its own. DescribeFont,
    /// FormatFontText, BuildContactLines and BuildWebFooter are called unqualified and are not
    /// declared here, so they come from the ReceiptLayout hierarchy.
    /// </summary>
    class ReportBuilder : ReceiptLayout
    {
        /// <summary>
        /// Returns one looked-up fragment, which GetPrintStyle places between two fixed fragments.
        /// </summary>
        private static string GetExtraStyles() => StringLookup.Get(-175164078 ^ -175236952);
        /// <summary>
        /// Returns the leading section and, through the out parameters, a five-slot font array and
        /// a footer style. When isA4 is true it reads display.Fonts[0..4] and LogoSizeA4. Otherwise
        /// it reads Fonts[5..9], LogoSizeA5 and alternate page class, footer and page size
        /// fragments. display.Fonts therefore needs ten entries whenever isA4 is false.
        /// </summary>
        public static string GetPrintStyle(bool isA4, out Font[] fonts, out string footerStyle)
        {
            var display = Utils.DisplayData;
            // A new array is filled so the non-A4 branch can overwrite slots without changing
            // display.Fonts. Font is a reference type, so the Font objects themselves are shared.
            fonts = new Font[5];
            fonts[0] = display.Fonts[0];
            fonts[1] = display.Fonts[1];
            fonts[2] = display.Fonts[2];
            fonts[3] = display.Fonts[3];
            fonts[4] = display.Fonts[4];
            var pageClass = StringLookup.Get(-1247591986 ^ -1247589106);
            footerStyle = StringLookup.Get(1232452478 ^ 1232451554);
            var logoSize = display.LogoSizeA4;
            var pageSize = StringLookup.Get(-560434145 ^ -560462759);
            // All five slots and the four layout values are replaced together. Slot i takes
            // Fonts[i + 5], so slot 3 becomes Fonts[8].
            if (!isA4)
            {
                fonts[0] = display.Fonts[5];
                fonts[1] = display.Fonts[6];
                fonts[2] = display.Fonts[7];
                fonts[3] = display.Fonts[8];
                fonts[4] = display.Fonts[9];
                pageClass = StringLookup.Get((-1380076831 - -395487597) ^ -984592228);
                footerStyle = StringLookup.Get(323089317 ^ 323092325);
                logoSize = display.LogoSizeA5;
                pageSize = StringLookup.Get(-1544009532 << 3 ^ 532809736);
            }
            // Runs after the branch so the contact lines use the fonts and logo size chosen for
            // this page size.
            var contactLines = BuildContactLines(fonts, logoSize);
            var sb = new StringBuilder();

            sb.Append(StringLookup.Get(122069316 - -178026615 ^ 300116269));
            sb.Append(StringLookup.Get(-1981126838 >> 1 ^ -990559509));
            // Each display color is spliced between its own prefix and suffix fragment in the
            // order written here.
            sb.Append(StringLookup.Get(-444643988 ^ -444648434) + display.BackColorEven + StringLookup.Get(1469290837 >> 5 ^ 45935992));
            sb.Append(StringLookup.Get(2002443517 ^ 74796574 ^ 1932518239) + display.BackColorOdd + StringLookup.Get(-1247591986 ^ -1247596420));
            sb.Append(StringLookup.Get(~-1370305984 ^ 1370310581) + display.Line + StringLookup.Get(~-687691223 ^ 687678564));
            sb.Append(StringLookup.Get(1293402084 ^ 1293327310));
            sb.Append(StringLookup.Get(1144799035 ^ 1144855363));
            sb.Append(StringLookup.Get(-2021976886 ^ -2022035444));
            sb.Append(StringLookup.Get(-(-1569126387) ^ 1569098225));
            // BackColorHeader and BackColorTitle each appear twice in this sequence, and
            // BackColorOdd also appears twice overall, so a color change affects every place it is
            // spliced.
            sb.Append(StringLookup.Get(75440181 >> 4 ^ 4686019) + display.BackColorHeader + StringLookup.Get(-1490051025 >> 1 ^ -745037045));
            sb.Append(StringLookup.Get(unchecked(1071421859 + 1337851101) ^ -1885621468) + display.BackColorHeader + StringLookup.Get(-1249287717 ^ -1249307961));
            sb.Append(StringLookup.Get(-1474081986 ^ -1474086890) + display.BackColorTitle + StringLookup.Get((-1380076831 - -395487597) ^ -984600750));
            sb.Append(StringLookup.Get(-1144330031 + 996196857 ^ -148205770) + display.BackColorTitle + StringLookup.Get(122069316 - -178026615 ^ 300116647));
            sb.Append(StringLookup.Get(-716361895 ^ -716353113));
            sb.Append(StringLookup.Get(-1531508853 ^ -1186294726 ^ 503100801) + display.BackColorHeader + StringLookup.Get(-153911825 ^ -153940237));
            sb.Append(StringLookup.Get(-(-954986577) ^ 954914357) + display.BackColorTitle + StringLookup.Get(378507587 ^ 378528351));
            sb.Append(StringLookup.Get(~-1590342699 ^ 1590399638) + display.BackColorOdd + StringLookup.Get(864743698 >> 5 ^ 27010196));
            sb.Append(StringLookup.Get(-84099230 ^ -84095770));


            // The default fragment is kept for any PrintDateColor other than exactly 1.
            var dateColor = StringLookup.Get(60345478 ^ 60342046);
            if (display.PrintDateColor == 1)
            {
                dateColor = StringLookup.Get(1408768718 ^ 1408788852);
            }

            sb.Append(StringLookup.Get(-1474081986 ^ -1474240946));
            // GetExtraStyles is the only fragment in this section that comes from a separate
            // method.
            sb.Append(GetExtraStyles());
            sb.Append(StringLookup.Get(-754153088 ^ -753984406));
            sb.Append(StringLookup.Get(-(-1125924511) ^ 1125927677));
            // pageSize and pageClass are used here and again in the next fragment group, so both
            // must already reflect the isA4 choice made above.
            sb.Append(StringLookup.Get(-415389639 ^ -415376073) + pageSize + StringLookup.Get(847702831 ^ 847683079) + pageClass + StringLookup.Get(-1766739633 ^ -1766734657) + LauncherSettings.LogoPath + StringLookup.Get(775450077 >> 4 ^ 48492737));
            sb.Append(StringLookup.Get(-1766739633 ^ -1766734053) + contactLines + StringLookup.Get(~-819595792 ^ 819625147));
            sb.Append(StringLookup.Get(536192941 ^ 501957910 ^ 35559349) + pageSize + StringLookup.Get(1052260961 ^ -444336338 ^ -616843161) + pageClass + StringLookup.Get((-1380076831 - -395487597) ^ -984601972) + dateColor + StringLookup.Get(-415389639 ^ -415375625));
            // Only the value 2 adds the date and time. Today's date goes through
            // FormatDisplayDate, the current time goes through a looked-up format string, and both
            // then pass through ToDisplayNumber. DateTime.Today and DateTime.Now are read
            // separately.
            if (display.PrintDate == 2)
            {
                sb.Append(StringLookup.Get(-1474081986 ^ -1474085400) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(DateTime.Today)) + StringLookup.Get(unchecked(-626710443 + -1729974206) ^ 1938271853) + PersianDateHelper.ToDisplayNumber(DateTime.Now.ToString(StringLookup.Get(-928924312 ^ -928920990))));
            }
            sb.Append(StringLookup.Get(-1558467492 >> 6 ^ -24373243));
            sb.Append(StringLookup.Get(unchecked(2072413209 + 1893622677) ^ -328953674));
            return sb.ToString();
        }
        /// <summary>
        /// Builds a chart-only report. BuildChartScript reads columns[1] and columns[2], so columns
        /// needs at least three entries. For groupBy 1 to 5 it also reads the last ChartData
        /// element unconditionally, so chartData must not be empty here.
        /// </summary>
        public static string BuildChartReport(string title, List<string> columns, List<ChartData> chartData, bool isA4,
            ChartModel chartModel, int groupBy)
        {
            var display = Utils.DisplayData;
            string footerStyle;
            Font[] fonts;
            var sb = new StringBuilder();
            sb.Append(GetPrintStyle(isA4, out fonts, out footerStyle));
            var columnCount = columns.Count;
            // fonts[4] comes from GetPrintStyle and is described once. The title is then formatted
            // with fonts[3], with columnCount spliced into its fragment.
            sb.Append(StringLookup.Get(521594881 ^ 521576247) + DescribeFont(fonts[4]) + StringLookup.Get(~1922915738 ^ -1922902543));
            sb.Append(StringLookup.Get(~851757534 ^ -851754565) + columnCount + StringLookup.Get(864743698 >> 5 ^ 27247218) + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(title)) + StringLookup.Get(-1474081986 ^ -1474085642));
            sb.Append(StringLookup.Get(413734169 ^ 413756683));
            sb.Append(BuildChartScript(columns, chartData, chartModel, groupBy, isA4));

            // Read() is called before the Tel and Address checks, so those settings are examined
            // as they stand after that call.
            display.Read();
            // The contact block appears only when either setting equals 3. If both do, the
            // telephone (fonts[1]) comes before the address (fonts[2]), each followed by its own
            // fragment. Only the telephone text goes through ToDisplayNumber.
            if (display.Tel == 3 || display.Address == 3)
            {
                var contactText = "";
                if (display.Tel == 3)
                {
                    contactText = contactText + FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText)) + StringLookup.Get(-1756992086 ^ -1757013168);
                }

                if (display.Address == 3)
                {
                    contactText = contactText + FormatFontText(fonts[2], display.AddressText) + StringLookup.Get(-(164819796) ^ -164791722);
                }
                sb.Append(StringLookup.Get(-543183268 ^ 1294615684 ^ -1833594114));
                sb.Append(StringLookup.Get(-153911825 ^ -153942685) + contactText + StringLookup.Get((-1318064474 - -2019050307) ^ 700991325));

                sb.Append(StringLookup.Get((-1380076831 - -395487597) ^ -984601770));
            }

            // The footer uses the style GetPrintStyle picked for this page size.
            sb.Append(BuildWebFooter(footerStyle));

            sb.Append(StringLookup.Get(-(-1845776342) ^ 1845761208));
            return sb.ToString();
        }
        /// <summary>
        /// Builds a table with one header cell per column, one line per row, an optional footer row
        /// and an optional chart. If rows is empty the row loop never runs, so rows[0] is read only
        /// when at least one row exists.
        /// </summary>
        public static string BuildTableReport(string title, List<string> columns, List<string[]> rows, string[] footer, bool isA4, List<ChartData> chartData,
            ChartModel chartModel, int groupBy)
        {
            var display = Utils.DisplayData;
            string footerStyle;
            Font[] fonts;
            var sb = new StringBuilder();
            sb.Append(GetPrintStyle(isA4, out fonts, out footerStyle));
            var columnCount = columns.Count;
            sb.Append(StringLookup.Get(-727851723 ^ -727864829) + DescribeFont(fonts[4]) + StringLookup.Get(-2010869095 ^ -2010847987));
            sb.Append(StringLookup.Get(-444643988 ^ -444804236));
            sb.Append(StringLookup.Get(-1648609020 ^ 1807172435 ^ -167047731) + columnCount + StringLookup.Get(-(732825126) ^ -732795872) + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(title)) +
                StringLookup.Get(-1285994703 ^ -1286000391));
            sb.Append(StringLookup.Get(-1867941432 ^ -1867968984));

            // Column headers are written in list order, each converted by ToDisplayNumber and
            // formatted with fonts[3].
            foreach (var item in columns)
            {
                sb.Append(StringLookup.Get(~1962595311 ^ -1962493382) +
                    FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(item)) +
                    StringLookup.Get((-1318064474 - -2019050307) ^ 700991325));

            }

            sb.Append(StringLookup.Get(~-1590342699 ^ 1590346706));
            sb.Append(StringLookup.Get(-1490051025 >> 1 ^ -745257381));

            foreach (var item in rows)
            {
                sb.Append(StringLookup.Get(-1487226512 >> 4 ^ -92939145));
                // The first row sets the cell count for every row. Each later row must have at
                // least that many entries, and any extra cells are not written.
                for (var x = 0; x < rows[0].Length; x++)
                {
                    // A cell containing the looked-up marker fragment is inserted as is. Every
                    // other cell, null included, is passed to ToDisplayNumber before being
                    // wrapped.
                    if (item[x] != null && item[x].Contains(StringLookup.Get(100404667 ^ 100637659)))
                    {
                        sb.Append(StringLookup.Get(1199729221 ^ 1199706691) + item[x] + StringLookup.Get(-204959646 ^ -204937514));
                    }
                    else
                    {
                        sb.Append(StringLookup.Get(-153911825 ^ -153942551) + PersianDateHelper.ToDisplayNumber(item[x]) + StringLookup.Get(-1063306445 ^ -1063301753));
                    }
                }

                sb.Append(StringLookup.Get(-(1473226438) ^ -1473237310));

            }

            // footer[0] is the label and footer[1..] are the values, with empty strings meaning no
            // cell. filledCount counts non-empty values, and a null entry counts as filled because
            // it differs from "".
            if (footer != null)
            {
                var filledCount = 0;
                for (var j = 1; j < footer.Length; j++)
                {
                    if (footer[j] != "")
                    {
                        filledCount++;
                    }
                }

                // The label's spliced number is columnCount minus filledCount. With 5 columns and
                // footer {"Total", "", "", "120", "80"}, filledCount is 2, the label gets 3, and
                // two value cells follow. If filledCount is columnCount or more, the whole footer
                // row is omitted.
                if (columnCount - filledCount > 0)
                {
                    sb.Append(StringLookup.Get(-1865362481 << 6 ^ 875856986) + (columnCount - filledCount) + StringLookup.Get(-1247591986 ^ -1247750210) +
                    FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(footer[0])) + StringLookup.Get(-444643988 ^ -444648488));
                    // Only non-empty values are written, in their original order, each formatted
                    // with fonts[3].
                    for (var i = 1; i < footer.Length; i++)
                    {
                        if (footer[i] != "")
                        {

                            sb.Append(StringLookup.Get(-727851723 ^ -727823585) +
                                FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(footer[i])) + StringLookup.Get(-(-1569126387) ^ 1569096007));
                        }

                    }

                    sb.Append(StringLookup.Get(-1502445994 ^ -1502475858));
                }
            }

            sb.Append(StringLookup.Get(-769941800 ^ -769923382));
            // Unlike BuildChartReport, this builder accepts an empty chartData: the chart is
            // simply skipped.
            if (chartData.Count > 0)
            {
                sb.Append(BuildChartScript(columns, chartData, chartModel, groupBy, isA4));
            }


            display.Read();

            // Same contact logic as BuildChartReport, using different lookup keys for the
            // fragments.
            if (display.Tel == 3 || display.Address == 3)
            {
                var contactText = "";
                if (display.Tel == 3)
                {
                    contactText = contactText + FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText)) + StringLookup.Get(unchecked(1496740847 + -1885650349) ^ -388906824);
                }

                if (display.Address == 3)
                {
                    contactText = contactText + FormatFontText(fonts[2], display.AddressText) + StringLookup.Get(-415389639 ^ -415375677);
                }

                sb.Append(StringLookup.Get(-(732825126) ^ -732855812));
                sb.Append(StringLookup.Get(-964387980 - -229500460 ^ -734856916) + contactText + StringLookup.Get(75440181 >> 4 ^ 4687031));

                sb.Append(StringLookup.Get(-2010869095 ^ -2010847871));
            }

            sb.Append(BuildWebFooter(footerStyle));

            sb.Append(StringLookup.Get(-1179029347 - 361850386 ^ -1540861467));
            return sb.ToString();
        }


        /// <summary>
        /// g starts with a header naming columns[1] and columns[2]. groupBy chooses the label for
        /// each point: 1 date, 2 month, 3 season, 4 year and 5 text, with amount as the value. For
        /// any other groupBy, g keeps only its header. In every mode the loop writes all points
        /// except the last, and the last is written afterwards with its own closing fragment. With
        /// three points, indices 0 and 1 are written in the loop and index 2 after it. With zero
        /// points, data[-1] throws ArgumentOutOfRangeException.
        /// </summary>
        private static string BuildChartScript(List<string> columns, List<ChartData> data, ChartModel chartModel, int groupBy, bool isA4)
        {
            var g = StringLookup.Get(-84099230 ^ -83940884) + columns[1] + StringLookup.Get(~-819595792 ^ 819567767) + columns[2] + StringLookup.Get(~422757598 ^ -422662779);
            if (groupBy == 1)
            {
                for (var i = 0; i < data.Count - 1; i++)
                {
                    // Dates go through FormatDisplayDate and then ToDisplayNumber. The amount is
                    // concatenated using its default string form.
                    g = g + StringLookup.Get(594959641 ^ 594922409) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(data[i].date)) + StringLookup.Get(-2010869095 ^ -2010708959) +
                    data[i].amount + StringLookup.Get(-255482580 ^ -2034715428 ^ 1988003632);
                }

                g = g + StringLookup.Get(1232452478 ^ 1232481742) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(data[data.Count - 1].date)) + StringLookup.Get(1742544206 ^ 1742638070) + data[data.Count - 1].amount +
                    StringLookup.Get(-153911825 ^ -154080475);
            }
            else if (groupBy == 2)
            {
                for (var i = 0; i < data.Count - 1; i++)
                {
                    // Month labels are produced by FormatHundredsWithMonthName before
                    // ToDisplayNumber.
                    g = g + StringLookup.Get(-(-1845776342) ^ 1846008166) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatHundredsWithMonthName(data[i].month)) + StringLookup.Get(~422757598 ^ -422662759) + data[i].amount +
                    StringLookup.Get(-1531508853 ^ -1186294726 ^ 503186801);
                }

                g = g + StringLookup.Get(-884741172 ^ -884966020) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatHundredsWithMonthName(data[data.Count - 1].month)) + StringLookup.Get(-415389639 ^ -415351167) + data[data.Count - 1].amount +
                    StringLookup.Get((-472077227 - -499619472) ^ 27776047);
            }
            else if (groupBy == 3)
            {
                for (var i = 0; i < data.Count - 1; i++)
                {
                    // Season labels are produced by FormatTensWithEndings before ToDisplayNumber.
                    g = g + StringLookup.Get(1825818237 ^ -1803861312 ^ -123006451) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatTensWithEndings(data[i].season)) + StringLookup.Get(~851757534 ^ -851926887) +
                    data[i].amount + StringLookup.Get(864743698 >> 5 ^ 27246920);
                }

                g = g + StringLookup.Get(-1919833369 ^ -1919796137) + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatTensWithEndings(data[data.Count - 1].season)) + StringLookup.Get(2087946958 >> 1 ^ 1044009951) +
                    data[data.Count - 1].amount + StringLookup.Get(-1949574969 << 4 ^ -1128392006);
            }
            else if (groupBy == 4)
            {
                for (var i = 0; i < data.Count - 1; i++)
                {
                    // Years are converted with ToString and then ToDisplayNumber.
                    g = g + StringLookup.Get(1064469112 - 706941484 ^ 357361404) + PersianDateHelper.ToDisplayNumber(data[i].year.ToString()) + StringLookup.Get(830642206 << 5 ^ 810587512) +
                    data[i].amount + StringLookup.Get(~422757598 ^ -422662687);
                }

                g = g + StringLookup.Get(~-1173023717 ^ 1172929876) + PersianDateHelper.ToDisplayNumber(data[data.Count - 1].year.ToString()) + StringLookup.Get(unchecked(-626710443 + -1729974206) ^ 1938050607) + data[data.Count - 1].amount +
                    StringLookup.Get(~851757534 ^ -851926805);
            }
            else if (groupBy == 5)
            {
                for (var i = 0; i < data.Count - 1; i++)
                {
                    // Free-text labels pass only through ToDisplayNumber.
                    g = g + StringLookup.Get(1931120630 ^ 1931024710) + PersianDateHelper.ToDisplayNumber(data[i].text) + StringLookup.Get(-1531508853 ^ -1186294726 ^ 503186697) +
                    data[i].amount + StringLookup.Get(-1179029347 - 361850386 ^ -1540645813);
                }

                g = g + StringLookup.Get(1825818237 ^ -1803861312 ^ -123006451) + PersianDateHelper.ToDisplayNumber(data[data.Count - 1].text) + StringLookup.Get(-624332347 ^ -951307975 ^ 495375940) +
                    data[data.Count - 1].amount + StringLookup.Get(~422757598 ^ -422662677);
            }
            var h = StringLookup.Get(847702831 ^ 847609341);
            var m = "";
            // Pie3D adds the extra fragment m and is then treated as Pie, so the model name
            // written into p is Pie. For any other model, m stays empty.
            if (chartModel == ChartModel.Pie3D)
            {
                m = StringLookup.Get(-349202390 ^ -349434122);
                chartModel = ChartModel.Pie;
            }
            // n takes its size and name from Fonts[4], or from Fonts[9] when the page is not A4,
            // the same slot GetPrintStyle uses for fonts[4]. It reads Utils.DisplayData directly
            // rather than a passed font array.
            var n = StringLookup.Get(1320793573 >> 5 ^ 41311063) + Utils.DisplayData.Fonts[4].Size + StringLookup.Get(-(528436732) ^ -528276202) + Utils.DisplayData.Fonts[4].Name + StringLookup.Get(75440181 >> 4 ^ 4482355);

            if (!isA4)
            {
                n = StringLookup.Get(-769941800 ^ -770176992) + Utils.DisplayData.Fonts[9].Size + StringLookup.Get(-1490051025 >> 1 ^ -745257211) + Utils.DisplayData.Fonts[9].Name + StringLookup.Get(-1756992086 ^ -1757021542);
            }
            // o embeds m once and the same font fragment n four times.
            var o = string.Concat(StringLookup.Get(-(-1569126387) ^ 1569022155), m, StringLookup.Get(-(92376904) ^ -92411932), n, StringLookup.Get(-624332347 ^ -951307975 ^ 495376242),
            n, StringLookup.Get(unchecked(1496740847 + -1885650349) ^ -388882040),
            n, StringLookup.Get(-928924312 ^ -928897694), n,
            StringLookup.Get(-415389639 ^ -415354767));
            // The result joins h, o, the series g and the enum name of chartModel, which is
            // written as the member's name, in that order.
            var p = StringLookup.Get(1133418309 ^ 1133317913) + h + StringLookup.Get(953047377 ^ 953008617) + o + StringLookup.Get(-1640046429 ^ -1640138681) + g + StringLookup.Get(-2147363801 ^ -2147332507) + chartModel + StringLookup.Get(-769941800 ^ -770177972);
            return p;
        }
    }
}
