/*
 * Builds receipt markup as one string of nested RECEIPTS elements, in three layouts that share one
 * skeleton. Each builder first gets a header block from a layout helper, which also returns a font
 * array and a footer string through out parameters. fonts[3] then styles body text, fonts[4] the
 * opening line, and fonts[1] and fonts[2] the phone and address lines. Sign, description and
 * contact settings are read from the shared Utils.DisplayData object and its SignDescList[0]
 * entry. Signature placement depends on SignCount and on whether the title contains "HospitalName"
 * or "writeoff". Nothing is printed here; the caller gets the finished markup back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ValdaLor.Code;
using System.Windows.Forms;
using System.Drawing;
using Reporting;
using Formatting;
using Branding;

namespace ReportPrinting
{
    /// <summary>
    /// Has only static builders and no fields, so calls share no state except Utils.DisplayData and
    /// LauncherSettings. The helpers it calls without qualification, such as FormatFontText,
    /// DescribeFont and BuildWebFooter, must be static members reachable from this class or from
    /// ReceiptLayout.
    /// </summary>
    class ReportFormatter : ReceiptLayout
    {
        /// <summary>
        /// Lays out a receipt in this order: an executed-item count, the item lines, a table of
        /// rows, an optional notes section, an optional remark and the signature block. items, rows
        /// and remark must not be null. items.Count is read directly and rows is enumerated. remark
        /// is compared with "" and then has Replace called on it, so pass "" to leave it out. Only
        /// notes may be null, and a null notes skips that section.
        /// </summary>
        public static string BuildSingleSignReport(string title, List<string> items, List<string[]> rows, string[] notes, Boolean headerOption, string remark)
        {
            // The shared settings object. This method reads its sign settings first, then calls
            // Read on it before checking the phone and address flags.
            DisplayInfo display = Utils.DisplayData;
            StringBuilder builder = new StringBuilder();
            Font[] fonts; string footer;

            // The header is appended first. Its out parameters fill fonts and footer, and later
            // lines index fonts[1] to fonts[4], so the array needs at least five entries.
            builder.Append(BuildReceiptHeader(headerOption, out fonts, out footer));

            int itemCount = items.Count;
            // The first line is whatever DescribeFont produces from fonts[4], at size 20.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""20"">" + DescribeFont(fonts[4]) + @"</RECEIPTS>");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""" align=""center"">示例快捷就医平台窗口收费单</RECEIPTS>");
            // Writes the item count after the asterisk, then the title in the body font. With
            // three items the first element's text ends in "*3". The title passes through
            // ToDisplayNumber before FormatFontText.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">已执行项目*" + itemCount.ToString() + @"</RECEIPTS>" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(title)) + @"</RECEIPTS>");
            // Fixed dash lines frame the item list above and below. They are constant strings and
            // are not scaled to any width.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">-----------------------------</RECEIPTS>");
            // Appends one left-positioned element per item, in list order. An empty list leaves
            // the two dash lines next to each other.
            foreach (string item in items)
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"" position=""left"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(item)) + @"</RECEIPTS>");
            }
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">-----------------------------</RECEIPTS>");
            // Opens a size-24 block that stays open through the rows, notes, remark and signature
            // sections. It is closed by the append just after the signature block.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">");
            // Each row becomes a left-aligned element with one child per column. An empty rows
            // list adds nothing and never reads rows[0].
            foreach (string[] row in rows)
            {
                builder.Append(@"<RECEIPTS align=""left"">");
                // The column count comes from rows[0], not from the current row. With a first row
                // of 3 cells, a later row of 2 throws IndexOutOfRangeException, and a later row of
                // 4 prints only its first 3 cells.
                for (int column = 0; column < rows[0].Length; column++)
                    builder.Append(@"<RECEIPTS><![CDATA[" + PersianDateHelper.ToDisplayNumber(row[column]) + @"]]></RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }

            // notes[0] is a heading. notes[1] onward are note lines, and an empty string in that
            // range means an unfilled slot.
            if (notes != null)
            {
                int filledCount = 0;
                // Counts only the filled note lines, starting at 1 so the heading at index 0 is
                // not counted.
                for (int noteIndex = 1; noteIndex < notes.Length; noteIndex++)
                    if (notes[noteIndex] != "") filledCount += 1;
                // The section appears only when there are more items than filled notes. Example:
                // five items and notes {"H", "a", "", "b"} give filledCount 2, so "3" is written,
                // then H, then a and b. With two items the same notes give 0, and the section is
                // left out. If notes holds only the heading, filledCount is 0 and any non-empty
                // item list shows it.
                if ((itemCount - filledCount) > 0)
                {
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""20"">" + (itemCount - filledCount).ToString() + @"</RECEIPTS>" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(notes[0])) + @"</RECEIPTS>");
                    for (int lineIndex = 1; lineIndex < notes.Length; lineIndex++)
                    {
                        // Empty note lines are skipped here, in the same way they were left out of
                        // filledCount.
                        if (notes[lineIndex] != "") builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""20"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(notes[lineIndex])) + @"</RECEIPTS>");
                    }
                    builder.Append(@"</RECEIPTS>");
                }
            }
            // The remark is wrapped in a size-6 outer element, with the text itself at size 24.
            if (remark != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""6"">");
                // The literal token #Chr(13) marks line breaks and becomes CRLF before number
                // formatting. For example, "a#Chr(13)b" becomes "a\r\nb".
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(remark.Replace(@"#Chr(13)","\r\n")) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // Whether the signature block appears depends only on SignEnable. A SignCount outside
            // 1 to 4 matches no case below, so nothing is appended for it.
            if (display.SignDescList[0].SignEnable == true)
            {
                // The default mark is a centred jnext control element: a 100 by 100 image, bar
                // height 20 and qr height 100.
                String signMark = @"<RECEIPTS ctrlName=""jnext"" imgWidth=""100"" imgHeight=""100"" barHeight=""20"" align=""center"" qrHeight=""100""/>";
                // Digital signing swaps in a BC element whose SerialNo is
                // LauncherSettings.ExecutableDirectory. This happens only when the title does not
                // contain "<Target"; such titles keep the default mark even with digital signing
                // on.
                if (display.SignDescList[0].SignDigitalEnable == true && !title.Contains("<Target"))
                    signMark = @"<BC SerialNo=""" + LauncherSettings.ExecutableDirectory + @"""  Height=""60"" Align=""center""/>";

                // For titles containing "HospitalName" or "writeoff", the mark goes right after
                // the first signature line. For other titles it goes after the second. With
                // SignCount 1, both branches emit the same markup.
                if (title.Contains("HospitalName") || title.Contains("writeoff"))
                {
                    // A single signature line is written at size 32 and followed by the mark.
                    // Counts 2 to 4 write their lines at size 30.
                    if (display.SignDescList[0].SignCount == 1)
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""32"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                    else if (display.SignDescList[0].SignCount == 2)
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25""><RECEIPTS fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>");
                    else if (display.SignDescList[0].SignCount == 3)
                    {
                        // Three signatures: Sign1, the mark, then Sign2. Sign3 comes in the second
                        // append, which also writes the closing tag for the size-25 wrapper.
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS></RECEIPTS>");
                    }
                    else if (display.SignDescList[0].SignCount == 4)
                    {
                        // In the four-signature case, Sign1 goes straight into the size-25 wrapper
                        // without its own right-positioned size-30 element. Sign2 to Sign4 follow
                        // the mark.
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign4) + @"</RECEIPTS></RECEIPTS>");
                    }
                }
                else
                {
                    // Other titles: with two or more signatures, the mark follows Sign2, so the
                    // first two lines print together above it.
                    if (display.SignDescList[0].SignCount == 1)
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""32"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                    else if (display.SignDescList[0].SignCount == 2)
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                    else if (display.SignDescList[0].SignCount == 3)
                    {
                        // Three signatures: Sign1 and Sign2, then the mark, with Sign3 added by
                        // the following append.
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25""><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS></RECEIPTS>");
                    }
                    else if (display.SignDescList[0].SignCount == 4)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25""><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign4) + @"</RECEIPTS></RECEIPTS>");
                    }
                }
            }
            // Closes the size-24 block opened before the rows.
            builder.Append(@"</RECEIPTS>");
            // Read is called on the shared settings object before Tel and Address are checked, so
            // those checks see whatever state Read leaves. The other two builders do not call it
            // and use the values as already loaded.
            display.Read();
            // A Tel or Address value of 3 selects the contact lines. If both are 3, the phone
            // comes first and then the address, each closed by its own tag.
            if (display.Tel == 3 || display.Address == 3)
            {
                String contact = "";
                if (display.Tel == 3)
                {
                    // The phone text passes through ToDisplayNumber and uses fonts[1].
                    contact = contact + FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText)) + @"</RECEIPTS>";
                }
                if (display.Address == 3)
                {
                    // The address uses fonts[2] and, unlike the phone text, is not passed through
                    // ToDisplayNumber.
                    contact = contact + FormatFontText(fonts[2], display.AddressText) + @"</RECEIPTS>";
                }
                builder.Append(@"<RECEIPTS fontName="""">");
                builder.Append(@"<RECEIPTS fontName="""">" + contact + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // The footer string from the header call goes to BuildWebFooter, and a final closing
            // tag ends the markup.
            builder.Append(BuildWebFooter(footer));
            builder.Append(@"</RECEIPTS>");
            return builder.ToString();
        }
        /// <summary>
        /// Lays out a label-and-value receipt under the title and a fixed caption line. labels and
        /// values are parallel lists read by index. Indices 0 to 7 are read unconditionally, so
        /// both lists need at least eight entries. Indices 8 to 10 are read only when values.Count
        /// is larger than the index. Whenever a value is printed, labels must have an entry at that
        /// index too.
        /// </summary>
        public static string BuildDoubleSignReport(string title, Boolean headerOption, List<string> labels, List<string> values, List<string> extraValues, List<string[]> rows)
        {
            string footer; Font[] fonts;
            StringBuilder builder = new StringBuilder();
            DisplayInfo display = Utils.DisplayData;
            // Uses the same header and font contract as the single-sign builder, passing
            // headerOption through.
            builder.Append(BuildReceiptHeader(headerOption, out fonts, out footer));
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + DescribeFont(fonts[4]) + @"</RECEIPTS>");
            // Opens a size-20 block that wraps everything through the signature section and is
            // closed after it.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""20"">");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""" align=""center"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(title)) + @"</RECEIPTS>");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""" align=""center"">医药分开自愿选择零售药</RECEIPTS>");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
            // When values[0] is set, pair 1 prints first at size 24 and pair 0 follows at size 20.
            // When it is empty only pair 1 appears, so pair 1 is on every receipt.
            if (values[0] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[1])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(values[1]) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""20"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[0])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""20"">" + PersianDateHelper.ToDisplayNumber(values[0]) + @"</RECEIPTS>");
            }
            else
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[1])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(values[1]) + @"</RECEIPTS>");
            }
            builder.Append(@"</RECEIPTS>");
            // Only lists with more than nine values reach this block. Pair 8 is printed whenever
            // the block runs, and pair 9 only when values[9] is non-empty. For example, ten values
            // with values[9] set to "" print pair 8 alone.
            if (values.Count > 9)
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""28"">");
                if (values[9] != "")
                {
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[8])) + @"</RECEIPTS>");
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(values[8]) + @"</RECEIPTS>");
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[9])) + @"</RECEIPTS>");
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(values[9]) + @"</RECEIPTS>");
                }
                else
                {
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[8])) + @"</RECEIPTS>");
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(values[8]) + @"</RECEIPTS>");
                }
                builder.Append(@"</RECEIPTS>");
            }
            // Pair 2 appears only when its value is non-empty.
            if (values[2] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[2])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(values[2]) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // values[3] controls both pairs 3 and 4. Pair 4 prints with pair 3 even when values[4]
            // is empty, and never prints without it.
            if (values[3] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""28"">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[3])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(values[3]) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[4])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(values[4]) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // The Count check is evaluated first, so lists of ten or fewer values skip pair 10
            // without indexing past the end.
            if (values.Count > 10 && values[10] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[10])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(values[10]) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // Pairs 5 and 6 are printed on every call, even when their values are empty.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[5])) + @"</RECEIPTS>");
            // Unlike the other values, value 5 goes through FormatFontText with the body font.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(values[5])) + @"</RECEIPTS>");
            builder.Append(@"</RECEIPTS>");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""28"">");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[6])) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""24"">" + PersianDateHelper.ToDisplayNumber(values[6]) + @"</RECEIPTS>");
            builder.Append(@"</RECEIPTS>");
            // values[7] can span several lines. Each <BR> becomes a close of the current size-20
            // element, a CRLF and a new size-20 element, so "x<BR>y" puts x and y in separate
            // elements. The replacement runs before ToDisplayNumber, which therefore also sees the
            // inserted tags.
            if (values[7] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""20"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[7])) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""20"">" + PersianDateHelper.ToDisplayNumber(values[7].Replace(@"<BR>", "</RECEIPTS>\r\n<RECEIPTS fontName=\"黑体\" fontSize=\"20\">")) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // The Count check keeps a list of exactly eight values from reading index 8. Value 8
            // gets the same <BR> splitting as value 7.
            if (values.Count > 8 && values[8] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""20"">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[8])) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""20"">" + PersianDateHelper.ToDisplayNumber(values[8].Replace(@"<BR>", "</RECEIPTS>\r\n<RECEIPTS fontName=\"黑体\" fontSize=\"20\">")) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // The description needs both DescEnable and a non-empty Desc.
            if (display.SignDescList[0].DescEnable == true && display.SignDescList[0].Desc != "")
            {
                // Any "</FONT>" in the description becomes "</RECEIPTS>", so a description written
                // with FONT closing tags fits this markup.
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + PersianDateHelper.ToDisplayNumber(display.SignDescList[0].Desc.Replace("</FONT>", "</RECEIPTS>")) + @"</RECEIPTS>");
            }
            // Uses the same signature layouts as the single-sign builder. The only difference is
            // in the digital-mark check below.
            if (display.SignDescList[0].SignEnable == true)
            {
                String signMark = @"<RECEIPTS ctrlName=""jnext"" imgWidth=""100"" imgHeight=""100"" barHeight=""20"" align=""center"" qrHeight=""100""/>";
                // There is no "<Target" exception here: SignDigitalEnable alone selects the BC
                // element, which in this builder ends with a trailing space.
                if (display.SignDescList[0].SignDigitalEnable == true)
                    signMark = @"<BC SerialNo=""" + LauncherSettings.ExecutableDirectory + @"""  Height=""60"" Align=""center""/> ";
                if (title.Contains("HospitalName") || title.Contains("writeoff"))
                {
                    if (display.SignDescList[0].SignCount == 1)
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""32"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                    else if (display.SignDescList[0].SignCount == 2)
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>");
                    else if (display.SignDescList[0].SignCount == 3)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS></RECEIPTS>");
                    }
                    else if (display.SignDescList[0].SignCount == 4)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign4) + @"</RECEIPTS></RECEIPTS>");
                    }
                }
                else
                {
                    if (display.SignDescList[0].SignCount == 1)
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""32"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                    else if (display.SignDescList[0].SignCount == 2)
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                    else if (display.SignDescList[0].SignCount == 3)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS></RECEIPTS>");
                    }
                    else if (display.SignDescList[0].SignCount == 4)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""25"">" + @"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize=""30"" position=""right"">" + FormatFontText(fonts[3], display.SignDescList[0].Sign4) + @"</RECEIPTS></RECEIPTS>");
                    }
                }
            }
            // Closes the size-20 block opened after the first line.
            builder.Append(@"</RECEIPTS>");
            // Contact lines work as in the single-sign builder, but with no Read call first, so
            // Tel and Address are used as currently loaded.
            if (display.Tel == 3 || display.Address == 3)
            {
                String contact = "";
                if (display.Tel == 3)
                {
                    contact = contact + FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText)) + @"</RECEIPTS>";
                }
                if (display.Address == 3)
                {
                    contact = contact + FormatFontText(fonts[2], display.AddressText) + @"</RECEIPTS>";
                }
                builder.Append(@"<RECEIPTS fontName="""">");
                builder.Append(@"<RECEIPTS fontName="""">" + contact + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            builder.Append(BuildWebFooter(footer));
            builder.Append(@"</RECEIPTS>");
            return builder.ToString();
        }
        /// <summary>
        /// Lays out the same label-and-value fields as the double-sign builder, sized from the
        /// configured FishWidth. It uses a logo block instead of the receipt header, empty fontSize
        /// attributes, and its own date and footer lines. labels and values again need at least
        /// eight entries, since indices 0 to 7 are read without a Count check.
        /// </summary>
        public static string BuildFishWidthReport(string title, List<string> labels, List<string> values, List<string> extraValues, List<string[]> rows)
        {
            DisplayInfo display = Utils.DisplayData;
            // FishWidth is a string setting parsed on every call. int.Parse throws FormatException
            // if it is not a whole number and ArgumentNullException if it is null.
            int width = int.Parse(display.FishWidth);
            // Six is subtracted from the parsed width: "48" gives 42. This value feeds both the
            // repeated-font line and the digital mark width.
            width = width - 6;
            string footer; Font[] fonts;
            StringBuilder builder = new StringBuilder();
            // BuildFishLogoBlock fills fonts and footer just as the receipt header does, but takes
            // no header option.
            builder.Append(BuildFishLogoBlock(out fonts, out footer));
            // Prints the adjusted width, then FormatRepeatedFont applied to fonts[4] and that
            // width. With width 42, the first element's text is 42.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""24"">" + width.ToString() + @"</RECEIPTS>" + FormatRepeatedFont(fonts[4], width) + @"</RECEIPTS>");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""28"">");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(title)) + @"</RECEIPTS>");
            builder.Append(@"</RECEIPTS>");
            // Unlike the double-sign builder, pair 0 comes before pair 1, and pair 1 is printed in
            // its own block whether or not values[0] is set.
            if (values[0] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[0])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(values[0]) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[1])) + @"</RECEIPTS>");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(values[1]) + @"</RECEIPTS>");
            builder.Append(@"</RECEIPTS>");
            // With more than nine values, pairs 8 and 9 are each printed only when non-empty,
            // independently of each other.
            if (values.Count > 9)
            {
                if (values[8] != "")
                {
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize=""28"">");
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[8])) + @"</RECEIPTS>");
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(values[8]) + @"</RECEIPTS>");
                    builder.Append(@"</RECEIPTS>");
                }
                if (values[9] != "")
                {
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[9])) + @"</RECEIPTS>");
                    builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(values[9]) + @"</RECEIPTS>");
                    builder.Append(@"</RECEIPTS>");
                }
            }
            if (values[2] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                // Label 2 and value 2 are joined in a single element with no tag between them.
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[2])) + PersianDateHelper.ToDisplayNumber(values[2]) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // values[3] controls pairs 3 and 4, and each is written in its own wrapper element.
            if (values[3] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[3])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(values[3]) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[4])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(values[4]) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // Pair 10 follows the same guarded rule as in the double-sign builder.
            if (values.Count > 10 && values[10] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[10])) + @"</RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(values[10]) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // Pairs 5 and 6 are printed on every call, and value 5 again goes through
            // FormatFontText.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[5])) + @"</RECEIPTS>");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(values[5])) + @"</RECEIPTS>");
            builder.Append(@"</RECEIPTS>");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[6])) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(values[6]) + @"</RECEIPTS>");
            builder.Append(@"</RECEIPTS>");
            // <BR> is split as in the double-sign builder, but the new elements carry an empty
            // fontSize.
            if (values[7] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[7])) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(values[7].Replace("<BR>", "</RECEIPTS>\r\n<RECEIPTS fontName=\"黑体\" fontSize=\"\">")) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            if (values.Count > 8 && values[8] != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(labels[8])) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(values[8].Replace("<BR>", "</RECEIPTS>\r\n<RECEIPTS fontName=\"黑体\" fontSize=\"\">")) + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // The description follows the same DescEnable and non-empty rule, with "</FONT>"
            // rewritten to "</RECEIPTS>".
            if (display.SignDescList[0].DescEnable == true && display.SignDescList[0].Desc != "")
            {
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(display.SignDescList[0].Desc.Replace("</FONT>", "</RECEIPTS>")) + @"</RECEIPTS>");
            }
            if (display.SignDescList[0].SignEnable == true)
            {
                // The non-digital mark here has image height 80 instead of 100.
                String signMark = @"<RECEIPTS ctrlName=""jnext"" imgWidth=""100"" imgHeight=""80"" barHeight=""20"" align=""center"" qrHeight=""100""/>";
                if (display.SignDescList[0].SignDigitalEnable == true)
                {
                    // The BC width is 40 percent of the adjusted width: 42 gives 16.8, written
                    // with the current culture's decimal separator, and 40 gives 16. There is no
                    // "<Target" check here either.
                    signMark = @"<BC Width=""" + (width * 0.4).ToString() + @""" SerialNo=""" + LauncherSettings.ExecutableDirectory + @"""  Height=""60"" Align=""center""/> ";
                }
                // The mark is placed by title the same way as in the other builders: after Sign1
                // for these titles, after Sign2 for the rest.
                if (title.Contains("HospitalName") || title.Contains("writeoff"))
                {
                    // Signature lines here have no fixed size and no right position, unlike the
                    // other two builders.
                    if (display.SignDescList[0].SignCount == 1)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                    }
                    else if (display.SignDescList[0].SignCount == 2)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>");
                    }
                    else if (display.SignDescList[0].SignCount == 3)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS></RECEIPTS>");
                    }
                    else if (display.SignDescList[0].SignCount == 4)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign4) + @"</RECEIPTS></RECEIPTS>");
                    }
                }
                else
                {
                    if (display.SignDescList[0].SignCount == 1)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                    }
                    else if (display.SignDescList[0].SignCount == 2)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                    }
                    else if (display.SignDescList[0].SignCount == 3)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS></RECEIPTS>");
                    }
                    else if (display.SignDescList[0].SignCount == 4)
                    {
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign1) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign2) + @"</RECEIPTS>" + signMark + @"</RECEIPTS>");
                        builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign3) + @"</RECEIPTS><RECEIPTS fontName=""黑体"" fontSize="""">" + FormatFontText(fonts[3], display.SignDescList[0].Sign4) + @"</RECEIPTS></RECEIPTS>");
                    }
                }
            }
            builder.Append(@"</RECEIPTS>");
            // The contact section uses no Read call, and its wrapper elements carry the font name.
            if (display.Tel == 3 || display.Address == 3)
            {
                String contact = "";
                if (display.Tel == 3)
                {
                    contact = contact + FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText)) + @"</RECEIPTS>";
                }
                if (display.Address == 3)
                {
                    contact = contact + FormatFontText(fonts[2], display.AddressText) + @"</RECEIPTS>";
                }
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + contact + @"</RECEIPTS>");
                builder.Append(@"</RECEIPTS>");
            }
            // The date block appears only when PrintDate is 2.
            if (display.PrintDate == 2)
            {
                // dateStyle is spliced in right after fontName=, so it must supply the quoted font
                // name itself plus size and alignment. A PrintDateColor of 1 raises the size from
                // 20 to 24.
                String dateStyle = @"""黑体"" fontSize=""20"" align=""right""";
                if (display.PrintDateColor == 1)
                {
                    dateStyle = @"""黑体"" fontSize=""24"" align=""right""";
                }
                // The footer string is followed by fixed text inside the same element.
                builder.Append(@"<RECEIPTS fontName=" + dateStyle + ">" + footer + @" <示例医疗保险有限责任公司投诉电话000-0000000></RECEIPTS>");
                builder.Append(@"<RECEIPTS fontName=" + dateStyle + ">");
                // The time is 24-hour HH:mm:ss from DateTime.Now and the date comes from
                // FormatDisplayDate on DateTime.Today. They are separated by three spaces, and
                // both pass through ToDisplayNumber.
                builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + PersianDateHelper.ToDisplayNumber(DateTime.Now.ToString("HH:mm:ss")) + @"   " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(DateTime.Today)));
                builder.Append(@"</RECEIPTS> </RECEIPTS>");
            }
            // The footer is appended here on every call, so when PrintDate is 2 it appears twice,
            // once in the date block above as well.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + footer + @"</RECEIPTS>");
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">");
            // LauncherSettings.FooterText is the last text line, and the three closing tags that
            // follow end the markup.
            builder.Append(@"<RECEIPTS fontName=""黑体"" fontSize="""">" + LauncherSettings.FooterText + @"</RECEIPTS>");
            builder.Append(@"</RECEIPTS>");
            builder.Append(@"</RECEIPTS>");
            builder.Append(@"</RECEIPTS>");
            return builder.ToString();
        }
    }
}
