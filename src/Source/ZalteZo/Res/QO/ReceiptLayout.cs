/*
 * Builds the text of printed receipts and invoices by joining fragments from
 * StringLookup.WLwPSz9dCRr with fonts, colours, logo paths, titles and contact details read from
 * Utils.DisplayData and LauncherSettings. The small font helpers wrap a value in family, size and
 * bold or italic fragments, and ParseFont turns a font description string back into a Font. The
 * style, header and footer builders each pick one five-font set: entries 0–4 of display.Fonts for
 * thermal and 5–9 for paper in the thermal-aware builders, and entries 10–14 in the alternate
 * style sheet and the fish logo block. They hand the set back through an out parameter together
 * with a header background value, so the caller can reuse both. BuildFullTableDocument joins these
 * pieces in a fixed order: receipt header, title and column rows, data rows, optional summary
 * rows, signatures, contact block and web footer.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using ValdaLor.Code;
using Branding;
using Formatting;
using StringTable;

namespace Reporting
{
    /// <summary>
    /// قالب‌بندی اسناد چاپی فاکتور
    /// </summary>
    internal class ReceiptLayout {

        /// <summary>
        /// الگوی قالب‌بندی فونت
        /// </summary>
        /// <param name="font">ورودی نوع فونت</param>
        /// <param name="text">ورودی متن</param>
        /// <param name="align">ورودی نوع تراز</param>
        /// <returns>خروجی رشته قالب‌بندی</returns>
        public static string FrmFont(Font font, string text, string align)
        {
            // The text is wrapped in fragments carrying the font family name, size and align
            // value. A null font throws a NullReferenceException here, before anything has been
            // built.
            string rs = StringLookup.WLwPSz9dCRr(-1217107763 << 5 ^ -293003078) + font.FontFamily.Name;
            // Size is written with float.ToString() under the current culture, so a size of 8.25
            // comes out as 8,25 on a machine whose culture uses a comma as decimal separator;
            // ParseFont reads with the invariant culture.
            rs = rs + StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698773420) + font.Size.ToString() + StringLookup.WLwPSz9dCRr(521594881 ^ 521326961);
            // align is copied in exactly as given, with no check on its value.
            rs = rs + StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990836117) + align + StringLookup.WLwPSz9dCRr(-1531508853 ^ -1186294726 ^ 503178623);

            // Openers are added bold first, then italic, and the closers after the text run italic
            // first, then bold, so the two pairs nest around the text instead of overlapping.
            if(font.Bold)
            {
                rs += StringLookup.WLwPSz9dCRr(1106961966 ^ 1107222476);
            }
            if(font.Italic)
            {
                rs += StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 26766948);
            }

            // text is inserted unchanged; a null text adds nothing, because C# string
            // concatenation treats null as empty.
            rs += text;

            if(font.Italic)
            {
                rs += StringLookup.WLwPSz9dCRr(-444643988 ^ -444892006);
            }
            if(font.Bold)
            {
                rs += StringLookup.WLwPSz9dCRr(1173463166 ^ 1173723772);
            }

            // Closing fragment of the whole wrapper, added whether or not bold or italic were set.
            rs += StringLookup.WLwPSz9dCRr(567480967 ^ 567748745);

            return rs;
        }

        /// <summary>
        /// الگوی قالب‌بندی متن با فونت
        /// </summary>
        /// <param name="font">ورودی نوع فونت</param>
        /// <param name="text">ورودی متن</param>
        /// <returns>خروجی رشته قالب‌بندی</returns>
        public static string FormatFontText(Font font, string text)
        {
            // Same wrapping as FrmFont without the align fragment. This is the helper that the
            // contact lines, name lines, column titles, summary rows and signature captions use
            // for each styled piece of text.
            string rs = StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063583191) + font.FontFamily.Name;
            rs = rs + StringLookup.WLwPSz9dCRr(~-1535840799 ^ 1536109388) + font.Size.ToString() + StringLookup.WLwPSz9dCRr(~-819595792 ^ 819867695);

            // Bold opens before italic and closes after it, matching the nesting in FrmFont.
            if(font.Bold)
            {
                rs += StringLookup.WLwPSz9dCRr(unchecked(-(-1125924511)) ^ 1125648253);
            }
            if(font.Italic)
            {
                rs += StringLookup.WLwPSz9dCRr(unchecked(-90010482 + 1933525012) ^ 1843787086);
            }

            rs += text;

            if(font.Italic)
            {
                rs += StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 955238823);
            }
            if(font.Bold)
            {
                rs += StringLookup.WLwPSz9dCRr(-667584404 ^ -667860370);
            }

            // Final closing fragment, added for every font, styled or not.
            rs += StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 26766726);

            return rs;
        }

        /// <summary>
        /// الگوی شرح فونت
        /// </summary>
        /// <param name="font">ورودی نوع فونت</param>
        /// <returns>خروجی رشته قالب‌بندی</returns>
        public static string DescribeFont(Font font)
        {
            // Describes the font on its own, with no text inside: family, size, bold and italic
            // markers, then a closing fragment. BuildFullTableDocument uses it for the fifth font
            // of the chosen set.
            string rs = StringLookup.WLwPSz9dCRr(-1819384317 ^ -1819648893) + font.FontFamily.Name
                + StringLookup.WLwPSz9dCRr(1991321002 ^ 121552107 ^ 1904975891) + font.Size.ToString()
                + StringLookup.WLwPSz9dCRr(978109719 ^ 977862587);

            // Bold and italic each add one marker fragment here and nothing is closed afterwards,
            // unlike the text wrappers above.
            if(font.Bold)
            {
                rs += StringLookup.WLwPSz9dCRr(~-1590342699 ^ 1590595270);
            }
            if(font.Italic)
            {
                rs += StringLookup.WLwPSz9dCRr(unchecked(-(1495719481)) ^ -1495459119);
            }

            rs += StringLookup.WLwPSz9dCRr(-1474081986 ^ -1473810308);

            return rs;
        }

        /// <summary>
        /// الگوی قالب‌بندی سایز متن
        /// </summary>
        /// <param name="font">نوع فونت</param>
        /// <param name="width">اندازه عرض</param>
        /// <param name="height">اندازه ارتفاع</param>
        /// <param name="size">اندازه</param>
        /// <returns>رشته قالب‌بندی شده</returns>
        public static string FrmSize(Font font, int width, int height, int size)
        {
            // Same family and size prefix as DescribeFont, extended with bold and italic markers
            // and then width, height and size values.
            string rs = StringLookup.WLwPSz9dCRr(-175164078 ^ -175435822) + font.FontFamily.Name
                + StringLookup.WLwPSz9dCRr(1689143539 ^ 1688891809) + font.Size.ToString()
                + StringLookup.WLwPSz9dCRr(1199729221 ^ 1199984873);

            if(font.Bold)
            {
                rs += StringLookup.WLwPSz9dCRr(1106961966 ^ 1107221698);
            }
            if(font.Italic)
            {
                rs += StringLookup.WLwPSz9dCRr(1451490294 << 3 ^ -1273240410);
            }
            // A zero width leaves the width fragment out entirely, while height and size are
            // always written, even when zero. Example: width 0, height 40, size 12 gives only the
            // height 40 and size 12 parts; width 300 adds a 300 part before them.
            if(width != 0)
            {
                rs = rs + StringLookup.WLwPSz9dCRr(~-687691223 ^ 687634486) + width.ToString() + StringLookup.WLwPSz9dCRr(1863159295 ^ 578739221 ^ 1299671714);
            }
            rs = rs + StringLookup.WLwPSz9dCRr(unchecked(-626710443 + -1729974206) ^ 1938023365) + height.ToString() + StringLookup.WLwPSz9dCRr(830642206 << 5 ^ 811022472);
            rs = rs + StringLookup.WLwPSz9dCRr(-1490051025 >> 1 ^ -745280665) + size.ToString() + StringLookup.WLwPSz9dCRr(-415389639 ^ -415657103);

            // Closing fragment, added after the size value in every case.
            rs += StringLookup.WLwPSz9dCRr(1133418309 ^ 1133161479);

            return rs;
        }

        /// <summary>
        /// الگوی قالب‌بندی خطوط
        /// </summary>
        /// <param name="font">نوع فونت</param>
        /// <param name="size">اندازه</param>
        /// <returns>رشته قالب‌بندی شده</returns>
        public static string FormatRepeatedFont(Font font, int size)
        {
            // The size argument is written twice in a row, each time between its own fragments,
            // after the font size; the bold and italic markers come after both copies.
            string rs = StringLookup.WLwPSz9dCRr(100404667 ^ 100153147) + font.FontFamily.Name
                + StringLookup.WLwPSz9dCRr(957002023 ^ 957253749) + font.Size.ToString()
                + StringLookup.WLwPSz9dCRr(60345478 ^ 60618516) + size.ToString()
                + StringLookup.WLwPSz9dCRr(75440181 >> 4 ^ 4442601) + size.ToString()
                + StringLookup.WLwPSz9dCRr(-1648609020 ^ 1807172435 ^ -166772449);

            if(font.Bold)
            {
                rs += StringLookup.WLwPSz9dCRr(-1766739633 ^ -1766487133);
            }
            if(font.Italic)
            {
                rs += StringLookup.WLwPSz9dCRr(unchecked(1011280916 - 466092536) ^ 544919818);
            }

            // Closing fragment added for every font, whatever its style.
            rs += StringLookup.WLwPSz9dCRr(-884741172 ^ -884486002);

            return rs;
        }

        /// <summary>
        /// تبدیل متن شرح فونت به فونت
        /// </summary>
        /// <param name="value">ورودی متن فونت</param>
        /// <returns>خروجی فونت</returns>
        public static Font ParseFont(string value)
        {
            // Parses with the invariant culture, so the size must use a dot as decimal separator
            // whatever the machine culture is.
            CultureInfo culture = CultureInfo.InvariantCulture;
            string text = value;
            // Null or blank input returns null instead of a Font, so callers must handle a null
            // result.
            if(text == null)
            {
                return null;
            }
            string trimmed = text.Trim();
            if(trimmed.Length == 0)
            {
                return null;
            }

            // Candidate separators in priority order: Arabic semicolon, semicolon, the first
            // character of the invariant culture's list separator, then comma.
            char[] separators = new char[] { '؛', ';', culture.TextInfo.ListSeparator[0], ',' };
            char separator = separators[0];
            string familyName = trimmed;
            string styleText = null;
            // Defaults used when parts are missing: 8.25 points, regular style, point units. unit
            // is assigned only here, so every Font returned by this method is measured in points.
            float size = 8.25f;
            FontStyle style = FontStyle.Regular;
            GraphicsUnit unit = GraphicsUnit.Point;
            int index = -1;

            // Takes the first candidate that occurs after position 0; a separator at position 0
            // does not count and the next candidate is tried. Example: "Tahoma; 9pt" has no Arabic
            // semicolon (index -1), then ';' at index 6, so the loop stops with separator ';' and
            // index 6.
            foreach(char candidate in separators)
            {
                index = trimmed.IndexOf(candidate);
                separator = candidate;
                if(index > 0)
                {
                    break;
                }
            }

            // With no usable separator the whole trimmed string becomes the family name, and size
            // and style keep their defaults. Example: "Tahoma" gives Tahoma, 8.25 points, regular.
            if(index > 0)
            {
                familyName = trimmed.Substring(0, index);
                // A separator as the last character leaves only the family name; nothing after it
                // is parsed and the defaults stay.
                if(index < trimmed.Length - 1)
                {
                    // Looks for the style marker anywhere in the trimmed string. When found, the
                    // style part runs from the marker to the end, and the size part is only what
                    // lies between the separator and the marker.
                    int styleIndex = trimmed.IndexOf(StringLookup.WLwPSz9dCRr(-884741172 ^ -884816278));
                    string sizeText;
                    if(styleIndex != -1)
                    {
                        styleText = trimmed.Substring(styleIndex, trimmed.Length - styleIndex);
                        // A style part that does not begin with the expected prefix throws a bare
                        // Exception with no message.
                        if(!styleText.StartsWith(StringLookup.WLwPSz9dCRr(1492218325 ^ 161932888 ^ 1364638251)))
                        {
                            throw new Exception();
                        }
                        sizeText = trimmed.Substring(index + 1, styleIndex - index - 1);
                    }
                    else
                    {
                        sizeText = trimmed.Substring(index + 1, trimmed.Length - index - 1);
                    }

                    string sizeValue = null;
                    string unitText = null;
                    // Splits the size text at its first letter: digits, dots and other non-letters
                    // before it form the number, and the rest is the unit. Example: "9pt" stops at
                    // pos 1, so the number is "9" and the unit "pt"; "12.5" has no letter, so pos
                    // reaches 4 and the whole text is the number.
                    sizeText = sizeText.Trim();
                    int length = sizeText.Length;
                    if(length > 0)
                    {
                        int pos = 0;
                        while(pos < length && !char.IsLetter(sizeText[pos]))
                        {
                            pos++;
                        }
                        // Trimming uses the chosen separator and spaces, so leftover separators
                        // next to the number or unit are dropped before conversion.
                        char[] trimChars = new char[] { separator, ' ' };
                        if(pos > 0)
                        {
                            sizeValue = sizeText.Substring(0, pos).Trim(trimChars);
                        }
                        if(pos < length)
                        {
                            unitText = sizeText.Substring(pos).TrimEnd(trimChars);
                        }
                    }
                    if(sizeValue != null)
                    {
                        // Before conversion, one lookup fragment in the number text is replaced by
                        // another.
                        sizeValue = sizeValue.Replace(StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 955243275),
                            StringLookup.WLwPSz9dCRr(-1544009532 << 3 ^ 532899008));
                    }
                    string[] parts = new string[] { sizeValue, unitText };
                    if(parts[0] != null)
                    {
                        try
                        {
                            // Converts through the float TypeConverter with the invariant culture;
                            // any conversion failure is replaced by a bare Exception, so the
                            // original message is lost.
                            size = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromString(null, culture, parts[0]);
                        }
                        catch
                        {
                            throw new Exception();
                        }
                    }
                    if(styleText != null)
                    {
                        int equalsIndex = styleText.IndexOf(StringLookup.WLwPSz9dCRr(-1247591986 ^ -1247653476));
                        string styles = styleText.Substring(equalsIndex + 1,
                            styleText.Length - StringLookup.WLwPSz9dCRr(880231639 ^ 880175473).Length);
                        // Each name between separators is trimmed and parsed case-insensitively
                        // against FontStyle, and the results are ORed into style, so two names
                        // such as bold and italic give Bold | Italic.
                        foreach(string part in styles.Split(new char[] { separator }))
                        {
                            string styleName = part.Trim();
                            try
                            {
                                style |= (FontStyle)Enum.Parse(typeof(FontStyle), styleName, true);
                            }
                            catch(Exception ex)
                            {
                                // Enum.Parse reports an unknown name with an ArgumentException,
                                // which is turned into a bare Exception here; only an
                                // InvalidEnumArgumentException is rethrown as it is.
                                if(!(ex is InvalidEnumArgumentException))
                                {
                                    throw new Exception();
                                }
                                throw;
                            }
                            // After each name, any bit outside Bold, Italic, Underline and
                            // Strikeout is rejected. Regular is zero and always passes; a numeric
                            // name such as "16" parses to an undefined value and fails here.
                            FontStyle allStyles = FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout;
                            if((style | allStyles) != allStyles)
                            {
                                throw new InvalidEnumArgumentException(StringLookup.WLwPSz9dCRr(406833034 ^ 406584198),
                                    (int)style, typeof(FontStyle));
                            }
                        }
                    }
                }
            }
            // A parsed size of zero or less makes the Font constructor throw an ArgumentException.
            return new Font(familyName, size, style, unit);
        }

        /// <summary>
        /// الگوی برگه رنگ‌ها در فرمت فاکتور
        /// </summary>
        /// <param name="thermal">ورودی وجود چاپش ترمال</param>
        /// <param name="fonts">خروجی آرایه فونت ها</param>
        /// <param name="backHeader">خروجی رنگ پشزمینه هدر</param>
        /// <returns></returns>
        public static string BuildColorStyleSheet(
            bool thermal,
            out Font[] fonts,
            out string backHeader)
        {
            // Reads the shared display settings from Utils.DisplayData; Fonts must hold at least
            // ten entries for this method.
            DisplayInfo display = Utils.DisplayData;
            // Starts with the thermal set (entries 0–4) and the thermal header background, and
            // replaces both only when printing on paper.
            fonts = new Font[5];

            fonts[0] = display.Fonts[0];
            fonts[1] = display.Fonts[1];
            fonts[2] = display.Fonts[2];
            fonts[3] = display.Fonts[3];
            fonts[4] = display.Fonts[4];

            backHeader = StringLookup.WLwPSz9dCRr(unchecked(-964387980 - -229500460) ^ -734884548);

            if(!thermal)
            {	// کاغذی
                fonts[0] = display.Fonts[5];
                fonts[1] = display.Fonts[6];
                fonts[2] = display.Fonts[7];
                fonts[3] = display.Fonts[8];
                fonts[4] = display.Fonts[9];

                backHeader = StringLookup.WLwPSz9dCRr(775450077 >> 4 ^ 48466461);
            }

            StringBuilder sb = new StringBuilder();

            // The style text uses fixed fragments plus the even-row, odd-row, line, header and
            // title colours; the chosen font set is not written into the text, only returned
            // through fonts.
            sb.Append(StringLookup.WLwPSz9dCRr(-1949574969 << 4 ^ -1128399642));
            sb.Append(StringLookup.WLwPSz9dCRr(1408768718 ^ 1408789376));
            sb.Append(StringLookup.WLwPSz9dCRr(953047377 ^ 953034803)
                + display.BackColorEven + StringLookup.WLwPSz9dCRr(-1249287717 ^ -1249308567));
            sb.Append(StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264871015)
                + display.BackColorOdd + StringLookup.WLwPSz9dCRr(unchecked(-(528436732)) ^ -528432202));
            sb.Append(StringLookup.WLwPSz9dCRr(~82540543 ^ -82791398)
                + display.Line + StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446320820));
            sb.Append(StringLookup.WLwPSz9dCRr(-178647808 ^ -178575062));
            sb.Append(StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990636067));
            sb.Append(StringLookup.WLwPSz9dCRr(521594881 ^ 521327757));
            sb.Append(StringLookup.WLwPSz9dCRr(-1949574969 << 4 ^ -1128402318));
            // Header and title colours each appear twice in a row, then header, title and odd-row
            // colours once more; the receipt and invoice headers repeat this same colour order.
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(864239472 + 1412771660) ^ -2017977220)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(-1487226512 >> 4 ^ -92940149));
            sb.Append(StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616896277)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(413734169 ^ 413754885));
            sb.Append(StringLookup.WLwPSz9dCRr(971577534 ^ 971598742)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(unchecked(-964387980 - -229500460) ^ -734858564));
            sb.Append(StringLookup.WLwPSz9dCRr(1996466438 ^ 1996393722)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(1144799035 ^ 1144802343));
            sb.Append(StringLookup.WLwPSz9dCRr(-1919833369 ^ -1919822823));
            sb.Append(StringLookup.WLwPSz9dCRr(-1756992086 ^ -1756935270)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(unchecked(-(1473226438)) ^ -1473238490));
            sb.Append(StringLookup.WLwPSz9dCRr(-1558467492 >> 6 ^ -24295211)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(unchecked(-(-1125924511)) ^ 1125928323));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(528436732)) ^ -528378696)
                + display.BackColorOdd + StringLookup.WLwPSz9dCRr(1863159295 ^ 578739221 ^ 1299391222));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(864239472 + 1412771660) ^ -2017977032));
            sb.Append(StringLookup.WLwPSz9dCRr(2087946958 >> 1 ^ 1043969723));

            return sb.ToString();
        }

        /// <summary>
        /// الگوی برگه رنگ‌های دوم
        /// </summary>
        /// <param name="fonts">خروجی شاخص فونت</param>
        /// <param name="backHeader">خروجی رنگ پشزمینه هدر</param>
        /// <returns></returns>
        public static string BuildAltStyleSheet(
            out Font[] fonts,
            out string backHeader)
        {
            // Uses the third font set (entries 10–14), so Fonts needs at least fifteen entries. Of
            // the colour settings only the line colour is used, and there is no thermal or paper
            // switch.
            DisplayInfo display = Utils.DisplayData;
            fonts = new Font[5];

            fonts[0] = display.Fonts[10];
            fonts[1] = display.Fonts[11];
            fonts[2] = display.Fonts[12];
            fonts[3] = display.Fonts[13];
            fonts[4] = display.Fonts[14];

            // backHeader is a single fixed fragment here, since this sheet has only one variant.
            backHeader = StringLookup.WLwPSz9dCRr(unchecked(1071421859 + 1337851101) ^ -1885693412);

            StringBuilder sb = new StringBuilder();

            sb.Append(StringLookup.WLwPSz9dCRr(323089317 ^ 323060531));
            sb.Append(StringLookup.WLwPSz9dCRr(~1962595311 ^ -1962582690));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-472077227 + 499619472) ^ 27295487)
                + display.Line + StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -385983212));
            sb.Append(StringLookup.WLwPSz9dCRr(1144799035 ^ 1144799545));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(1496740847 + -1885650349) ^ -388904840));
            sb.Append(StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020586493));
            sb.Append(StringLookup.WLwPSz9dCRr(1931120630 ^ 1931145560));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-472077227 + 499619472) ^ 27540495));
            sb.Append(StringLookup.WLwPSz9dCRr(-624332347 ^ -951307975 ^ 495271426));
            sb.Append(StringLookup.WLwPSz9dCRr(1991321002 ^ 121552107 ^ 1905257157));
            sb.Append(StringLookup.WLwPSz9dCRr(-1292407088 ^ -1292428020));

            return sb.ToString();
        }

        /// <summary>
        /// الگوی سربرگ رسید
        /// </summary>
        /// <param name="thermal">ورودی وجود چاپش ترمال</param>
        /// <param name="fonts">شاخص فونت</param>
        /// <param name="backHeader">شاخص پترزمینه هدر</param>
        /// <returns></returns>
        public static string BuildReceiptHeader(bool thermal,
            out Font[] fonts, out string backHeader)
        {
            // Picks fonts, alignment, header background, logo size and size value for thermal or
            // paper, then builds the contact block with that choice before assembling the main
            // text, which embeds the block.
            DisplayInfo display = Utils.DisplayData;
            fonts = new Font[5];

            fonts[0] = display.Fonts[0];
            fonts[1] = display.Fonts[1];
            fonts[2] = display.Fonts[2];
            fonts[3] = display.Fonts[3];
            fonts[4] = display.Fonts[4];

            string alignText = StringLookup.WLwPSz9dCRr(179208901 >> 4 ^ 11199724);
            backHeader = StringLookup.WLwPSz9dCRr(953047377 ^ 953046477);
            // Thermal output starts with LogoSizeA4 and paper switches it to LogoSizeA5, as
            // written here.
            string logoSize = display.LogoSizeA4;
            string sizeText = StringLookup.WLwPSz9dCRr(unchecked(-(-1569126387)) ^ 1569097653);

            if(!thermal)
            {
                fonts[0] = display.Fonts[5];
                fonts[1] = display.Fonts[6];
                fonts[2] = display.Fonts[7];
                fonts[3] = display.Fonts[8];
                fonts[4] = display.Fonts[9];

                alignText = StringLookup.WLwPSz9dCRr(~-687691223 ^ 687692036);
                backHeader = StringLookup.WLwPSz9dCRr(1863159295 ^ 578739221 ^ 1299406122);
                logoSize = display.LogoSizeA5;
                sizeText = StringLookup.WLwPSz9dCRr(179208901 >> 4 ^ 11183620);
            }

            // BuildContactLines reads the same fonts array, so the thermal or paper choice above
            // must be settled before this call.
            string logoText = BuildContactLines(fonts, logoSize);

            StringBuilder sb = new StringBuilder();

            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-90010482 + 1933525012) ^ 1843510324));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(-1446219904)) ^ 1446240718));
            // Colour settings are written in the same order as in BuildColorStyleSheet: even, odd,
            // line, header twice, title twice, header, title, odd.
            sb.Append(StringLookup.WLwPSz9dCRr(1144799035 ^ 1144802905)
                + display.BackColorEven + StringLookup.WLwPSz9dCRr(-1487226512 >> 4 ^ -92939739));
            sb.Append(StringLookup.WLwPSz9dCRr(1469290837 >> 5 ^ 45935990)
                + display.BackColorOdd + StringLookup.WLwPSz9dCRr(1689143539 ^ 1689139521));
            sb.Append(StringLookup.WLwPSz9dCRr(-1550763025 ^ -1550759451)
                + display.Line + StringLookup.WLwPSz9dCRr(-543183268 ^ 1294615684 ^ -1833591958));
            sb.Append(StringLookup.WLwPSz9dCRr(532907672 ^ 532849330));
            sb.Append(StringLookup.WLwPSz9dCRr(60345478 ^ 60418302));
            sb.Append(StringLookup.WLwPSz9dCRr(1492218325 ^ 161932888 ^ 1364636491));
            sb.Append(StringLookup.WLwPSz9dCRr(532907672 ^ 532936858));
            sb.Append(StringLookup.WLwPSz9dCRr(1370066687 ^ 1370094655)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(~82540543 ^ -82511076));
            sb.Append(StringLookup.WLwPSz9dCRr(-2147363801 ^ -2147421821)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063303121));
            sb.Append(StringLookup.WLwPSz9dCRr(406833034 ^ 406828194)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(-2021976886 ^ -2021955626));
            sb.Append(StringLookup.WLwPSz9dCRr(-880377517 ^ -880302929)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(521594881 ^ 521575197));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(164819796)) ^ -164793774));
            sb.Append(StringLookup.WLwPSz9dCRr(1133418309 ^ 1133490549)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(-349202390 ^ -349181130));
            sb.Append(StringLookup.WLwPSz9dCRr(1991321002 ^ 121552107 ^ 1905180453)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(100404667 ^ 100433575));
            sb.Append(StringLookup.WLwPSz9dCRr(-727851723 ^ -727909495)
                + display.BackColorOdd + StringLookup.WLwPSz9dCRr(-372062894 ^ -372066738));
            sb.Append(StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446320262));

            // The date colour has a default fragment and an alternative used only when
            // PrintDateColor is 1; any other value keeps the default.
            string dateColor = StringLookup.WLwPSz9dCRr(75440181 >> 4 ^ 4686235);
            if(display.PrintDateColor == 1)
            {
                dateColor = StringLookup.WLwPSz9dCRr(unchecked(-1318064474 - -2019050307) ^ 700990035);
            }

            sb.Append(StringLookup.WLwPSz9dCRr(567480967 ^ 567501147));
            sb.Append(StringLookup.WLwPSz9dCRr(1106961966 ^ 1106940492));
            // The first row combines sizeText, alignText and LauncherSettings.LogoPath; the
            // contact block follows in its own row, then the date row opens with the chosen date
            // colour.
            sb.Append(StringLookup.WLwPSz9dCRr(-1640046429 ^ -1640065619) + sizeText
                + StringLookup.WLwPSz9dCRr(1199729221 ^ 1199710061) + alignText
                + StringLookup.WLwPSz9dCRr(-1531508853 ^ -1186294726 ^ 503178817) + LauncherSettings.LogoPath
                + StringLookup.WLwPSz9dCRr(-175164078 ^ -175160498));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698491054) + logoText
                + StringLookup.WLwPSz9dCRr(1408768718 ^ 1408789626));
            sb.Append(StringLookup.WLwPSz9dCRr(~82540543 ^ -82510578) + sizeText
                + StringLookup.WLwPSz9dCRr(-1247591986 ^ -1247595290) + alignText
                + StringLookup.WLwPSz9dCRr(-1640046429 ^ -1640065439) + dateColor
                + StringLookup.WLwPSz9dCRr(1199729221 ^ 1199709323));

            // Only the value 2 fills the date row; for any other PrintDate value the row is
            // emitted empty. The date comes from DateTime.Today through FormatDisplayDate, the
            // time from DateTime.Now with a lookup format string, and both go through
            // ToDisplayNumber.
            if(display.PrintDate == 2)
            {	// تاریخ و زمان
                sb.Append(StringLookup.WLwPSz9dCRr(1326841692 ^ 1326811530)
                    + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(DateTime.Today))
                    + StringLookup.WLwPSz9dCRr(unchecked(-964387980 - -229500460) ^ -734857382)
                    + PersianDateHelper.ToDisplayNumber(DateTime.Now.ToString(StringLookup.WLwPSz9dCRr(953047377 ^ 953036379))));
            }

            // Closing fragments are added whether or not the date was printed.
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-1144330031 + 996196857) ^ -148120450));
            sb.Append(StringLookup.WLwPSz9dCRr(-1355742519 ^ -1355713071));

            return sb.ToString();
        }

        /// <summary>
        /// الگوی سربرگ فاکتور
        /// </summary>
        /// <param name="thermal">ورودی وجود چاپش ترمال</param>
        /// <param name="fonts">شاخص فونت</param>
        /// <param name="backHeader">شاخص پترزمینه هدر</param>
        /// <returns></returns>
        public static string BuildInvoiceHeader(bool thermal,
            out Font[] fonts, out string backHeader)
        {
            // Same structure and the same thermal or paper switch as BuildReceiptHeader, except
            // that the first row shows LauncherSettings.TitleText where the receipt header shows
            // LogoPath.
            DisplayInfo display = Utils.DisplayData;
            fonts = new Font[5];

            fonts[0] = display.Fonts[0];
            fonts[1] = display.Fonts[1];
            fonts[2] = display.Fonts[2];
            fonts[3] = display.Fonts[3];
            fonts[4] = display.Fonts[4];

            string alignText = StringLookup.WLwPSz9dCRr(unchecked(1071421859 + 1337851101) ^ -1885693376);
            backHeader = StringLookup.WLwPSz9dCRr(1761746341 ^ 1761743161);
            string logoSize = display.LogoSizeA4;
            string sizeText = StringLookup.WLwPSz9dCRr(-769941800 ^ -769921378);

            if(!thermal)
            {
                fonts[0] = display.Fonts[5];
                fonts[1] = display.Fonts[6];
                fonts[2] = display.Fonts[7];
                fonts[3] = display.Fonts[8];
                fonts[4] = display.Fonts[9];

                alignText = StringLookup.WLwPSz9dCRr(unchecked(-(-1845776342)) ^ 1845773060);
                backHeader = StringLookup.WLwPSz9dCRr(-1217107763 << 5 ^ -292743840);
                logoSize = display.LogoSizeA5;
                sizeText = StringLookup.WLwPSz9dCRr(unchecked(-472077227 + 499619472) ^ 27528397);
            }

            // The contact block again depends on the fonts and logo size chosen just above.
            string logoText = BuildContactLines(fonts, logoSize);

            StringBuilder sb = new StringBuilder();

            sb.Append(StringLookup.WLwPSz9dCRr(-1867941432 ^ -1867970210));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-626710443 + -1729974206) ^ 1938270681));
            sb.Append(StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446320740)
                + display.BackColorEven + StringLookup.WLwPSz9dCRr(775450077 >> 4 ^ 48494447));
            sb.Append(StringLookup.WLwPSz9dCRr(830642206 << 5 ^ 810775164)
                + display.BackColorOdd + StringLookup.WLwPSz9dCRr(651850920 ^ 651822362));
            sb.Append(StringLookup.WLwPSz9dCRr(-1819384317 ^ -1819405303)
                + display.Line + StringLookup.WLwPSz9dCRr(unchecked(-(-1569126387)) ^ 1569097281));
            sb.Append(StringLookup.WLwPSz9dCRr(1106961966 ^ 1107018244));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-626710443 + -1729974206) ^ 1938226415));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-90010482 + 1933525012) ^ 1843456100));
            sb.Append(StringLookup.WLwPSz9dCRr(-560434145 ^ -560461283));
            sb.Append(StringLookup.WLwPSz9dCRr(-769941800 ^ -769922024)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264870599));
            sb.Append(StringLookup.WLwPSz9dCRr(~-1173023717 ^ 1173081664)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(-560434145 ^ -560462077));
            sb.Append(StringLookup.WLwPSz9dCRr(1689143539 ^ 1689140187)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(1326841692 ^ 1326812224));
            sb.Append(StringLookup.WLwPSz9dCRr(717096943 >> 3 ^ 89580801)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(1370066687 ^ 1370095075));
            sb.Append(StringLookup.WLwPSz9dCRr(527889324 ^ 1055267744 ^ 563123954));
            sb.Append(StringLookup.WLwPSz9dCRr(~1922915738 ^ -1922857899)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 954958669));
            sb.Append(StringLookup.WLwPSz9dCRr(60345478 ^ 60418786)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(-727851723 ^ -727863767));
            sb.Append(StringLookup.WLwPSz9dCRr(-1558467492 >> 6 ^ -24295411)
                + display.BackColorOdd + StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698492390));
            sb.Append(StringLookup.WLwPSz9dCRr(~-1535840799 ^ 1535861146));

            string dateColor = StringLookup.WLwPSz9dCRr(~1962595311 ^ -1962582136);
            // As in the receipt header, only PrintDateColor 1 switches to the alternative date
            // colour.
            if(display.PrintDateColor == 1)
            {
                dateColor = StringLookup.WLwPSz9dCRr(-1865362481 << 6 ^ 875855994);
            }

            sb.Append(StringLookup.WLwPSz9dCRr(-1217107763 << 5 ^ -292722052));
            sb.Append(StringLookup.WLwPSz9dCRr(~-1590342699 ^ 1590593912));
            sb.Append(StringLookup.WLwPSz9dCRr(953047377 ^ 953035871) + sizeText
                + StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075407811) + alignText
                + StringLookup.WLwPSz9dCRr(323089317 ^ 323061333) + LauncherSettings.TitleText
                + StringLookup.WLwPSz9dCRr(-754153088 ^ -754122852));
            sb.Append(StringLookup.WLwPSz9dCRr(521594881 ^ 521576021) + logoText
                + StringLookup.WLwPSz9dCRr(-1285994703 ^ -1286000251));
            sb.Append(StringLookup.WLwPSz9dCRr(~1922915738 ^ -1922902165) + sizeText
                + StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 27009696) + alignText
                + StringLookup.WLwPSz9dCRr(-255482580 ^ -2034715428 ^ 1987929906) + dateColor
                + StringLookup.WLwPSz9dCRr(unchecked(-1318064474 - -2019050307) ^ 700991271));

            // Date and time are written only when PrintDate is 2, in the same way as in
            // BuildReceiptHeader.
            if(display.PrintDate == 2)
            {	// تاریخ و زمان
                sb.Append(StringLookup.WLwPSz9dCRr(1991321002 ^ 121552107 ^ 1904977087)
                    + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(DateTime.Today))
                    + StringLookup.WLwPSz9dCRr(-754153088 ^ -754122886)
                    + PersianDateHelper.ToDisplayNumber(DateTime.Now.ToString(StringLookup.WLwPSz9dCRr(unchecked(1496740847 + -1885650349) ^ -388906680))));
            }

            sb.Append(StringLookup.WLwPSz9dCRr(1320793573 >> 5 ^ 41270043));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-1380076831 + 395487597) ^ -984601770));

            return sb.ToString();
        }

        /// <summary>
        /// الگوی قالب‌بندی بخش پایانی فاکتور
        /// </summary>
        /// <param name="thermal">ورودی وجود چاپش ترمال</param>
        /// <param name="fonts">شاخص فونت</param>
        /// <param name="backHeader">شاخص پترزمینه هدر</param>
        /// <returns></returns>
        public static string BuildFooterSection(bool thermal,
            out Font[] fonts, out string backHeader,
            string factorNumberAppCode, string factorNumberTranCode,
            string factorDateTimeAppCode, string factorDateTimeTranCode)
        {
            // Same thermal or paper switch as the headers, plus a separate alignment value for the
            // row that carries the invoice number and date-time codes.
            DisplayInfo display = Utils.DisplayData;
            fonts = new Font[5];

            fonts[0] = display.Fonts[0];
            fonts[1] = display.Fonts[1];
            fonts[2] = display.Fonts[2];
            fonts[3] = display.Fonts[3];
            fonts[4] = display.Fonts[4];

            string alignText = StringLookup.WLwPSz9dCRr(-2021976886 ^ -2021976054);
            backHeader = StringLookup.WLwPSz9dCRr(406833034 ^ 406833942);
            string dateTimeAlign = StringLookup.WLwPSz9dCRr(1451490294 << 3 ^ -1272999886);
            string logoSize = display.LogoSizeA4;
            string sizeText = StringLookup.WLwPSz9dCRr(unchecked(-1318064474 - -2019050307) ^ 700989871);

            if(!thermal)
            {
                fonts[0] = display.Fonts[5];
                fonts[1] = display.Fonts[6];
                fonts[2] = display.Fonts[7];
                fonts[3] = display.Fonts[8];
                fonts[4] = display.Fonts[9];

                alignText = StringLookup.WLwPSz9dCRr(957002023 ^ 957005301);
                backHeader = StringLookup.WLwPSz9dCRr(1173463166 ^ 1173466302);
                dateTimeAlign = StringLookup.WLwPSz9dCRr(unchecked(-1144330031 + 996196857) ^ -148134300);
                logoSize = display.LogoSizeA5;
                sizeText = StringLookup.WLwPSz9dCRr(unchecked(2072413209 + 1893622677) ^ -328947322);
            }

            // The logo block here comes from BuildNameLines, so it shows only the name and logo,
            // never the phone or address.
            string logoText = BuildNameLines(fonts, logoSize);

            StringBuilder sb = new StringBuilder();

            sb.Append(StringLookup.WLwPSz9dCRr(-769941800 ^ -769921458));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698492856));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(1495719481)) ^ -1495707483)
                + display.BackColorEven + StringLookup.WLwPSz9dCRr(-1558467492 >> 6 ^ -24371453));
            sb.Append(StringLookup.WLwPSz9dCRr(-236857424 ^ -236870132)
                + display.BackColorOdd + StringLookup.WLwPSz9dCRr(-2147363801 ^ -2147375723));
            sb.Append(StringLookup.WLwPSz9dCRr(567480967 ^ 567500941)
                + display.Line + StringLookup.WLwPSz9dCRr(1408768718 ^ 1408789372));
            sb.Append(StringLookup.WLwPSz9dCRr(-560434145 ^ -560377803));
            sb.Append(StringLookup.WLwPSz9dCRr(-716361895 ^ -716436703));
            sb.Append(StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990636189));
            sb.Append(StringLookup.WLwPSz9dCRr(-1865362481 << 6 ^ 875859394));
            sb.Append(StringLookup.WLwPSz9dCRr(413734169 ^ 413755353)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(-624332347 ^ -951307975 ^ 495268832));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 954914293)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(-415389639 ^ -415376603));
            sb.Append(StringLookup.WLwPSz9dCRr(-543183268 ^ 1294615684 ^ -1833592336)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075407351));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(92376904)) ^ -92318396)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(-1285994703 ^ -1285999571));
            sb.Append(StringLookup.WLwPSz9dCRr(323089317 ^ 323063131));
            sb.Append(StringLookup.WLwPSz9dCRr(527889324 ^ 1055267744 ^ 563203644)
                + display.BackColorHeader + StringLookup.WLwPSz9dCRr(-716361895 ^ -716350395));
            sb.Append(StringLookup.WLwPSz9dCRr(-727851723 ^ -727909551)
                + display.BackColorTitle + StringLookup.WLwPSz9dCRr(-204959646 ^ -204938370));
            sb.Append(StringLookup.WLwPSz9dCRr(1761746341 ^ 1761819417)
                + display.BackColorOdd + StringLookup.WLwPSz9dCRr(378507587 ^ 378528351));
            sb.Append(StringLookup.WLwPSz9dCRr(1408768718 ^ 1408788810));
            sb.Append(StringLookup.WLwPSz9dCRr(1133418309 ^ 1133438105));
            sb.Append(StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020588009));
            sb.Append(StringLookup.WLwPSz9dCRr(413734169 ^ 413753367) + sizeText
                + StringLookup.WLwPSz9dCRr(-1640046429 ^ -1640065653) + alignText
                + StringLookup.WLwPSz9dCRr(1996466438 ^ 1996479734) + LauncherSettings.LogoPath
                + StringLookup.WLwPSz9dCRr(-1249287717 ^ -1249306681));
            sb.Append(StringLookup.WLwPSz9dCRr(536192941 ^ 501957910 ^ 35558639) + logoText
                + StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264869743));
            // The last row holds the invoice number pair and the date-time pair, each added only
            // when its own flag equals 2.
            sb.Append(StringLookup.WLwPSz9dCRr(~-1590342699 ^ 1590346020) + sizeText
                + StringLookup.WLwPSz9dCRr(-1640046429 ^ -1640065653) + dateTimeAlign
                + StringLookup.WLwPSz9dCRr(-880377517 ^ -880410493));

            // Number pair: app code, fragment, transaction code, both through ToDisplayNumber; a
            // trailing fragment follows so a date pair added after it is separated from it.
            if(display.FactorNumber == 2)
            {
                sb.Append(PersianDateHelper.ToDisplayNumber(factorNumberAppCode)
                    + StringLookup.WLwPSz9dCRr(1469290837 >> 5 ^ 45654766)
                    + PersianDateHelper.ToDisplayNumber(factorNumberTranCode)
                    + StringLookup.WLwPSz9dCRr(100404667 ^ 100432705));
            }
            // The date pair has no trailing fragment. With FactorNumber 2 and FactorDate 1 the row
            // holds only the number pair; with neither flag at 2 the row is emitted empty.
            if(display.FactorDate == 2)
            {
                sb.Append(PersianDateHelper.ToDisplayNumber(factorDateTimeAppCode)
                    + StringLookup.WLwPSz9dCRr(880231639 ^ 879983347)
                    + PersianDateHelper.ToDisplayNumber(factorDateTimeTranCode));
            }

            sb.Append(StringLookup.WLwPSz9dCRr(-928924312 ^ -928920612));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(2072413209 + 1893622677) ^ -328953674));

            return sb.ToString();
        }

        /// <summary>
        /// الگوی پانویس وب
        /// </summary>
        /// <param name="backHeader">ورودی زمینه هدر</param>
        /// <returns>خروجی پانویس وب</returns>
        public static string BuildWebFooter(string backHeader)
        {
            // Returns an empty string whenever LauncherSettings.OptionEnabled is true; otherwise
            // builds a block coloured with backHeader that includes
            // LauncherSettings.ExecutableDirectory and SubtitleText.
            StringBuilder sb = new StringBuilder();

            if(!LauncherSettings.OptionEnabled)
            {
                sb.Append(StringLookup.WLwPSz9dCRr(-2147363801 ^ -2147324901) + backHeader
                    + StringLookup.WLwPSz9dCRr(unchecked(1064469112 - 706941484) ^ 357353602));
                sb.Append(StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616565917));
                sb.Append(StringLookup.WLwPSz9dCRr(-1558467492 >> 6 ^ -24127567) + LauncherSettings.ExecutableDirectory
                    + StringLookup.WLwPSz9dCRr(-884741172 ^ -884976984));
                sb.Append(StringLookup.WLwPSz9dCRr(100404667 ^ 100152261) + LauncherSettings.SubtitleText
                    + StringLookup.WLwPSz9dCRr(880231639 ^ 879983575));
                sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698491138));
                sb.Append(StringLookup.WLwPSz9dCRr(-1819384317 ^ -1819650001));
                sb.Append(StringLookup.WLwPSz9dCRr(1173463166 ^ 1173725004));
                sb.Append(StringLookup.WLwPSz9dCRr(1320793573 >> 5 ^ 41269847));
                sb.Append(StringLookup.WLwPSz9dCRr(1199729221 ^ 1199706711));
            }

            return sb.ToString();
        }

        /// <summary>
        /// الگوی لوگو فیش
        /// </summary>
        /// <param name="fonts">خروجی آرایه فونت ها</param>
        /// <param name="backHeader">خروجی رنگ پشزمینه هدر</param>
        /// <returns></returns>
        public static string BuildFishLogoBlock(out Font[] fonts, out string backHeader)
        {
            // Uses the third font set (entries 10–14) and LogoSizeFish, with a fixed backHeader
            // and no thermal or paper switch.
            DisplayInfo display = Utils.DisplayData;
            fonts = new Font[5];

            fonts[0] = display.Fonts[10];
            fonts[1] = display.Fonts[11];
            fonts[2] = display.Fonts[12];
            fonts[3] = display.Fonts[13];
            fonts[4] = display.Fonts[14];

            backHeader = StringLookup.WLwPSz9dCRr(-1502445994 ^ -1502448950);
            string logoSize = display.LogoSizeFish;
            // The contact block is built before the surrounding fragments and inserted into the
            // last row.
            string logoText = BuildContactLines(fonts, logoSize);

            StringBuilder sb = new StringBuilder();

            sb.Append(StringLookup.WLwPSz9dCRr(1761746341 ^ 1761766707));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-1179029347 - 361850386) ^ -1540850747));
            sb.Append(StringLookup.WLwPSz9dCRr(-543183268 ^ 1294615684 ^ -1833592834)
                + display.Line + StringLookup.WLwPSz9dCRr(957002023 ^ 957005973));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(1496740847 + -1885650349) ^ -388904896));
            sb.Append(StringLookup.WLwPSz9dCRr(-543183268 ^ 1294615684 ^ -1833593630));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(1473226438)) ^ -1473239220));
            sb.Append(StringLookup.WLwPSz9dCRr(1173463166 ^ 1173479120));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(2072413209 + 1893622677) ^ -328951484));
            sb.Append(StringLookup.WLwPSz9dCRr(594959641 ^ 594944999));
            sb.Append(StringLookup.WLwPSz9dCRr(~-1535840799 ^ 1535861146));
            sb.Append(StringLookup.WLwPSz9dCRr(406833034 ^ 406828118));
            sb.Append(StringLookup.WLwPSz9dCRr(1863159295 ^ 578739221 ^ 1299392972));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-32106298 - -1335711174) ^ 1303582936) + logoText
                + StringLookup.WLwPSz9dCRr(unchecked(-90010482 + 1933525012) ^ 1843509782));
            sb.Append(StringLookup.WLwPSz9dCRr(60345478 ^ 60341150));

            return sb.ToString();
        }

        /// <summary>
        /// الگوی قالب‌بندی لوگو متن
        /// </summary>
        /// <param name="fonts">ورودی آرایه فونت ها</param>
        /// <param name="logoSize">ورودی سایز لوگو</param>
        /// <returns></returns>
        protected static string BuildContactLines(Font[] fonts, string logoSize)
        {
            // Fonts are used by position: fonts[0] for the name, fonts[1] for the phone and
            // fonts[2] for the address, so the array needs at least three entries. Name and phone
            // pass through ToDisplayNumber, while the address is written as stored.
            DisplayInfo display = Utils.DisplayData;
            string rs = "";

            // With Name 2 the Logo value picks one of five layouts; any other Logo value falls to
            // default and returns an empty string, even when phone or address are enabled.
            if(display.Name == 2)
            {
                switch(display.Logo)
                {
                    // Layout 1: name, phone, address, one after another, with no logo image.
                    case 1:
                        rs = rs + FormatFontText(fonts[0], PersianDateHelper.ToDisplayNumber(display.NameText))
                            + StringLookup.WLwPSz9dCRr(~-687691223 ^ 687678252);
                        // Tel and Address set to 2 place the phone and address here; the value 3
                        // is handled at the bottom of BuildFullTableDocument instead.
                        if(display.Tel == 2)
                        {
                            rs = rs + FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText))
                                + StringLookup.WLwPSz9dCRr(~851757534 ^ -851754789);
                        }
                        if(display.Address == 2)
                        {
                            rs = rs + FormatFontText(fonts[2], display.AddressText)
                                + StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -385983908);
                        }
                        break;
                    // Layout 2: logo first, built from logoSize and ExecutableDirectory, then
                    // name, phone and address.
                    case 2:
                        rs = rs + StringLookup.WLwPSz9dCRr(-1949574969 << 4 ^ -1128401584) + logoSize
                            + StringLookup.WLwPSz9dCRr(-1355742519 ^ -1355711499) + LauncherSettings.ExecutableDirectory
                            + StringLookup.WLwPSz9dCRr(-349202390 ^ -349183624);

                        rs = rs + FormatFontText(fonts[0], PersianDateHelper.ToDisplayNumber(display.NameText))
                            + StringLookup.WLwPSz9dCRr(unchecked(-1179029347 - 361850386) ^ -1540850575);

                        if(display.Tel == 2)
                        {
                            rs = rs + FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText))
                                + StringLookup.WLwPSz9dCRr(532907672 ^ 532934754);
                        }
                        if(display.Address == 2)
                        {
                            rs = rs + FormatFontText(fonts[2], display.AddressText)
                                + StringLookup.WLwPSz9dCRr(1133418309 ^ 1133437375);
                        }
                        break;
                    // Layout 3: name first, then the logo, then phone and address.
                    case 3:
                        rs = rs + FormatFontText(fonts[0], PersianDateHelper.ToDisplayNumber(display.NameText))
                            + StringLookup.WLwPSz9dCRr(-1550763025 ^ -1550758635);

                        rs = rs + StringLookup.WLwPSz9dCRr(unchecked(-90010482 + 1933525012) ^ 1843508610) + logoSize
                            + StringLookup.WLwPSz9dCRr(-1285994703 ^ -1285997043) + LauncherSettings.ExecutableDirectory
                            + StringLookup.WLwPSz9dCRr(1326841692 ^ 1326810638);

                        if(display.Tel == 2)
                        {
                            rs = rs + FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText))
                                + StringLookup.WLwPSz9dCRr(unchecked(122069316 - -178026615) ^ 300117825);
                        }
                        if(display.Address == 2)
                        {
                            rs = rs + FormatFontText(fonts[2], display.AddressText)
                                + StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264869665);
                        }
                        break;
                    // Layout 4: name and logo share an opening group, then phone and address go
                    // into one group of their own. The separator between them is added only when
                    // both are shown, and the group is left out when neither is.
                    case 4:
                        rs += StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446318718);
                        rs = rs + StringLookup.WLwPSz9dCRr(1838428144 << 4 ^ -649951564)
                            + FormatFontText(fonts[0], PersianDateHelper.ToDisplayNumber(display.NameText))
                            + StringLookup.WLwPSz9dCRr(-667584404 ^ -667611432);
                        rs = rs + StringLookup.WLwPSz9dCRr(-84099230 ^ -84097756) + logoSize
                            + StringLookup.WLwPSz9dCRr(-1487226512 >> 4 ^ -92941653) + LauncherSettings.ExecutableDirectory
                            + StringLookup.WLwPSz9dCRr(-1487226512 >> 4 ^ -92941979);
                        rs += StringLookup.WLwPSz9dCRr(unchecked(-(1473226438)) ^ -1473237310);

                        if(display.Tel == 2 || display.Address == 2)
                        {
                            rs += StringLookup.WLwPSz9dCRr(-1648609020 ^ 1807172435 ^ -167050931);
                            if(display.Tel == 2)
                            {
                                rs += FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText));
                            }
                            if(display.Tel == 2 && display.Address == 2)
                            {
                                rs += StringLookup.WLwPSz9dCRr(unchecked(-1179029347 - 361850386) ^ -1540850575);
                            }
                            if(display.Address == 2)
                            {
                                rs += FormatFontText(fonts[2], display.AddressText);
                            }
                            rs += StringLookup.WLwPSz9dCRr(~1962595311 ^ -1962583080);
                        }

                        rs += StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698494700);
                        break;
                    // Layout 5: same grouping as layout 4, with the logo placed before the name.
                    case 5:
                        rs += StringLookup.WLwPSz9dCRr(unchecked(1071421859 + 1337851101) ^ -1885671428);
                        rs = rs + StringLookup.WLwPSz9dCRr(1838428144 << 4 ^ -649952048) + logoSize
                            + StringLookup.WLwPSz9dCRr(-1355742519 ^ -1355711499) + LauncherSettings.ExecutableDirectory
                            + StringLookup.WLwPSz9dCRr(532907672 ^ 532937834);
                        rs = rs + StringLookup.WLwPSz9dCRr(2002028090 ^ 2002057792)
                            + FormatFontText(fonts[0], PersianDateHelper.ToDisplayNumber(display.NameText))
                            + StringLookup.WLwPSz9dCRr(1199729221 ^ 1199709425);
                        rs += StringLookup.WLwPSz9dCRr(978109719 ^ 978105071);

                        if(display.Tel == 2 || display.Address == 2)
                        {
                            rs += StringLookup.WLwPSz9dCRr(-1502445994 ^ -1502476980);
                            if(display.Tel == 2)
                            {
                                rs += FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText));
                            }
                            if(display.Tel == 2 && display.Address == 2)
                            {
                                rs += StringLookup.WLwPSz9dCRr(1173463166 ^ 1173476996);
                            }
                            if(display.Address == 2)
                            {
                                rs += FormatFontText(fonts[2], display.AddressText);
                            }
                            rs += StringLookup.WLwPSz9dCRr(-1949574969 << 4 ^ -1128399944);
                        }

                        rs += StringLookup.WLwPSz9dCRr(1408768718 ^ 1408787164);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Without the name, only Logo 1 hides the logo; every other Logo value, including
                // values outside 1–5, shows it, followed by the phone and address when each is 2.
                if(display.Logo != 1)
                {
                    rs = rs + StringLookup.WLwPSz9dCRr(unchecked(-32106298 - -1335711174) ^ 1303582636) + logoSize
                        + StringLookup.WLwPSz9dCRr(-1756992086 ^ -1757014890) + LauncherSettings.ExecutableDirectory
                        + StringLookup.WLwPSz9dCRr(179208901 >> 4 ^ 11178366);
                }
                if(display.Tel == 2)
                {
                    rs = rs + FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText))
                        + StringLookup.WLwPSz9dCRr(unchecked(864239472 + 1412771660) ^ -2017978298);
                }
                if(display.Address == 2)
                {
                    rs = rs + FormatFontText(fonts[2], display.AddressText)
                        + StringLookup.WLwPSz9dCRr(717096943 >> 3 ^ 89634311);
                }
            }
            return rs;
        }

        /// <summary>
        /// الگوی قالب‌بندی لوگو و نام
        /// </summary>
        /// <param name="fonts">ورودی آرایه فونت ها</param>
        /// <param name="logoSize">ورودی سایز لوگو</param>
        /// <returns></returns>
        private static string BuildNameLines(Font[] fonts, string logoSize)
        {
            // Reduced form of BuildContactLines: the same Name and Logo choices and the same five
            // layouts, but only the name and logo are written, so only fonts[0] is read.
            DisplayInfo display = Utils.DisplayData;
            string rs = "";

            if(display.Name == 2)
            {
                switch(display.Logo)
                {
                    case 1:
                        rs = rs + FormatFontText(fonts[0], PersianDateHelper.ToDisplayNumber(display.NameText))
                            + StringLookup.WLwPSz9dCRr(~-1370305984 ^ 1370309445);
                        break;
                    // Layout 2 adds no trailing fragment after the name, unlike layouts 1 and 3.
                    case 2:
                        rs = rs + StringLookup.WLwPSz9dCRr(unchecked(-1179029347 - 361850386) ^ -1540852821) + logoSize
                            + StringLookup.WLwPSz9dCRr(1370066687 ^ 1370093507) + LauncherSettings.ExecutableDirectory
                            + StringLookup.WLwPSz9dCRr(75440181 >> 4 ^ 4688721);
                        rs += FormatFontText(fonts[0], PersianDateHelper.ToDisplayNumber(display.NameText));
                        break;
                    case 3:
                        rs = rs + FormatFontText(fonts[0], PersianDateHelper.ToDisplayNumber(display.NameText))
                            + StringLookup.WLwPSz9dCRr(-880377517 ^ -880347223);
                        rs = rs + StringLookup.WLwPSz9dCRr(unchecked(-32106298 - -1335711174) ^ 1303582636) + logoSize
                            + StringLookup.WLwPSz9dCRr(1996466438 ^ 1996476474) + LauncherSettings.ExecutableDirectory
                            + StringLookup.WLwPSz9dCRr(unchecked(-(164819796)) ^ -165065584);
                        break;
                    // Layouts 4 and 5 put name and logo inside one shared group, in opposite
                    // order.
                    case 4:
                        rs += StringLookup.WLwPSz9dCRr(1144799035 ^ 1144800839);
                        rs = rs + StringLookup.WLwPSz9dCRr(unchecked(-(-1569126387)) ^ 1569099335)
                            + FormatFontText(fonts[0], PersianDateHelper.ToDisplayNumber(display.NameText))
                            + StringLookup.WLwPSz9dCRr(527889324 ^ 1055267744 ^ 563125944);
                        rs = rs + StringLookup.WLwPSz9dCRr(unchecked(-(-1446219904)) ^ 1446243014) + logoSize
                            + StringLookup.WLwPSz9dCRr(unchecked(122069316 - -178026615) ^ 300114055) + LauncherSettings.ExecutableDirectory
                            + StringLookup.WLwPSz9dCRr(527889324 ^ 1055267744 ^ 563122942);
                        rs += StringLookup.WLwPSz9dCRr(1761746341 ^ 1761766077);
                        break;
                    case 5:
                        rs += StringLookup.WLwPSz9dCRr(unchecked(-(-1845776342)) ^ 1845769898);
                        rs = rs + StringLookup.WLwPSz9dCRr(~1922915738 ^ -1922901579) + logoSize
                            + StringLookup.WLwPSz9dCRr(1293402084 ^ 1293403864) + LauncherSettings.ExecutableDirectory
                            + StringLookup.WLwPSz9dCRr(-928924312 ^ -928921702);
                        rs = rs + StringLookup.WLwPSz9dCRr(unchecked(-(732825126)) ^ -732854880)
                            + FormatFontText(fonts[0], PersianDateHelper.ToDisplayNumber(display.NameText))
                            + StringLookup.WLwPSz9dCRr(-1766739633 ^ -1766733829);
                        rs += StringLookup.WLwPSz9dCRr(1144799035 ^ 1144801315);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Without the name, any Logo value other than 1 still shows the logo, as in
                // BuildContactLines.
                if(display.Logo != 1)
                {
                    rs = rs + StringLookup.WLwPSz9dCRr(-1648609020 ^ 1807172435 ^ -167050377) + logoSize
                        + StringLookup.WLwPSz9dCRr(-667584404 ^ -667614896) + LauncherSettings.ExecutableDirectory
                        + StringLookup.WLwPSz9dCRr(unchecked(-1144330031 + 996196857) ^ -148122728);
                }
            }

            return rs;
        }

        /// <summary>
        /// الگوی قالب‌بندی محتوا فاکتور
        /// </summary>
        /// <param name="title">شاخص عنوان</param>
        /// <param name="columns">لیست ستون‌ها</param>
        /// <param name="data">لیست داده‌ها</param>
        /// <param name="multiKeyURL">ورودی ردیف جمع</param>
        /// <param name="thermal">ورودی وجود چاپش ترمال</param>
        /// <returns>خروجی محتوای فاکتور</returns>
        public static string BuildTableDocument(
            string title,
            List<string> columns,
            List<string[]> data,
            string[] multiKeyURL,
            bool thermal)
        {
            // Passes null for the first title row too, so this overload behaves like
            // BuildFullTableDocument with all three optional rows null.
            return BuildTableDocument(title, columns, data, multiKeyURL, thermal, null);
        }

        /// <summary>
        /// الگوی قالب‌بندی محتوا فاکتور
        /// </summary>
        /// <param name="title">شاخص عنوان</param>
        /// <param name="columns">لیست ستون‌ها</param>
        /// <param name="data">لیست داده‌ها</param>
        /// <param name="multiKeyURL">ورودی ردیف جمع</param>
        /// <param name="thermal">ورودی وجود چاپش ترمال</param>
        /// <param name="multiTitle1">لیست اول چند عنوان</param>
        /// <returns>خروجی محتوای فاکتور</returns>
        public static string BuildTableDocument(
            string title,
            List<string> columns,
            List<string[]> data,
            string[] multiKeyURL,
            bool thermal,
            string[] multiTitle1)
        {
            // multiTitle2 and the final row array are null here, so multiTitle1 is the only
            // optional title row that can appear.
            return BuildFullTableDocument(title, columns, data, multiKeyURL, thermal, multiTitle1, null, null);
        }

        public static string CreateHtmlReport(string title, List<string> columns, List<string[]> data, string[] multiKeyURL, bool thermal, string[] multiTitle1)
        {
            // Thin alias of the six-argument BuildTableDocument.
            return BuildTableDocument(title, columns, data, multiKeyURL, thermal, multiTitle1);
        }

        /// <summary>
        /// الگوی قالب‌بندی محتوا فاکتور
        /// </summary>
        /// <param name="title">شاخص عنوان</param>
        /// <param name="columns">لیست ستون‌ها</param>
        /// <param name="data">لیست داده‌ها</param>
        /// <param name="multiKeyURL">ورودی ردیف جمع</param>
        /// <param name="thermal">ورودی وجود چاپش ترمال</param>
        /// <param name="multiTitle1">لیست اول چند عنوان</param>
        /// <param name="multiTitle2">لیست دوم چند عنوان</param>
        /// <param name="shomarehTarakoneshOmorDaroo">لیست ردیف پایانی</param>
        /// <returns>خروجی محتوای فاکتور</returns>
        public static string BuildFullTableDocument(
            string title,
            List<string> columns,
            List<string[]> data,
            string[] multiKeyURL,
            bool thermal,
            string[] multiTitle1,
            string[] multiTitle2,
            string[] shomarehTarakoneshOmorDaroo)
        {
            // Output order: receipt header, table opener described by fonts[4], title row, column
            // row, optional multiTitle1 row, data rows, optional summary row, optional multiTitle2
            // and final rows, description and signatures, optional contact block, web footer and
            // closer.
            DisplayInfo display = Utils.DisplayData;
            string backHeader;
            Font[] fonts;
            StringBuilder sb = new StringBuilder();

            // BuildReceiptHeader also fills fonts and backHeader; every later cell uses fonts[3]
            // and the web footer reuses backHeader, so this call must come first.
            sb.Append(BuildReceiptHeader(thermal, out fonts, out backHeader));
            // count is the number of columns and is written as the span of the rows that cross the
            // whole table, such as the title, description and signatures.
            int count = columns.Count;

            sb.Append(StringLookup.WLwPSz9dCRr(~82540543 ^ -82510026) + DescribeFont(fonts[4])
                + StringLookup.WLwPSz9dCRr(-1490051025 >> 1 ^ -745035901));
            sb.Append(StringLookup.WLwPSz9dCRr(957002023 ^ 956901183));
            sb.Append(StringLookup.WLwPSz9dCRr(775450077 >> 4 ^ 48492871) + count.ToString()
                + StringLookup.WLwPSz9dCRr(-1502445994 ^ -1502483540)
                + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(title))
                + StringLookup.WLwPSz9dCRr(-936217786 ^ -936246130));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-1179029347 - 361850386) ^ -1540850325));

            foreach(string s in columns)
            {	// ایجاد ستون های فاکتور
                // Each column title is written in fonts[3] after going through ToDisplayNumber.
                sb.Append(StringLookup.WLwPSz9dCRr(-1487226512 >> 4 ^ -92914243)
                    + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(s))
                    + StringLookup.WLwPSz9dCRr(-2021976886 ^ -2021956994));
            }
            sb.Append(StringLookup.WLwPSz9dCRr(-1558467492 >> 6 ^ -24372919));
            sb.Append(StringLookup.WLwPSz9dCRr(-1531508853 ^ -1186294726 ^ 503186941));

            int u;
            if(multiTitle1 != null)
            {
                // The first title cell spans the columns not covered by the remaining titles.
                // Example: 6 columns and multiTitle1 of 3 entries give u 2, a first cell spanning
                // 4, then two single cells, 6 in total. With more entries than columns the row is
                // left out, and an empty array throws at multiTitle1[0].
                u = multiTitle1.Length - 1;
                if(count - u > 0)
                {
                    sb.Append(StringLookup.WLwPSz9dCRr(971577534 ^ 971599652) + (count - u).ToString()
                        + StringLookup.WLwPSz9dCRr(-1819384317 ^ -1819414413)
                        + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(multiTitle1[0]))
                        + StringLookup.WLwPSz9dCRr(~-1535840799 ^ 1535861930));
                    for(int o = 1; o < multiTitle1.Length; o++)
                    {
                        sb.Append(StringLookup.WLwPSz9dCRr(75440181 >> 4 ^ 4482089)
                            + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(multiTitle1[o]))
                            + StringLookup.WLwPSz9dCRr(1991321002 ^ 121552107 ^ 1905258485));
                    }
                    sb.Append(StringLookup.WLwPSz9dCRr(-1648609020 ^ 1807172435 ^ -167047761));
                }
            }

            foreach(string[] values in data)
            {
                sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-1318064474 - -2019050307) ^ 700990985));
                // Each row is read up to the length of data[0], so every row needs at least that
                // many cells or an IndexOutOfRangeException follows; extra cells are ignored. With
                // no rows the body never runs and data[0] is not read.
                for(int k = 0; k < data[0].Length; k++)
                {
                    // A value containing the lookup fragment is inserted unchanged with its own
                    // cell opener; other values go through ToDisplayNumber.
                    if(values[k] != null && values[k].Contains(StringLookup.WLwPSz9dCRr(413734169 ^ 413827961)))
                    {	// تراز همراه با محتوا
                        sb.Append(StringLookup.WLwPSz9dCRr(-1217107763 << 5 ^ -292724314) + values[k]
                            + StringLookup.WLwPSz9dCRr(-884741172 ^ -884761224));
                    }
                    else
                    {
                        sb.Append(StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075408621)
                            + PersianDateHelper.ToDisplayNumber(values[k])
                            + StringLookup.WLwPSz9dCRr(unchecked(-472077227 + 499619472) ^ 27538513));
                    }
                }
                sb.Append(StringLookup.WLwPSz9dCRr(848858698 ^ 848886194));
            }

            if(multiKeyURL != null)
            {
                // t counts the non-empty entries after the first; a null entry is not equal to ""
                // and counts too. Example: 5 columns and {"Sum", "", "12", "", "30"} give t 2, a
                // label cell spanning 3, then cells "12" and "30", 5 in total.
                int t = 0;
                for(int i = 1; i < multiKeyURL.Length; i++)
                {
                    if(multiKeyURL[i] != "")
                    {
                        t++;
                    }
                }
                // The summary row is dropped when the non-empty values fill or exceed the column
                // count.
                if(count - t > 0)
                {
                    sb.Append(StringLookup.WLwPSz9dCRr(~-1173023717 ^ 1173003390) + (count - t).ToString()
                        + StringLookup.WLwPSz9dCRr(-913660709 ^ -913755477)
                        + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(multiKeyURL[0]))
                        + StringLookup.WLwPSz9dCRr(-2010869095 ^ -2010848211));

                    for(int x = 1; x < multiKeyURL.Length; x++)
                    {
                        // Empty entries are skipped here, matching the count above, so the spans
                        // add up to the column count.
                        if(multiKeyURL[x] != "")
                        {
                            sb.Append(StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -386024820)
                                + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(multiKeyURL[x]))
                                + StringLookup.WLwPSz9dCRr(unchecked(-1144330031 + 996196857) ^ -148120450));
                        }
                    }
                    sb.Append(StringLookup.WLwPSz9dCRr(~-819595792 ^ 819625463));
                }
            }

            if(multiTitle2 != null)
            {
                // Same span rule as multiTitle1: the first cell covers the columns not taken by
                // the others, and the row is left out when there are more entries than columns.
                u = multiTitle2.Length - 1;
                if(count - u > 0)
                {
                    sb.Append(StringLookup.WLwPSz9dCRr(-2010869095 ^ -2010847997) + (count - u).ToString()
                        + StringLookup.WLwPSz9dCRr(1144799035 ^ 1144553313)
                        + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(multiTitle2[0]))
                        + StringLookup.WLwPSz9dCRr(532907672 ^ 532934700));
                    for(int p = 1; p < multiTitle2.Length; p++)
                    {
                        sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(-954986577)) ^ 954748333)
                            + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(multiTitle2[p]))
                            + StringLookup.WLwPSz9dCRr(521594881 ^ 521576117));
                    }
                    sb.Append(StringLookup.WLwPSz9dCRr(1742544206 ^ 1742564022));
                }
            }

            if(shomarehTarakoneshOmorDaroo != null)
            {
                // The final row uses the same span rule again; unlike the summary row, empty
                // entries still get their own cells.
                int u2 = shomarehTarakoneshOmorDaroo.Length - 1;
                if(count - u2 > 0)
                {
                    sb.Append(StringLookup.WLwPSz9dCRr(-236857424 ^ -236871638) + (count - u2).ToString()
                        + StringLookup.WLwPSz9dCRr(880231639 ^ 880071335)
                        + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(shomarehTarakoneshOmorDaroo[0]))
                        + StringLookup.WLwPSz9dCRr(406833034 ^ 406827326));
                    for(int p = 1; p < shomarehTarakoneshOmorDaroo.Length; p++)
                    {
                        sb.Append(StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075645633)
                            + FormatFontText(fonts[3], PersianDateHelper.ToDisplayNumber(shomarehTarakoneshOmorDaroo[p]))
                            + StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 27009340));
                    }
                    sb.Append(StringLookup.WLwPSz9dCRr(-2010869095 ^ -2010847903));
                }
            }

            // Entry 4 of SignDescList holds the description and signature settings used below, so
            // the list must have at least five entries.
            count = columns.Count;
            // توضیحات و امضاء در پایان صفحه
            if(display.SignDescList[4].DescEnable
                && display.SignDescList[4].Desc != "")
            {
                // The description spans all columns; one lookup fragment in it is replaced by
                // another, and digits go through ToPersianDigits rather than ToDisplayNumber.
                sb.Append(StringLookup.WLwPSz9dCRr(1370066687 ^ 1370093925) + count.ToString()
                    + StringLookup.WLwPSz9dCRr(1931120630 ^ 1931033120)
                    + PersianDateHelper.ToPersianDigits(display.SignDescList[4].Desc.Replace(
                        StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616854187),
                        StringLookup.WLwPSz9dCRr(-1355742519 ^ -1355713485)))
                    + StringLookup.WLwPSz9dCRr(unchecked(-472077227 + 499619472) ^ 27538733));
            }
            if(display.SignDescList[4].SignEnable)
            {
                // cbed is a fixed fragment unless digital signing is on, when it points into
                // ExecutableDirectory; only the first signature cell carries it.
                string cbed = StringLookup.WLwPSz9dCRr(-1217107763 << 5 ^ -292798962);
                if(display.SignDescList[4].SignDigitalEnable)
                {	// امضا دیجیتال
                    cbed = StringLookup.WLwPSz9dCRr(957002023 ^ 957280607) + LauncherSettings.ExecutableDirectory
                        + StringLookup.WLwPSz9dCRr(-1474081986 ^ -1473836072);
                }
                // SignCount from 1 to 4 emits that many signature cells, each with a caption from
                // Sign1 to Sign4 in fonts[3]; any other count, including 0, emits none even when
                // SignEnable is true.
                if(display.SignDescList[4].SignCount == 1)
                {
                    sb.Append(StringLookup.WLwPSz9dCRr(532907672 ^ 532934914) + count.ToString()
                        + StringLookup.WLwPSz9dCRr(978109719 ^ 977830929)
                        + FormatFontText(fonts[3], display.SignDescList[4].Sign1)
                        + StringLookup.WLwPSz9dCRr(-1490051025 >> 1 ^ -745036051) + cbed
                        + StringLookup.WLwPSz9dCRr(179208901 >> 4 ^ 11182052));
                }
                else if(display.SignDescList[4].SignCount == 2)
                {
                    sb.Append(StringLookup.WLwPSz9dCRr(-1648609020 ^ 1807172435 ^ -167047731) + count.ToString()
                        + StringLookup.WLwPSz9dCRr(1370066687 ^ 1370345341)
                        + FormatFontText(fonts[3], display.SignDescList[4].Sign1)
                        + StringLookup.WLwPSz9dCRr(-1355742519 ^ -1355713485) + cbed
                        + StringLookup.WLwPSz9dCRr(-667584404 ^ -667611228));
                    sb.Append(StringLookup.WLwPSz9dCRr(-1474081986 ^ -1474085724) + count.ToString()
                        + StringLookup.WLwPSz9dCRr(-1648609020 ^ 1807172435 ^ -166773803)
                        + FormatFontText(fonts[3], display.SignDescList[4].Sign2)
                        + StringLookup.WLwPSz9dCRr(~-1535840799 ^ 1536119778));
                }
                else if(display.SignDescList[4].SignCount == 3)
                {
                    sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(-1845776342)) ^ 1845770316) + count.ToString()
                        + StringLookup.WLwPSz9dCRr(406833034 ^ 406554120)
                        + FormatFontText(fonts[3], display.SignDescList[4].Sign1)
                        + StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020588401) + cbed
                        + StringLookup.WLwPSz9dCRr(~851757534 ^ -851754519));
                    sb.Append(StringLookup.WLwPSz9dCRr(-1919833369 ^ -1919820419) + count.ToString()
                        + StringLookup.WLwPSz9dCRr(unchecked(2072413209 + 1893622677) ^ -329210324)
                        + FormatFontText(fonts[3], display.SignDescList[4].Sign2)
                        + StringLookup.WLwPSz9dCRr(-444643988 ^ -444922736));
                    sb.Append(StringLookup.WLwPSz9dCRr(unchecked(-(92376904)) ^ -92403934) + count.ToString()
                        + StringLookup.WLwPSz9dCRr(~-1590342699 ^ 1590621608)
                        + FormatFontText(fonts[3], display.SignDescList[4].Sign3)
                        + StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -386241190));
                }
                else if(display.SignDescList[4].SignCount == 4)
                {
                    sb.Append(StringLookup.WLwPSz9dCRr(-928924312 ^ -928920846) + count.ToString()
                        + StringLookup.WLwPSz9dCRr(-716361895 ^ -716607781)
                        + FormatFontText(fonts[3], display.SignDescList[4].Sign1)
                        + StringLookup.WLwPSz9dCRr(~1962595311 ^ -1962583318) + cbed
                        + StringLookup.WLwPSz9dCRr(2087946958 >> 1 ^ 1043968687));
                    sb.Append(StringLookup.WLwPSz9dCRr(-2147363801 ^ -2147376195) + count.ToString()
                        + StringLookup.WLwPSz9dCRr(2087946958 >> 1 ^ 1044219109)
                        + FormatFontText(fonts[3], display.SignDescList[4].Sign2)
                        + StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264604711));
                    sb.Append(StringLookup.WLwPSz9dCRr(775450077 >> 4 ^ 48492871) + count.ToString()
                        + StringLookup.WLwPSz9dCRr(717096943 >> 3 ^ 89358719)
                        + FormatFontText(fonts[3], display.SignDescList[4].Sign3)
                        + StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 26744436));
                    sb.Append(StringLookup.WLwPSz9dCRr(1996466438 ^ 1996480156) + count.ToString()
                        + StringLookup.WLwPSz9dCRr(-754153088 ^ -754399230)
                        + FormatFontText(fonts[3], display.SignDescList[4].Sign4)
                        + StringLookup.WLwPSz9dCRr(unchecked(1011280916 - 466092536) ^ 544910304));
                }
            }

            sb.Append(StringLookup.WLwPSz9dCRr(1838428144 << 4 ^ -649951470));

            // The Tel == 3 and Address == 3 checks below run after display.Read(), so they see
            // whatever state that call leaves in the display object.
            display.Read();
            // Value 3 puts the phone and address in a block near the bottom of the document rather
            // than in the header's contact lines, which respond to value 2.
            if(display.Tel == 3 || display.Address == 3)
            {	// تلفن و آدرس به شرح زیر چاپ گردد
                // The phone comes first and the address second, each with its own trailing
                // fragment, inside one block.
                string st = "";

                if(display.Tel == 3)
                {
                    st = st + FormatFontText(fonts[1], PersianDateHelper.ToDisplayNumber(display.TelText))	// تلفن
                        + StringLookup.WLwPSz9dCRr(978109719 ^ 978105325);
                }
                if(display.Address == 3)
                {
                    st = st + FormatFontText(fonts[2], display.AddressText)	// آدرس
                        + StringLookup.WLwPSz9dCRr(-2021976886 ^ -2021957072);
                }

                sb.Append(StringLookup.WLwPSz9dCRr(-1474081986 ^ -1474088168));
                sb.Append(StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990557399) + st
                    + StringLookup.WLwPSz9dCRr(~1922915738 ^ -1922902831));
                sb.Append(StringLookup.WLwPSz9dCRr(378507587 ^ 378529371));
            }

            // The web footer reuses the backHeader chosen by BuildReceiptHeader, so its background
            // follows the thermal or paper choice.
            sb.Append(BuildWebFooter(backHeader));
            sb.Append(StringLookup.WLwPSz9dCRr(unchecked(2072413209 + 1893622677) ^ -328942400));
            return sb.ToString();
        }

        /// <summary>
        /// الگوی سطر نام همراه با تلفن، موبایل و آدرس
        /// </summary>
        /// <param name="name">ورودی نام</param>
        /// <param name="tel">ورودی تلفن</param>
        /// <param name="mobile">ورودی موبایل</param>
        /// <param name="address">ورودی آدرس</param>
        /// <param name="printType">ورودی نوع چاپ</param>
        /// <returns></returns>
        public static string BuildAddressLine(string name, string tel, string mobile, string address, PrintTypes printType)
        {
            // tel, mobile and address must be non-null, since each is trimmed before its flag is
            // checked. A part is added, trimmed and followed by a separator fragment, only when it
            // is non-blank and its FactorTel, FactorMobile or FactorAddress flag is 2.
            string details = "";
            if(tel.Trim() != "" && Utils.DisplayData.FactorTel == 2)
            {
                details = details + tel.Trim() + StringLookup.WLwPSz9dCRr(-1487226512 >> 4 ^ -93197881);
            }
            if(mobile.Trim() != "" && Utils.DisplayData.FactorMobile == 2)
            {
                details = details + mobile.Trim() + StringLookup.WLwPSz9dCRr(unchecked(-626710443 + -1729974206) ^ 1938004679);
            }
            if(address.Trim() != "" && Utils.DisplayData.FactorAddress == 2)
            {
                details = details + address.Trim() + StringLookup.WLwPSz9dCRr(-913660709 ^ -913381749);
            }
            if(details != "")
            {
                // Cuts off the last three characters, the length this code gives the separator
                // after the last part. Example: with tel and address shown and mobile off, tel,
                // separator, address, separator becomes tel, separator, address.
                details = details.Substring(0, details.Length - 3);
            }

            string rs = "";
            // Thermal joins the name and details with one fragment; other print types join them
            // with a different fragment and add a closing one. Without details, both return the
            // name alone.
            if(printType == PrintTypes.Thermal)
            {
                if(details == "")
                {
                    rs = name;
                }
                else
                {
                    rs = name + StringLookup.WLwPSz9dCRr(-1247591986 ^ -1247594700) + details;
                }
            }
            else if(details == "")
            {
                rs = name;
            }
            else
            {
                rs = name + StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446062428) + details
                    + StringLookup.WLwPSz9dCRr(-1766739633 ^ -1766735569);
            }
            return rs;
        }

    }
}
