/*
 * Builds a printable receipt as one string by joining fragments from StringTable.StringLookup with
 * values from the shared Utils.DisplayData settings. BuildDocument is the entry point. It calls
 * BuildHeader first, and that call chooses a set of five fonts for the print type and hands them
 * back through an out array. Those same fonts are then used for every body cell, passed to
 * BuildSignatureRow for signature cells, and passed to BuildFooter, so the header must be built
 * before anything else. Thermal prints follow a separate branch from A4 and A5 in both the header
 * and the footer.
 */
using ValdaLor.Code;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace PrintReports
{
    /// <summary>
    /// Every member is static and the class holds no state of its own; it relies on the static
    /// helpers of Reporting.ReceiptLayout for contact lines, font-wrapped text and font
    /// descriptions.
    /// </summary>
    class ReceiptPrinter : Reporting.ReceiptLayout
    {

        /// <summary>
        /// Returns the header text and always allocates a new five-entry font array in the out
        /// parameter. A4 copies display fonts 0 to 4, A5 copies 5 to 9 and Thermal copies 10 to 14.
        /// Any other print type leaves all five entries null and the size strings empty, and the
        /// header is still assembled from those values.
        /// </summary>
        protected static string BuildHeader(ValdaLor.Code.PrintTypes printType, out Font[] fonts)
        {
            // Keeps one reference to the shared display settings for the whole method, so every
            // colour, flag and text below is read from the same object.
            ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
            // The slot positions matter to the callers: slots 1 and 2 format the telephone and
            // address text in the footer, slot 3 formats signature labels, slot 4 feeds the body's
            // font description, and body cells choose a slot by their rank.
            fonts = new Font[5];
            // These three stay empty unless a case below assigns them; Thermal sets only the logo
            // size, because its branch never uses the header height or width.
            string headerHeight = "";
            string logoSize = "";
            string headerWidth = "";
            switch (printType)
            {
                // 根据不同单据类型面单，进行内容响应式展示
                case ValdaLor.Code.PrintTypes.A4:
                    fonts[0] = display.Fonts[0];
                    fonts[1] = display.Fonts[1];
                    fonts[2] = display.Fonts[2];
                    fonts[3] = display.Fonts[3];
                    fonts[4] = display.Fonts[4];
                    // For A4 and A5 the header height and width are fixed table strings, while the
                    // logo size comes from the display settings.
                    headerHeight = StringTable.StringLookup.Get(unchecked(122069316 - -178026615) ^ 300094843);
                    logoSize = display.LogoSizeA4;
                    headerWidth = StringTable.StringLookup.Get(-560434145 ^ -560462759);
                    break;
                case ValdaLor.Code.PrintTypes.A5:
                    fonts[0] = display.Fonts[5];
                    fonts[1] = display.Fonts[6];
                    fonts[2] = display.Fonts[7];
                    fonts[3] = display.Fonts[8];
                    fonts[4] = display.Fonts[9];
                    headerHeight = StringTable.StringLookup.Get(1106961966 ^ 1106963196);
                    logoSize = display.LogoSizeA5;
                    headerWidth = StringTable.StringLookup.Get(413734169 ^ 413752113);
                    break;
                // Thermal takes its logo size from LogoSizeFish and leaves the header height and
                // width empty; those values are only spliced in by the non-thermal branch below.
                case ValdaLor.Code.PrintTypes.Thermal:
                    fonts[0] = display.Fonts[10];
                    fonts[1] = display.Fonts[11];
                    fonts[2] = display.Fonts[12];
                    fonts[3] = display.Fonts[13];
                    fonts[4] = display.Fonts[14];
                    logoSize = display.LogoSizeFish;
                    break;
                default:
                    break;
            }
            // The contact lines are built once, from the chosen fonts and logo size, before the
            // builder starts, and both branches below insert the same text.
            string contactLines = Reporting.ReceiptLayout.BuildContactLines(fonts, logoSize);
            StringBuilder builder = new StringBuilder();
            // These two opening fragments are shared by all print types.
            builder.Append(StringTable.StringLookup.Get(-1487226512 >> 4 ^ -92939519));
            builder.Append(StringTable.StringLookup.Get(unchecked(-(-1845776342)) ^ 1845771928));
            // The thermal style block uses only the Line setting, while the A4/A5 block also
            // splices in the even-row, odd-row, header and title background colours.
            if (printType == ValdaLor.Code.PrintTypes.Thermal)
            {
                builder.Append(StringTable.StringLookup.Get(-884741172 ^ -884762902) + display.Line + StringTable.StringLookup.Get(651850920 ^ 651822362));
                builder.Append(StringTable.StringLookup.Get(-1819384317 ^ -1819327249));
                builder.Append(StringTable.StringLookup.Get(~851757534 ^ -851752925));
                builder.Append(StringTable.StringLookup.Get(1469290837 >> 5 ^ 45933296));
                builder.Append(StringTable.StringLookup.Get(unchecked(-(528436732)) ^ -528429966));
                builder.Append(StringTable.StringLookup.Get(2087946958 >> 1 ^ 1043971017));
                builder.Append(StringTable.StringLookup.Get(-913660709 ^ -913647055));
                builder.Append(StringTable.StringLookup.Get(1863159295 ^ 578739221 ^ 1299394324));
                builder.Append(StringTable.StringLookup.Get(~1922915738 ^ -1922858577));
                builder.Append(StringTable.StringLookup.Get(-727851723 ^ -727908629));
                builder.Append(StringTable.StringLookup.Get(-1865362481 << 6 ^ 875943894));
            }
            else
            {
                // Each colour value sits between a fixed opening and closing fragment;
                // BackColorHeader and BackColorTitle are each inserted more than once, so changing
                // one setting affects several places in the style block.
                builder.Append(StringTable.StringLookup.Get(~-1173023717 ^ 1173002886) + display.BackColorEven + StringTable.StringLookup.Get(-884741172 ^ -884761986));
                builder.Append(unchecked(StringTable.StringLookup.Get(-1144330031 + 996196857 ^ -148120714) + display.BackColorOdd + StringTable.StringLookup.Get(-90010482 + 1933525012 ^ 1843510544)));
                builder.Append(StringTable.StringLookup.Get(-1474081986 ^ -1474086604) + display.Line + StringTable.StringLookup.Get(1838428144 << 4 ^ -649949518));
                builder.Append(StringTable.StringLookup.Get(1293402084 ^ 1293327310));
                builder.Append(StringTable.StringLookup.Get(567480967 ^ 567424767));
                builder.Append(StringTable.StringLookup.Get(532907672 ^ 532849246));
                builder.Append(StringTable.StringLookup.Get(-1981126838 >> 1 ^ -990556761));
                builder.Append(StringTable.StringLookup.Get(1761746341 ^ 1761767269) + display.BackColorHeader + StringTable.StringLookup.Get(~-1173023717 ^ 1173002488));
                builder.Append(StringTable.StringLookup.Get(unchecked(-1144330031 + 996196857) ^ -148205714) + display.BackColorHeader + StringTable.StringLookup.Get(1199729221 ^ 1199708505));
                builder.Append(StringTable.StringLookup.Get(651850920 ^ 651822976) + display.BackColorTitle + StringTable.StringLookup.Get(594959641 ^ 594947589));
                builder.Append(StringTable.StringLookup.Get(unchecked(-(1495719481)) ^ -1495792581) + display.BackColorTitle + StringTable.StringLookup.Get(~-1173023717 ^ 1173002488));
                builder.Append(StringTable.StringLookup.Get(-1264850907 ^ -1264871717));
                builder.Append(StringTable.StringLookup.Get(957002023 ^ 957060887) + display.BackColorHeader + StringTable.StringLookup.Get(-928924312 ^ -928919948));
                builder.Append(StringTable.StringLookup.Get(~-819595792 ^ 819670123) + display.BackColorTitle + StringTable.StringLookup.Get(1451490294 << 3 ^ -1272992596));
                builder.Append(StringTable.StringLookup.Get(-1867941432 ^ -1868013708) + display.BackColorOdd + StringTable.StringLookup.Get(1931120630 ^ 1931148522));
            }
            // These fragments close the style section for both branches and precede the header
            // content.
            builder.Append(StringTable.StringLookup.Get(75440181 >> 4 ^ 4686215));
            builder.Append(StringTable.StringLookup.Get(~2020593034 ^ -2020589143));
            // The thermal header carries only the contact lines; the thermal logo and date are
            // added at the end by BuildFooter instead.
            if (printType == ValdaLor.Code.PrintTypes.Thermal)
            {
                builder.Append(StringTable.StringLookup.Get(-1502445994 ^ -1502476688));
                builder.Append(StringTable.StringLookup.Get(1931120630 ^ 1931147682) + contactLines + StringTable.StringLookup.Get(-1640046429 ^ -1640065513));
            }
            else
            {
                // PrintDateColor equal to 1 switches to the alternative colour fragment; any other
                // value keeps this default.
                string dateColor = StringTable.StringLookup.Get(775450077 >> 4 ^ 48493893);
                if (display.PrintDateColor == 1)
                {
                    dateColor = StringTable.StringLookup.Get(~422757598 ^ -422754149);
                }
                builder.Append(StringTable.StringLookup.Get(-1063306445 ^ -1063301295));
                // The logo cell is sized by the type-specific width and height and points at
                // Branding.LauncherSettings.LogoPath.
                builder.Append(StringTable.StringLookup.Get(~422757598 ^ -422752721) + headerWidth + StringTable.StringLookup.Get(~422757598 ^ -422752759) + headerHeight + StringTable.StringLookup.Get(-1867941432 ^ -1867969480) + Branding.LauncherSettings.LogoPath + StringTable.StringLookup.Get(-1249287717 ^ -1249306681));
                builder.Append(StringTable.StringLookup.Get(-560434145 ^ -560463285) + contactLines + StringTable.StringLookup.Get(-175164078 ^ -175160346));
                // The cell after the contact lines reuses the same width and height as the logo
                // cell and takes the chosen date colour.
                builder.Append(StringTable.StringLookup.Get(527889324 ^ 1055267744 ^ 563125506) + headerWidth + StringTable.StringLookup.Get(1451490294 << 3 ^ -1272993128) + headerHeight + StringTable.StringLookup.Get(532907672 ^ 532934746) + dateColor + StringTable.StringLookup.Get(60345478 ^ 60340808));
                // PrintDate equal to 2 puts the date into this header for A4 and A5; for Thermal
                // the same flag is checked in BuildFooter. Any other value prints no date.
                if (display.PrintDate == 2)
                {
                    // The date comes from FormatDisplayDate of DateTime.Today and the time from
                    // DateTime.Now with a table format string, and both go through
                    // ToDisplayNumber. In the header the date comes before the time.
                    builder.Append(
                        StringTable.StringLookup.Get(1996466438 ^ 1996480464)
                        + Formatting.PersianDateHelper.ToDisplayNumber(Formatting.PersianDateHelper.FormatDisplayDate(DateTime.Today))
                        + StringTable.StringLookup.Get(-349202390 ^ -349180208)
                        + Formatting.PersianDateHelper.ToDisplayNumber(DateTime.Now.ToString(StringTable.StringLookup.Get(~1962595311 ^ -1962583270))));
                }
                builder.Append(StringTable.StringLookup.Get(-175164078 ^ -175160346));
            }
            // One closing fragment ends the header for every print type.
            builder.Append(StringTable.StringLookup.Get(~82540543 ^ -82510056));
            return builder.ToString();
        }

        /// <summary>
        /// Builds the closing part of the receipt. It expects the font array filled by BuildHeader,
        /// since the contact block reads slots 1 and 2. The footer width is a fixed table string
        /// per print type and stays empty for any other type.
        /// </summary>
        protected static string BuildFooter(ValdaLor.Code.PrintTypes printType, Font[] fonts)
        {
            ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
            StringBuilder builder = new StringBuilder();
            string footerWidth = "";
            switch (printType)
            {
                case ValdaLor.Code.PrintTypes.A4:
                    footerWidth = StringTable.StringLookup.Get(-204959646 ^ -204956418);
                    break;
                case ValdaLor.Code.PrintTypes.A5:
                    footerWidth = StringTable.StringLookup.Get(-1249287717 ^ -1249284837);
                    break;
                case ValdaLor.Code.PrintTypes.Thermal:
                    footerWidth = StringTable.StringLookup.Get(717096943 >> 3 ^ 89640033);
                    break;
                default:
                    break;
            }
            // The thermal footer holds the optional contact block, the optional date and then the
            // logo, in that order.
            if (printType == ValdaLor.Code.PrintTypes.Thermal)
            {

                // The contact block is written only when Tel or Address equals 3, and each of the
                // two adds its own piece. For example, Tel 3 with Address 1 yields only the
                // telephone line.
                if (display.Tel == 3 || display.Address == 3)
                {
                    string contactText = "";
                    if (display.Tel == 3)
                    {
                        // The telephone text goes through ToDisplayNumber and font slot 1; the
                        // address text below is not converted and uses slot 2.
                        contactText = contactText + Reporting.ReceiptLayout.FormatFontText(fonts[1], Formatting.PersianDateHelper.ToDisplayNumber(display.TelText)) + StringTable.StringLookup.Get(-236857424 ^ -236871350);
                    }
                    if (display.Address == 3)
                    {
                        contactText = contactText + Reporting.ReceiptLayout.FormatFontText(fonts[2], display.AddressText) + StringTable.StringLookup.Get(100404667 ^ 100432705);
                    }
                    builder.Append(StringTable.StringLookup.Get(-1865362481 << 6 ^ 875858918));
                    builder.Append(StringTable.StringLookup.Get(-204959646 ^ -204884102) + contactText + StringTable.StringLookup.Get(532907672 ^ 532934700));
                    builder.Append(StringTable.StringLookup.Get(1838428144 << 4 ^ -649951208));
                }
                // Thermal prints show the date here rather than in the header, with the same
                // PrintDate and PrintDateColor rules.
                if (display.PrintDate == 2)
                {
                    string dateColor = StringTable.StringLookup.Get(unchecked(-(528436732)) ^ -528432740);
                    if (display.PrintDateColor == 1)
                    {
                        dateColor = StringTable.StringLookup.Get(-884741172 ^ -884762506);
                    }
                    // The date block is sized by the thermal footer width from the switch above.
                    builder.Append(StringTable.StringLookup.Get(775450077 >> 4 ^ 48494917) + dateColor + StringTable.StringLookup.Get(847702831 ^ 847670029) + footerWidth + StringTable.StringLookup.Get(1232452478 ^ 1232419648));
                    builder.Append(StringTable.StringLookup.Get(953047377 ^ 953080069));
                    // This places the time before the date, the reverse of the header order, and
                    // the time format string is a different table entry from the header's.
                    builder.Append(StringTable.StringLookup.Get(-1264850907 ^ -1264883511) + Formatting.PersianDateHelper.ToDisplayNumber(DateTime.Now.ToString(StringTable.StringLookup.Get(-1558467492 >> 6 ^ -24372805))) + StringTable.StringLookup.Get(1761746341 ^ 1761779031) + Formatting.PersianDateHelper.ToDisplayNumber(Formatting.PersianDateHelper.FormatDisplayDate(DateTime.Today)));
                    builder.Append(StringTable.StringLookup.Get(unchecked(1071421859 + 1337851101) ^ -1885680186));
                }
                // The logo closes the thermal receipt, sized by the footer width and taken from
                // LauncherSettings.LogoPath, the same path the A4/A5 header uses.
                builder.Append(StringTable.StringLookup.Get(1408768718 ^ 1408801758) + footerWidth + StringTable.StringLookup.Get(unchecked(-(528436732)) ^ -528469036));
                builder.Append(StringTable.StringLookup.Get(1173463166 ^ 1173477278));
                builder.Append(StringTable.StringLookup.Get(-255482580 ^ -2034715428 ^ 1987940772) + Branding.LauncherSettings.LogoPath + StringTable.StringLookup.Get(-255482580 ^ -2034715428 ^ 1987930092));
                builder.Append(StringTable.StringLookup.Get(521594881 ^ 521576441));
                builder.Append(StringTable.StringLookup.Get(~-1173023717 ^ 1173001206));
            }
            else
            {
                // The contact block for A4/A5 follows the same Tel/Address rules as the thermal
                // one, using its own fragments.
                if (display.Tel == 3 || display.Address == 3)
                {
                    string contactText = "";
                    if (display.Tel == 3)
                    {
                        contactText = contactText + Reporting.ReceiptLayout.FormatFontText(fonts[1], Formatting.PersianDateHelper.ToDisplayNumber(display.TelText)) + StringTable.StringLookup.Get(1451490294 << 3 ^ -1272993462);
                    }
                    if (display.Address == 3)
                    {
                        contactText = contactText + Reporting.ReceiptLayout.FormatFontText(fonts[2], display.AddressText) + StringTable.StringLookup.Get(unchecked(1071421859 + 1337851101) ^ -1885675398);
                    }
                    builder.Append(StringTable.StringLookup.Get(unchecked(-1144330031 + 996196857) ^ -148122900));
                    builder.Append(StringTable.StringLookup.Get(179208901 >> 4 ^ 11178144) + contactText + StringTable.StringLookup.Get(-1756992086 ^ -1757013218));
                    builder.Append(StringTable.StringLookup.Get(-1264850907 ^ -1264869571));
                }
                // BuildWebFooter with the type's width takes the place of the thermal date and
                // logo; A4/A5 footers print no date even when PrintDate is 2.
                builder.Append(Reporting.ReceiptLayout.BuildWebFooter(footerWidth));
            }
            // This closing fragment ends the footer in both branches.
            builder.Append(StringTable.StringLookup.Get(864743698 >> 5 ^ 27004134));
            return builder.ToString();
        }


        /// <summary>
        /// Builds the signature area for the sign description at signIndex. leftSpan and rightSpan
        /// are written as decimal text into the two cells of each row, and every label uses font
        /// slot 3. SignCount values 1 to 4 produce one row for 1 or 2 and two rows for 3 or 4; any
        /// other value returns an empty string. fullRow changes which label carries the signature
        /// image.
        /// </summary>
        protected static string BuildSignatureRow(ValdaLor.Code.DisplayInfo display, Font[] fonts, int leftSpan, int rightSpan, bool fullRow, int signIndex)
        {
            ValdaLor.Classes.SignDesc signDesc = display.SignDescList[signIndex];
            StringBuilder builder = new StringBuilder();
            // This default fragment stands in for the image when SignDigitalEnable is off; when it
            // is on, the fragment is replaced by one built around
            // LauncherSettings.ExecutableDirectory.
            string signImage = StringTable.StringLookup.Get(-1264850907 ^ -1264922741);
            if (signDesc.SignDigitalEnable)
            {
                signImage = StringTable.StringLookup.Get(unchecked(-(-1446219904)) ^ 1446164310) + Branding.LauncherSettings.ExecutableDirectory + StringTable.StringLookup.Get(1232452478 ^ 1232376618);
            }
            // In the full-row layout the image goes with the last label of the first row. With two
            // labels, Sign1 stays plain and Sign2 gets the image, and with one label Sign1 carries
            // it.
            if (fullRow)
            {
                int signCount = signDesc.SignCount;
                switch (signCount)
                {
                    case 1:
                        builder.Append(StringTable.StringLookup.Get(~851757534 ^ -851754559));
                        // With a single label, Sign1 and the image fill the left cell, and the
                        // right cell gets only its span and no text.
                        builder.Append(StringTable.StringLookup.Get(536192941 ^ 501957910 ^ 35637823) + leftSpan.ToString() + StringTable.StringLookup.Get(-1446341378 ^ -1446265788) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign1) + StringTable.StringLookup.Get(1173463166 ^ 1173476996) + signImage + StringTable.StringLookup.Get(323089317 ^ 323061009));
                        builder.Append(StringTable.StringLookup.Get(1144799035 ^ 1144854463) + rightSpan.ToString() + StringTable.StringLookup.Get(-1487226512 >> 4 ^ -93027635));
                        builder.Append(StringTable.StringLookup.Get(-2010869095 ^ -2010847903));
                        break;
                    case 2:
                        builder.Append(StringTable.StringLookup.Get(-349202390 ^ -349179958));
                        builder.Append(StringTable.StringLookup.Get(unchecked(122069316 - -178026615) ^ 300036415) + leftSpan.ToString() + StringTable.StringLookup.Get(971577534 ^ 971517956) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign1) + StringTable.StringLookup.Get(1199729221 ^ 1199784133));
                        builder.Append(string.Concat(new string[] {StringTable.StringLookup.Get(1011280916 - 466092536 ^ 545243800), rightSpan.ToString(), StringTable.StringLookup.Get(-913660709 ^ -913600923), Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign2), StringTable.StringLookup.Get(-1380076831 + 395487597 ^ -984601932), signImage, StringTable.StringLookup.Get(2087946958 >> 1 ^ 1043968979)}));
                        builder.Append(StringTable.StringLookup.Get(unchecked(-(-1569126387)) ^ 1569095691));
                        break;
                    case 3:
                        builder.Append(StringTable.StringLookup.Get(unchecked(-1179029347 - 361850386) ^ -1540850325));
                        // Three labels give two rows: Sign1 and Sign2 with the image, then Sign3
                        // on the left with an empty right cell. The second row never repeats the
                        // image.
                        builder.Append(StringTable.StringLookup.Get(-153911825 ^ -153987733) + leftSpan.ToString() + StringTable.StringLookup.Get(1451490294 << 3 ^ -1273039094) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign1) + StringTable.StringLookup.Get(1144799035 ^ 1144853947));
                        builder.Append(StringTable.StringLookup.Get(-1865362481 << 6 ^ 875944772) + rightSpan.ToString() + StringTable.StringLookup.Get(1991321002 ^ 121552107 ^ 1905177599) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign2) + StringTable.StringLookup.Get(-1292407088 ^ -1292429270) + signImage + StringTable.StringLookup.Get(1050471244 ^ -698169366 ^ -385983982));
                        builder.Append(StringTable.StringLookup.Get(-84099230 ^ -84096870));
                        builder.Append(StringTable.StringLookup.Get(unchecked(-(698504954)) ^ -698491162));
                        builder.Append(StringTable.StringLookup.Get(-1285994703 ^ -1286049867) + leftSpan.ToString() + StringTable.StringLookup.Get(~-1173023717 ^ 1173078878) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign3) + StringTable.StringLookup.Get(-1766739633 ^ -1766810673));
                        builder.Append(StringTable.StringLookup.Get(unchecked(1064469112 - 706941484) ^ 357456072) + rightSpan.ToString() + StringTable.StringLookup.Get(-1292407088 ^ -1292482678));
                        builder.Append(StringTable.StringLookup.Get(unchecked(-(92376904)) ^ -92403904));
                        break;
                    case 4:
                        builder.Append(StringTable.StringLookup.Get(-204959646 ^ -204937342));
                        // Four labels fill both rows, with the image only beside Sign2 in the
                        // first row.
                        builder.Append(StringTable.StringLookup.Get(-2147363801 ^ -2147418973) + leftSpan.ToString() + StringTable.StringLookup.Get(1370066687 ^ 1370007109) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign1) + StringTable.StringLookup.Get(-153911825 ^ -153987217));
                        builder.Append(StringTable.StringLookup.Get(-716361895 ^ -716437539) + rightSpan.ToString() + StringTable.StringLookup.Get(-153911825 ^ -153987247) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign2) + StringTable.StringLookup.Get(unchecked(-(732825126)) ^ -732852448) + signImage + StringTable.StringLookup.Get(1991321002 ^ 121552107 ^ 1905258485));
                        builder.Append(StringTable.StringLookup.Get(unchecked(-(732825126)) ^ -732852702));
                        builder.Append(StringTable.StringLookup.Get(971577534 ^ 971599710));
                        builder.Append(StringTable.StringLookup.Get(-153911825 ^ -153987733) + leftSpan.ToString() + StringTable.StringLookup.Get(1991321002 ^ 121552107 ^ 1905177083) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign3) + StringTable.StringLookup.Get(1232452478 ^ 1232376318));
                        builder.Append(StringTable.StringLookup.Get(-175164078 ^ -175235626) + rightSpan.ToString() + StringTable.StringLookup.Get(-1355742519 ^ -1355798409) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign4) + StringTable.StringLookup.Get(unchecked(-32106298 - -1335711174) ^ 1303528460));
                        builder.Append(StringTable.StringLookup.Get(~-1535840799 ^ 1535862246));
                        break;
                }
            }
            else
            {
                // In the split layout the image always goes with Sign1. For two labels the result
                // is Sign1 with the image and Sign2 plain, which is the mirror of the full-row
                // case.
                switch (signDesc.SignCount)
                {
                    case 1:
                        builder.Append(StringTable.StringLookup.Get(unchecked(1011280916 - 466092536) ^ 545168892));
                        builder.Append(StringTable.StringLookup.Get(1133418309 ^ 1133494209) + leftSpan.ToString() + StringTable.StringLookup.Get(1825818237 ^ -1803861312 ^ -123098105) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign1) + StringTable.StringLookup.Get(unchecked(-(-1845776342)) ^ 1845770540) + signImage + StringTable.StringLookup.Get(1761746341 ^ 1761766161));
                        builder.Append(StringTable.StringLookup.Get(-1531508853 ^ -1186294726 ^ 503102261) + rightSpan.ToString() + StringTable.StringLookup.Get(unchecked(-1179029347 - 361850386) ^ -1540807727));
                        builder.Append(StringTable.StringLookup.Get(unchecked(-(-1569126387)) ^ 1569095691));
                        break;
                    case 2:
                        builder.Append(StringTable.StringLookup.Get(unchecked(-(1473226438)) ^ -1473237286));
                        builder.Append(StringTable.StringLookup.Get(406833034 ^ 406777614) + leftSpan.ToString() + StringTable.StringLookup.Get(-1063306445 ^ -1063382135) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign1) + StringTable.StringLookup.Get(-178647808 ^ -178619398) + signImage + StringTable.StringLookup.Get(unchecked(-(-1569126387)) ^ 1569096007));
                        builder.Append(StringTable.StringLookup.Get(-913660709 ^ -913601441) + rightSpan.ToString() + StringTable.StringLookup.Get(unchecked(1064469112 - 706941484) ^ 357456626) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign2) + StringTable.StringLookup.Get(527889324 ^ 1055267744 ^ 563200652));
                        builder.Append(StringTable.StringLookup.Get(unchecked(-(732825126)) ^ -732852702));
                        break;
                    case 3:
                        // For three labels, Sign1 with the image and Sign2 make the first row, and
                        // Sign3 sits alone on the left of the second.
                        builder.Append(StringTable.StringLookup.Get(-2147363801 ^ -2147376185));
                        builder.Append(StringTable.StringLookup.Get(-2147363801 ^ -2147418973) + leftSpan.ToString() + StringTable.StringLookup.Get(-880377517 ^ -880301591) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign1) + StringTable.StringLookup.Get(2002443517 ^ 74796574 ^ 1932518425) + signImage + StringTable.StringLookup.Get(-1981126838 >> 1 ^ -990558959));
                        builder.Append(StringTable.StringLookup.Get(1370066687 ^ 1370007163) + rightSpan.ToString() + StringTable.StringLookup.Get(-349202390 ^ -349261164) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign2) + StringTable.StringLookup.Get(413734169 ^ 413679513));
                        builder.Append(StringTable.StringLookup.Get(~82540543 ^ -82509832));
                        builder.Append(StringTable.StringLookup.Get(-769941800 ^ -769922760));
                        builder.Append(StringTable.StringLookup.Get(unchecked(1064469112 - 706941484) ^ 357456072) + leftSpan.ToString() + StringTable.StringLookup.Get(-255482580 ^ -2034715428 ^ 1987852618) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign3) + StringTable.StringLookup.Get(100404667 ^ 100476731));
                        builder.Append(StringTable.StringLookup.Get(567480967 ^ 567425539) + rightSpan.ToString() + StringTable.StringLookup.Get(-884741172 ^ -884817258));
                        builder.Append(StringTable.StringLookup.Get(1825818237 ^ -1803861312 ^ -123145403));
                        break;
                    case 4:
                        // For four labels, the first row is Sign1 with the image and Sign2, and
                        // the second row is Sign3 and Sign4 without an image.
                        builder.Append(StringTable.StringLookup.Get(978109719 ^ 978105079));
                        builder.Append(StringTable.StringLookup.Get(-1264850907 ^ -1264926559) + leftSpan.ToString() + StringTable.StringLookup.Get(-1490051025 >> 1 ^ -745080659) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign1) + StringTable.StringLookup.Get(-1766739633 ^ -1766733899) + signImage + StringTable.StringLookup.Get(unchecked(-472077227 + 499619472) ^ 27538513));
                        builder.Append(StringTable.StringLookup.Get(-928924312 ^ -928999956) + rightSpan.ToString() + StringTable.StringLookup.Get(-1550763025 ^ -1550839471) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign2) + StringTable.StringLookup.Get(-1865362481 << 6 ^ 875944256));
                        builder.Append(StringTable.StringLookup.Get(-1249287717 ^ -1249307101));
                        builder.Append(StringTable.StringLookup.Get(75440181 >> 4 ^ 4687331));
                        builder.Append(StringTable.StringLookup.Get(-236857424 ^ -236912844) + leftSpan.ToString() + StringTable.StringLookup.Get(1451490294 << 3 ^ -1273039094) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign3) + StringTable.StringLookup.Get(-1865362481 << 6 ^ 875944256));
                        builder.Append(StringTable.StringLookup.Get(-1247591986 ^ -1247647414) + rightSpan.ToString() + StringTable.StringLookup.Get(1863159295 ^ 578739221 ^ 1299348308) + Reporting.ReceiptLayout.FormatFontText(fonts[3], signDesc.Sign4) + StringTable.StringLookup.Get(-175164078 ^ -175235118));
                        builder.Append(StringTable.StringLookup.Get(~1962595311 ^ -1962583064));
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Assembles the whole receipt: the header, then one row per inner list of rows with one
        /// cell per Notice, then the closing body fragment and the footer. signIndex picks the sign
        /// description both for the SignEnable check here and inside BuildSignatureRow.
        /// </summary>
        public static string BuildDocument(List<List<Notifications.Notice>> rows, ValdaLor.Code.PrintTypes printType, int signIndex)
        {
            ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
            ValdaLor.Classes.SignDesc signDesc = display.SignDescList[signIndex];
            Font[] fonts;
            StringBuilder builder = new StringBuilder();
            // This must come first: it fills the fonts array that every later step indexes.
            builder.Append(BuildHeader(printType, out fonts));
            if (printType == ValdaLor.Code.PrintTypes.Thermal)
            {
                // Thermal output splices FishWidth in as raw text and also parses it as an int for
                // FormatRepeatedFont, so a non-numeric FishWidth makes int.Parse throw a
                // FormatException.
                builder.Append(StringTable.StringLookup.Get(-1292407088 ^ -1292430870) + display.FishWidth + StringTable.StringLookup.Get(594959641 ^ 594944579) + Reporting.ReceiptLayout.FormatRepeatedFont(fonts[4], int.Parse(display.FishWidth)) + StringTable.StringLookup.Get(-255482580 ^ -2034715428 ^ 1987929700));
            }
            else
            {
                // A4/A5 output describes font slot 4 here instead of the width-based thermal line.
                builder.Append(StringTable.StringLookup.Get(-1380076831 + 395487597 ^ -984601736) + Reporting.ReceiptLayout.DescribeFont(fonts[4]) + StringTable.StringLookup.Get(-(-1125924511) ^ 1125927179));
            }
            foreach (List<Notifications.Notice> line in rows)
            {
                // Each inner list opens its own row and is closed after its cells, even when the
                // loop over cells exits early.
                builder.Append(StringTable.StringLookup.Get(-1355742519 ^ -1355713239));
                foreach (Notifications.Notice line_item in line)
                {
                    // Both signature cell types are handed to BuildSignatureRow; SignatureFull
                    // selects the full-row layout and SignatureSplit the split layout.
                    if (line_item.Type == Notifications.CellAlignment.SignatureFull || line_item.Type == Notifications.CellAlignment.SignatureSplit)
                    {
                        // When signatures are disabled, break leaves the inner loop, so this cell
                        // and every later cell of the same row are dropped, while the row's
                        // closing fragment is still appended.
                        if (!signDesc.SignEnable)
                            break;

                        // The cell's level is split into the two spans, with the odd unit going to
                        // the right. For example, level 5 gives 2 and 3, and level 1 gives 0 and
                        // 1.
                        int leftSpan = line_item.GetLevel() / 2;
                        int rightSpan = line_item.GetLevel() - leftSpan;
                        builder.Append(BuildSignatureRow(display, fonts, leftSpan, rightSpan, line_item.Type == Notifications.CellAlignment.SignatureFull, signIndex));
                    }
                    else if (line_item.Text.Trim() == "" && line_item.GetLevel() < 2 && line_item.Type != Notifications.CellAlignment.None && line_item.GetLabel() == "")
                    {
                        // A cell whose text is blank after trimming, whose level is below 2, whose
                        // type is not None and whose label is empty becomes a single fixed
                        // fragment with no text.
                        builder.Append(StringTable.StringLookup.Get(~-1370305984 ^ 1370234389));
                        continue;
                    }
                    else
                    {

                        // A regular cell opens here, and its attributes and content follow before
                        // the closing fragment.
                        builder.Append(StringTable.StringLookup.Get(unchecked(-1144330031 + 996196857) ^ -148209294));

                        // A level above 1 is written as an attribute; a level of 1 or less emits
                        // nothing, and the same rule applies to the priority below.
                        if (line_item.GetLevel() > 1)
                        {
                            builder.Append(StringTable.StringLookup.Get(-1819384317 ^ -1819324991) + line_item.GetLevel().ToString() + StringTable.StringLookup.Get(1408768718 ^ 1408789774));
                        }
                        if (line_item.GetPriority() > 1)
                        {
                            builder.Append(StringTable.StringLookup.Get(-2021976886 ^ -2022031600) + line_item.GetPriority().ToString() + StringTable.StringLookup.Get(-1292407088 ^ -1292429040));
                        }
                        // A labelled cell writes its label and wraps its text in the font slot
                        // chosen by GetRank, so the rank must be 0 to 4 or the index throws.
                        // Unlabelled text goes through ToDisplayNumber but gets no font wrapping.
                        if (line_item.GetLabel() != "")
                        {
                            builder.Append(StringTable.StringLookup.Get(unchecked(-32106298 - -1335711174) ^ 1303601292) + line_item.GetLabel() + StringTable.StringLookup.Get(1320793573 >> 5 ^ 41269819));
                            builder.Append(Reporting.ReceiptLayout.FormatFontText(fonts[line_item.GetRank()], Formatting.PersianDateHelper.ToDisplayNumber(line_item.Text)));
                        }
                        else
                        {
                            builder.Append(StringTable.StringLookup.Get(-1756992086 ^ -1757013442) + Formatting.PersianDateHelper.ToDisplayNumber(line_item.Text));
                        }
                        // The same closing fragment ends both labelled and unlabelled cells.
                        builder.Append(StringTable.StringLookup.Get(-754153088 ^ -754122956));
                    }
                }
                builder.Append(StringTable.StringLookup.Get(-1249287717 ^ -1249307101));
            }
            // The body is closed before the footer, which reuses the fonts chosen by BuildHeader.
            builder.Append(StringTable.StringLookup.Get(-1446341378 ^ -1446318868));
            builder.Append(BuildFooter(printType, fonts));
            return builder.ToString();
        }
    }
}
