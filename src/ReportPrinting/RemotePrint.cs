/*
 * Builds three printable report strings. Each one appends text fragments from Entries.GetString
 * around caller data that has passed through TextConverter.Convert and, for most labels and cells,
 * through getText with one of the fonts. Every builder reads the shared display settings from
 * ValdaLor.Code.Utils.DisplayData and the second SignDesc entry. It gets a leading command, a
 * five-slot font array and a code string from getCmd or getQRCmd. It then emits, in order, a title
 * and header fields, tables, summary rows, notes, a signature part, a phone and address row, and a
 * trailer. The result is the concatenation in append order, so moving an Append moves that piece
 * in the output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Resources;

namespace ReportPrinting
{
    /// <summary>
    /// ReportBuilder declares no fields, only static builders. The helper calls getCmd, getQRCmd,
    /// getSize, getWidth and getText are used unqualified and so come from PrintHelper or its
    /// bases.
    /// </summary>
    class ReportBuilder : PrintHelper
    {
        /// <summary>
        /// fish[k] is the title of table k. goods[k] holds the column labels of table k, and
        /// vips[k] holds its rows. For the main table, vips[0][0] is one row read by fixed index
        /// and paired with goods[0][i]. The goods and vips arrays need at least four slots.
        /// vips[0][0] needs at least ten entries, because indices up to 9 are tested. goods[0]
        /// needs seven entries, or eight when field 7 is shown. fish[k] must exist for each
        /// nonempty vips[k]. isNoDesc is only forwarded to getCmd.
        /// </summary>
        public static string BuildSignatureReport(List<string> fish, List<string>[] goods, List<string[]>[] vips, bool isNoDesc)
        {
            // Settings are read once into di. sign is index 1 of SignDescList, so that list needs
            // at least two entries or the indexer throws before anything is built.
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;
            ValdaLor.Classes.SignDesc sign = di.SignDescList[1];
            string code = "";
            Font[] fonts = new Font[5];
            StringBuilder sb = new StringBuilder();
            // getCmd replaces the fonts array allocated above and sets code through out
            // parameters, and its returned text opens the output. Later steps read fonts[1] for
            // phone, fonts[2] for address, fonts[3] for titles and labels, and fonts[4] for table
            // cells and the size fragment.
            string w = getCmd(isNoDesc, out fonts, out code);
            // The number of main-table labels, written later as text into the description
            // fragment. With eight labels the fragment receives "8".
            int f = goods[0].Count;
            string line = "";
            // One fragment is reused as a divider: before each shown optional table, after the
            // table block, and before the note fields.
            string lineb = Entries.GetString(1614173762 ^ 1614145312);
            sb.Append(w);
            // The size fragment derived from fonts[4] comes right after the leading command,
            // before any content.
            sb.Append(Entries.GetString(-1602288505 ^ -1602439431) + getSize(fonts[4]) + Entries.GetString(unchecked(-401723294 + 462325169) ^ 60604643));
            sb.Append(Entries.GetString(-(-1185491815) ^ 1185585557) + getText(fonts[3], TextConverter.Convert(fish[0])) + Entries.GetString(-(2004866150) ^ -2004853570));
            sb.Append(Entries.GetString(343120788 ^ 343141544));
            // Fields 0, 1 and 2 of the main table are emitted as label/value pairs. The label
            // goods[0][i] is formatted with fonts[3]. The value vips[0][0][i] goes through
            // TextConverter.Convert only, not getText.
            sb.Append(Entries.GetString(unchecked(1305207034 - -1290904351) ^ -1698810067) + line + Entries.GetString(-(-1877132549) ^ 1877128181) + getText(fonts[3], TextConverter.Convert(goods[0][0])) + Entries.GetString(1274318372 ^ 1274345524));
            sb.Append(Entries.GetString(-2120308321 ^ -2120410453) + line + Entries.GetString(unchecked(1069056773 - 421874928) ^ 647184613) + TextConverter.Convert(vips[0][0][0]) + Entries.GetString(804383290 ^ 804363306));
            sb.Append(Entries.GetString(unchecked(-(-486962741)) ^ 486917377) + line + Entries.GetString(1074476924 ^ 1074479500) + getText(fonts[3], TextConverter.Convert(goods[0][1])) + Entries.GetString(~-1142690040 ^ 1142712039));
            sb.Append(Entries.GetString(1173774779 ^ 1173738127) + line + Entries.GetString(-803139694 << 1 ^ -1606260268) + TextConverter.Convert(vips[0][0][1]) + Entries.GetString(-2121796427 << 2 ^ 102737092));
            sb.Append(Entries.GetString(533010729 ^ 533032573));
            sb.Append(Entries.GetString(-1488291251 ^ -1488319119));
            sb.Append(Entries.GetString(88113864 ^ 88289788) + line + Entries.GetString(-1881212277 ^ -1881240453) + getText(fonts[3], TextConverter.Convert(goods[0][2])) + Entries.GetString(-1656400480 ^ -1656413264));
            sb.Append(Entries.GetString(-1063626798 << 2 ^ 40561680) + line + Entries.GetString(343120788 ^ 343141732) + TextConverter.Convert(vips[0][0][2]) + Entries.GetString(~983519211 ^ -983513596));
            sb.Append(Entries.GetString(unchecked(-1661555581 + 699516020) ^ -962066525));
            // vipTitle[k] for k = 1 to 3 selects which columns of table k get the first of two
            // cell fragment pairs. Slot 0 is a placeholder because the loop below starts at 1. The
            // test is a substring search for the column index in decimal. For example, an entry
            // containing "12" also selects columns 1 and 2, since both digits occur in it.
            string[] vipTitle = new string[] { "", Entries.GetString(-371628117 ^ -371627247), Entries.GetString(-1444912461 ^ -1444687409), Entries.GetString(1074476924 ^ 1074299904) };
            // Optional tables 1 to 3 are emitted in index order. A table with no data rows is
            // skipped whole, including its divider, title and header.
            for (int k = 1; k < 4; k++)
            {
                if (vips[k].Count > 0)
                {
                    sb.Append(lineb);
                    sb.Append(Entries.GetString(-1889105664 ^ -1889190926) + getText(fonts[3], TextConverter.Convert(fish[k])) + Entries.GetString(-1656400480 ^ -1656413564));
                    sb.Append(Entries.GetString(unchecked(-1528658722 - 1713176298) ^ 1053160136));
                    // Header row: one cell per label in goods[k], each formatted with fonts[3].
                    // The column index is tested against vipTitle[k] to choose the cell fragments.
                    for (int v = 0; v < goods[k].Count; v++)
                    {
                        if (vipTitle[k].IndexOf(v.ToString()) >= 0)
                        {
                            sb.Append(Entries.GetString(unchecked(-517576002 + -2092950750) ^ 1684354662) + getText(fonts[3], TextConverter.Convert(goods[k][v])) + Entries.GetString(-291095571 ^ -291090947));
                        }
                        else
                        {
                            sb.Append(Entries.GetString(-1434580946 ^ -1434608364) + getText(fonts[3], TextConverter.Convert(goods[k][v])) + Entries.GetString(~-1030826574 ^ 1030839389));
                        }
                    }
                    sb.Append(Entries.GetString(-1679773624 ^ -1679767780));
                    // One output row per entry of vips[k]. The column count comes from the first
                    // row, so a shorter later row throws IndexOutOfRangeException, and entries
                    // beyond that count in longer rows are not printed.
                    for (int n = 0; n < vips[k].Count; n++)
                    {
                        sb.Append(Entries.GetString(unchecked(1305207034 - -1290904351) ^ -1698827483));
                        for (int m = 0; m < vips[k][0].Length; m++)
                        {
                            // This uses the same selection test as the header, so a column gets
                            // the same fragment choice in the header and in every data row. Cell
                            // values use fonts[4] rather than fonts[3].
                            if (vipTitle[k].IndexOf(m.ToString()) >= 0)
                            {
                                sb.Append(Entries.GetString(~1733848511 ^ -1734073984) + getText(fonts[4], TextConverter.Convert(vips[k][n][m])) + Entries.GetString(unchecked(-(987708674)) ^ -987712274));
                            }
                            else
                            {
                                sb.Append(Entries.GetString(unchecked(-1153310237 + -1308615155) ^ 1833011346) + getText(fonts[4], TextConverter.Convert(vips[k][n][m])) + Entries.GetString(-1819357808 ^ -1819362432));
                            }
                        }
                        sb.Append(Entries.GetString(-1881212277 ^ -1881240097));
                    }
                }
            }
            // This divider follows the optional-table block even when no table was emitted, so it
            // always separates the top block from the summary rows.
            sb.Append(lineb);
            // Field 3 is shown when field 4 or field 5 differs from its comparison string. It is
            // left out only when both match, and fields 4 and 5 are then each tested again on
            // their own below.
            if (vips[0][0][4] != Entries.GetString(~1480369418 ^ -1480371275) || vips[0][0][5] != Entries.GetString(unchecked(-1992818408 - -553171094) ^ -1439649554))
            {
                sb.Append(Entries.GetString(-69747858 ^ -1772521303 ^ 1838068987));
                sb.Append(Entries.GetString(553905770 ^ 553672076) + getText(fonts[3], TextConverter.Convert(goods[0][3])) + Entries.GetString(-121550357 ^ -1176379985 ^ 1092674132));
                sb.Append(Entries.GetString(unchecked(-836432047 + 183941679) ^ -652707322) + TextConverter.Convert(vips[0][0][3]) + Entries.GetString(1074476924 ^ 1074479468));
                sb.Append(Entries.GetString(~590980087 ^ -590992548));
            }
            // Field 4 is shown only when its value differs from its comparison string.
            if (vips[0][0][4] != Entries.GetString(~1733848511 ^ -1733846272))
            {
                sb.Append(Entries.GetString(-2086148970 ^ -2086169686));
                sb.Append(Entries.GetString(-2018453765 ^ -2018286885) + getText(fonts[3], TextConverter.Convert(goods[0][4])) + Entries.GetString(-1434580946 ^ -1434550722));
                sb.Append(Entries.GetString(unchecked(-(-1877132549)) ^ 1877046981) + TextConverter.Convert(vips[0][0][4]) + Entries.GetString(-409148138 ^ -972229351 ^ 563111455));
                sb.Append(Entries.GetString(-1917155738 ^ -1917128398));
            }
            // Field 5 is shown only when its value differs from its own comparison string,
            // independent of field 4.
            if (vips[0][0][5] != Entries.GetString(2093221445 ^ 2093223685))
            {
                sb.Append(Entries.GetString(1920462997 >> 5 ^ 60016824));
                sb.Append(Entries.GetString(unchecked(-(937746366)) ^ -937913246) + getText(fonts[3], TextConverter.Convert(goods[0][5])) + Entries.GetString(unchecked(-1528658722 - 1713176298) ^ 1053160420));
                sb.Append(Entries.GetString(-1656400480 ^ -1656297888) + TextConverter.Convert(vips[0][0][5]) + Entries.GetString(-172859938 ^ -172872754));
                sb.Append(Entries.GetString(-1819357808 ^ -1819362620));
            }
            // Field 6 is appended on every call, so goods[0][6] and vips[0][0][6] must exist.
            sb.Append(Entries.GetString(~1773399382 ^ -1773378155));
            sb.Append(Entries.GetString(unchecked(-1528658722 - 1713176298) ^ 1053172742) + getText(fonts[3], TextConverter.Convert(goods[0][6])) + Entries.GetString(-(1987703342) ^ -1987675198));
            sb.Append(Entries.GetString(-131273145 << 4 ^ -2100476324) + TextConverter.Convert(vips[0][0][6]) + Entries.GetString(unchecked(-(1373005050)) ^ -1372984042));
            sb.Append(Entries.GetString(~983519211 ^ -983513280));
            // Field 7 is keyed on an empty value rather than a comparison string, and goods[0][7]
            // is read only when it is shown.
            if (vips[0][0][7] != "")
            {
                sb.Append(Entries.GetString(-1881212277 ^ -1881240137));
                sb.Append(Entries.GetString(2050696727 ^ 2050525157) + getText(fonts[3], TextConverter.Convert(goods[0][7])) + Entries.GetString(1961831371 ^ -1519079756 ^ -778308753));
                sb.Append(Entries.GetString(-783853060 ^ -784008240) + TextConverter.Convert(vips[0][0][7]) + Entries.GetString(unchecked(-517576002 + -2092950750) ^ 1684468720));
                sb.Append(Entries.GetString(unchecked(-1992818408 - -553171094) ^ -1439641862));
            }
            // A single divider comes before fields 8 and 9 when either is nonempty, so showing
            // both does not double it.
            if (vips[0][0][8] != "" || vips[0][0][9] != "")
            {
                sb.Append(lineb);
            }
            if (vips[0][0][8] != "")
            {
                sb.Append(Entries.GetString(-397507355 ^ -397594433));
                // Field 8 gets a prefix fragment, and every occurrence of one substring is
                // replaced by another. Both happen on the raw value before TextConverter.Convert,
                // so the search matches unconverted text.
                sb.Append(Entries.GetString(-2018453765 ^ -2018287023) + TextConverter.Convert(Entries.GetString(1074476924 ^ 1074299820) + vips[0][0][8].Replace(Entries.GetString(1391481991 ^ 1391487985), Entries.GetString(-169503094 ^ -169484068))) + Entries.GetString(868161605 ^ 868183637));
                sb.Append(Entries.GetString(-2063167091 ^ -2063145255));
            }
            if (vips[0][0][9] != "")
            {
                sb.Append(Entries.GetString(1074476924 ^ 1074299686));
                // Field 9 gets the same kind of replacement as field 8 but no prefix.
                sb.Append(Entries.GetString(-2098984210 ^ -2098741692) + TextConverter.Convert(vips[0][0][9].Replace(Entries.GetString(1392840603 ^ 1392849133), Entries.GetString(827782539 >> 3 ^ 103459047))) + Entries.GetString(1475913342 ^ 1475924078));
                sb.Append(Entries.GetString(-69747858 ^ -1772521303 ^ 1838068883));
            }
            // The description is printed only when the second SignDesc entry enables it and its
            // text is nonempty. The label count f goes into the same fragment, and Desc has a
            // substring replaced before conversion.
            if (sign.DescEnable && sign.Desc != "")
            {
                sb.Append(Entries.GetString(-1488291251 ^ -1488319301) + f.ToString() + Entries.GetString(-1321555725 ^ -1321657323) + TextConverter.Convert(sign.Desc.Replace(Entries.GetString(-169503094 ^ -169498116), Entries.GetString(-755863293 >> 2 ^ -188945898))) + Entries.GetString(88113864 ^ 88143340));
            }
            // The signature area holds two captions, each formatted with fonts[3]. It reads the
            // same SignDesc object that is held in sign.
            if (di.SignDescList[1].SignEnable)
            {
                sb.Append(Entries.GetString(-507217412 ^ -506999608) + getText(fonts[3], Entries.GetString(unchecked(-1711603775 - -2016443357) ^ 304664186)) + Entries.GetString(566456355 >> 4 ^ 35619074) + getText(fonts[3], Entries.GetString(unchecked(1305207034 - -1290904351) ^ -1698811081)) + Entries.GetString(unchecked(762757400 + -2032714012) ^ -1269931582));
            }
            // Appended on every call, after the optional signature parts and before the phone and
            // address row.
            sb.Append(Entries.GetString(-291095571 ^ -291091325));
            #region 电话和地址信息
            // The phone and address row is built only when Tel or Address equals 3. When both
            // equal 3, the phone text comes first in one shared row, and each part is followed by
            // its own separator fragment.
            if (di.Tel == 3 || di.Address == 3)
            {
                string telAddress = "";
                if (di.Tel == 3)
                {
                    telAddress += getText(fonts[1], TextConverter.Convert(di.TelText)) + Entries.GetString(unchecked(-(1313737397)) ^ -1313766627);
                }
                if (di.Address == 3)
                {
                    telAddress += getText(fonts[2], di.AddressText) + Entries.GetString(unchecked(-836432047 + 183941679) ^ -652492842);
                }
                sb.Append(Entries.GetString(-2098984210 ^ -2098954900));
                sb.Append(Entries.GetString(~-1975792550 ^ 1975797269) + telAddress + Entries.GetString(1074476924 ^ 1074479468));
                sb.Append(Entries.GetString(-1063626798 << 2 ^ 40446268));
            }
            #endregion
            // The trailer, with the code from getCmd and AppInfo.ProductName, is left out when
            // UserOptions.HideAppInfo is set. The fragment after this block is appended either
            // way.
            if (!UserOptions.HideAppInfo)
            {
                sb.Append(Entries.GetString(833043433 ^ 832867493) + code + Entries.GetString(-2079299261 ^ 619694778 ^ -1594092505));
                sb.Append(Entries.GetString(~983519211 ^ -983513304));
                sb.Append(Entries.GetString(unchecked(-(1987703342)) ^ -1987725886) + AppInfo.ProductName + Entries.GetString(-2121796427 << 2 ^ 102525600));
                sb.Append(Entries.GetString(~-1030826574 ^ 1030918865));
                sb.Append(Entries.GetString(-1917155738 ^ -1917128398));
                sb.Append(Entries.GetString(unchecked(-(1373005050)) ^ -1372984262));
                sb.Append(Entries.GetString(unchecked(-1153310237 + -1308615155) ^ 1833059940));
                sb.Append(Entries.GetString(~-1142690040 ^ 1142712227));
                sb.Append(Entries.GetString(-1656400480 ^ -1656413490));
            }
            // The closing fragment is appended on every call, after everything else.
            sb.Append(Entries.GetString(unchecked(-(987708674)) ^ -987719628));
            return sb.ToString();
        }

        /// <summary>
        /// Takes the same list shapes and has the same length preconditions as
        /// BuildSignatureReport, and emits the same table, field, note and signature sequence. It
        /// differs in four ways: it starts with getQRCmd, writes a width instead of a size, leaves
        /// the label count out of the description, and emits its trailer on every call with
        /// AppInfo.ProductInfo.
        /// </summary>
        public static string BuildFishReport(List<string> fish, List<string>[] goods, List<string[]>[] vips)
        {
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;
            ValdaLor.Classes.SignDesc sign = di.SignDescList[1];
            // The width is stored as text. int.Parse throws FormatException for non-numeric text,
            // OverflowException beyond Int32 and ArgumentNullException for null. For example, "48"
            // becomes 42 after the subtraction; that number is written as text and also passed to
            // getWidth with fonts[4].
            int w = int.Parse(di.FishWidth);
            w -= 6;
            string code = "";
            Font[] fonts = new Font[5];
            StringBuilder sb = new StringBuilder();
            // getQRCmd takes no flag. It replaces fonts, sets code, and returns the text that
            // opens the output.
            sb.Append(getQRCmd(out fonts, out code));
            string line = "";
            string lineb = Entries.GetString(-485128007 ^ -485082661);
            // The width fragment joins the number w with the getWidth result, and comes before any
            // content.
            sb.Append(Entries.GetString(1173774779 ^ 1173757741) + w.ToString() + Entries.GetString(804383290 ^ 804361356) + getWidth(fonts[4], w) + Entries.GetString(1392840603 ^ 1392867691));
            sb.Append(Entries.GetString(-1819357808 ^ -1819443358) + getText(fonts[3], TextConverter.Convert(fish[0])) + Entries.GetString(unchecked(-836432047 + 183941679) ^ -652493148));
            sb.Append(Entries.GetString(-485128007 ^ -485097595));
            sb.Append(Entries.GetString(2050696727 ^ 2050528547) + line + Entries.GetString(1173774779 ^ 1173755723) + getText(fonts[3], TextConverter.Convert(goods[0][0])) + Entries.GetString(unchecked(-(1768001463)) ^ -1768028583));
            sb.Append(Entries.GetString(1074476924 ^ 1074299976) + line + Entries.GetString(-227526802 ^ -227524194) + TextConverter.Convert(vips[0][0][0]) + Entries.GetString(unchecked(1305207034 - -1290904351) ^ -1698827767));
            sb.Append(Entries.GetString(~590980087 ^ -591007940) + line + Entries.GetString(unchecked(994131748 - -62091952) ^ 1056229156) + getText(fonts[3], TextConverter.Convert(goods[0][1])) + Entries.GetString(343120788 ^ 343141764));
            sb.Append(Entries.GetString(~22923309 ^ -22969114) + line + Entries.GetString(unchecked(2131513607 + -2067231440) ^ 64268487) + TextConverter.Convert(vips[0][0][1]) + Entries.GetString(unchecked(1305207034 - -1290904351) ^ -1698827767));
            sb.Append(Entries.GetString(-69747858 ^ -1772521303 ^ 1838068883));
            sb.Append(Entries.GetString(-397507355 ^ -397478951));
            sb.Append(Entries.GetString(unchecked(223627169 - -75518061) ^ 299313978) + line + Entries.GetString(-2089948336 ^ -2089968224) + getText(fonts[3], TextConverter.Convert(goods[0][2])) + Entries.GetString(-397507355 ^ -397479179));
            sb.Append(Entries.GetString(-1602288505 ^ -1602439201) + line + Entries.GetString(-1063626798 << 2 ^ 40446392) + TextConverter.Convert(vips[0][0][2]) + Entries.GetString(827782539 >> 3 ^ 103458977));
            sb.Append(Entries.GetString(unchecked(-(1313737397)) ^ -1313766881));
            // These column-selection entries come from separate Entries.GetString calls from those
            // in BuildSignatureReport. Changing them here does not affect the other builder.
            string[] vipTitle = new string[] { "", Entries.GetString(~-2023788657 ^ 2023791818), Entries.GetString(unchecked(-(1313737397)) ^ -1313716681), Entries.GetString(-783853060 ^ -784012672) };
            // Same optional-table loop as the other builder: a table is skipped entirely when
            // vips[k] has no rows.
            for (int k = 1; k < 4; k++)
            {
                if (vips[k].Count > 0)
                {
                    sb.Append(lineb);
                    sb.Append(Entries.GetString(-227526802 ^ -227310180) + getText(fonts[3], TextConverter.Convert(fish[k])) + Entries.GetString(~-1142690040 ^ 1142712275));
                    sb.Append(Entries.GetString(-1434580946 ^ -1434550510));
                    for (int v = 0; v < goods[k].Count; v++)
                    {
                        if (vipTitle[k].IndexOf(v.ToString()) >= 0)
                        {
                            sb.Append(Entries.GetString(unchecked(-(1892069997)) ^ -1891959275) + getText(fonts[3], TextConverter.Convert(goods[k][v])) + Entries.GetString(1858125660 ^ 1858128204));
                        }
                        else
                        {
                            sb.Append(Entries.GetString(unchecked(-(-1877132549)) ^ 1877037119) + getText(fonts[3], TextConverter.Convert(goods[k][v])) + Entries.GetString(unchecked(-868305222 - -1443418062) ^ 575139992));
                        }
                    }
                    sb.Append(Entries.GetString(2010790664 ^ 2010795100));
                    for (int n = 0; n < vips[k].Count; n++)
                    {
                        sb.Append(Entries.GetString(-1434580946 ^ -1434550510));
                        // The column count again comes from the first row of vips[k]. Every later
                        // row must be at least that long, or indexing throws.
                        for (int m = 0; m < vips[k][0].Length; m++)
                        {
                            if (vipTitle[k].IndexOf(m.ToString()) >= 0)
                            {
                                sb.Append(Entries.GetString(1060105077 ^ 1059870901) + getText(fonts[4], TextConverter.Convert(vips[k][n][m])) + Entries.GetString(-1444912461 ^ -1444932445));
                            }
                            else
                            {
                                sb.Append(Entries.GetString(unchecked(1078467378 - -119300917) ^ 1197738245) + getText(fonts[4], TextConverter.Convert(vips[k][n][m])) + Entries.GetString(unchecked(883712807 + -775508123) ^ 108225692));
                            }
                        }
                        sb.Append(Entries.GetString(1664720740 ^ 1664739376));
                    }
                }
            }
            // This divider closes the optional-table block on every call, whether or not any table
            // was shown.
            sb.Append(lineb);
            // Field 3 is hidden only when both field 4 and field 5 match their comparison strings.
            if (vips[0][0][4] != Entries.GetString(-808197348 << 1 ^ -1616392328) || vips[0][0][5] != Entries.GetString(unchecked(1069056773 - 421874928) ^ 647184213))
            {
                sb.Append(Entries.GetString(unchecked(762757400 + -2032714012) ^ -1269987136));
                sb.Append(Entries.GetString(-755863293 >> 2 ^ -188797018) + getText(fonts[3], TextConverter.Convert(goods[0][3])) + Entries.GetString(unchecked(1069056773 - 421874928) ^ 647184389));
                sb.Append(Entries.GetString(-1349683949 ^ 118587452 ^ -1465956695) + TextConverter.Convert(vips[0][0][3]) + Entries.GetString(-1679773624 ^ -1679767976));
                sb.Append(Entries.GetString(1274318372 ^ 1274345840));
            }
            if (vips[0][0][4] != Entries.GetString(-169503094 ^ -169500726))
            {
                sb.Append(Entries.GetString(unchecked(223627169 - -75518061) ^ 299167538));
                sb.Append(Entries.GetString(~1480369418 ^ -1480528171) + getText(fonts[3], TextConverter.Convert(goods[0][4])) + Entries.GetString(unchecked(-(1313737397)) ^ -1313766565));
                sb.Append(Entries.GetString(-507217412 ^ -507000260) + TextConverter.Convert(vips[0][0][4]) + Entries.GetString(unchecked(-403299339 + 1061846873) ^ 658560350));
                sb.Append(Entries.GetString(unchecked(1316567275 + -291053449) ^ 1025535542));
            }
            if (vips[0][0][5] != Entries.GetString(1510931061 ^ 1510929205))
            {
                sb.Append(Entries.GetString(1694089529 >> 2 ^ 423495538));
                sb.Append(Entries.GetString(-69747858 ^ -1772521303 ^ 1837987815) + getText(fonts[3], TextConverter.Convert(goods[0][5])) + Entries.GetString(unchecked(762757400 + -2032714012) ^ -1269986836));
                sb.Append(Entries.GetString(-1708782477 ^ -1708802125) + TextConverter.Convert(vips[0][0][5]) + Entries.GetString(-1679773624 ^ -1679767976));
                sb.Append(Entries.GetString(2143042305 << 3 ^ -35541156));
            }
            sb.Append(Entries.GetString(828779343 >> 6 ^ 12971921));
            sb.Append(Entries.GetString(-2018453765 ^ -2018281719) + getText(fonts[3], TextConverter.Convert(goods[0][6])) + Entries.GetString(1698530870 ^ 1698557990));
            sb.Append(Entries.GetString(-69747858 ^ -1772521303 ^ 1837982187) + TextConverter.Convert(vips[0][0][6]) + Entries.GetString(unchecked(-(783258171)) ^ -783279147));
            sb.Append(Entries.GetString(-1488291251 ^ -1488319207));
            // Field 7 and its label goods[0][7] are emitted only for a nonempty value.
            if (vips[0][0][7] != "")
            {
                sb.Append(Entries.GetString(unchecked(-(1140517339)) ^ -1140498151));
                sb.Append(Entries.GetString(-1602288505 ^ -1602443915) + getText(fonts[3], TextConverter.Convert(goods[0][7])) + Entries.GetString(-1781781326 ^ -1781769566));
                sb.Append(Entries.GetString(~1210602673 ^ -1210840734) + TextConverter.Convert(vips[0][0][7]) + Entries.GetString(-371628117 ^ -371650117));
                sb.Append(Entries.GetString(1482218041 ^ 1277013674 ^ 340067271));
            }
            // One shared divider comes before fields 8 and 9 when at least one of them has text.
            if (vips[0][0][8] != "" || vips[0][0][9] != "")
            {
                sb.Append(lineb);
            }
            if (vips[0][0][8] != "")
            {
                sb.Append(Entries.GetString(unchecked(-(783258171)) ^ -783033953));
                // Field 8 is prefixed, and every occurrence of one substring is replaced, before
                // conversion.
                sb.Append(Entries.GetString(~-1975792550 ^ 1976010511) + TextConverter.Convert(Entries.GetString(~-2023788657 ^ 2023957664) + vips[0][0][8].Replace(Entries.GetString(-1434580946 ^ -1434568872), Entries.GetString(2053137254 ^ 2053117232))) + Entries.GetString(-507217412 ^ -507244564));
                sb.Append(Entries.GetString(-1050485446 >> 1 ^ -525264439));
            }
            if (vips[0][0][9] != "")
            {
                sb.Append(Entries.GetString(-2013286477 >> 5 ^ -63157977));
                sb.Append(Entries.GetString(1274318372 ^ 1274493582) + TextConverter.Convert(vips[0][0][9].Replace(Entries.GetString(-783853060 ^ -783849846), Entries.GetString(~-2023788657 ^ 2023810598))) + Entries.GetString(-227526802 ^ -227524226));
                sb.Append(Entries.GetString(2050696727 ^ 2050707779));
            }
            // Unlike BuildSignatureReport, this description fragment carries no label count. Desc
            // still has one substring replaced before conversion.
            if (sign.DescEnable && sign.Desc != "")
            {
                sb.Append(Entries.GetString(-371628117 ^ -371532439) + TextConverter.Convert(sign.Desc.Replace(Entries.GetString(-1818200253 ^ -546039504 ^ 1288982789), Entries.GetString(1614173762 ^ 1614159892))) + Entries.GetString(1920462997 >> 5 ^ 60016800));
            }
            // The signature area with two captions, formatted with fonts[3], is shown when the
            // second SignDesc entry enables it.
            if (sign.SignEnable)
            {
                sb.Append(Entries.GetString(unchecked(-1029889619 - 34152951) ^ -1064286888) + getText(fonts[3], Entries.GetString(unchecked(-(1373005050)) ^ -1372967198)) + Entries.GetString(1614173762 ^ 1614146858) + getText(fonts[3], Entries.GetString(unchecked(-1811536775 + 644678049) ^ -1167027916)) + Entries.GetString(-1708782477 ^ -1708813747));
            }
            sb.Append(Entries.GetString(-1881212277 ^ -1881240091));
            #region 电话和地址信息
            // The row appears only when Tel or Address equals 3, with the phone part placed before
            // the address part.
            if (di.Tel == 3 || di.Address == 3)
            {
                string telAddress = "";
                if (di.Tel == 3)
                {
                    telAddress += getText(fonts[1], TextConverter.Convert(di.TelText)) + Entries.GetString(unchecked(-(-1877132549)) ^ 1877128019);
                }
                if (di.Address == 3)
                {
                    telAddress += getText(fonts[2], di.AddressText) + Entries.GetString(unchecked(-1992818408 - -553171094) ^ -1439641608);
                }
                sb.Append(Entries.GetString(~-1030826574 ^ 1030839759));
                sb.Append(Entries.GetString(1614173762 ^ 1614160882) + telAddress + Entries.GetString(~-2023788657 ^ 2023810656));
                sb.Append(Entries.GetString(-1383845854 ^ -1383840170));
            }
            #endregion
            // The trailer is not gated by UserOptions.HideAppInfo here, so code from getQRCmd and
            // AppInfo.ProductInfo are written on every call.
            sb.Append(Entries.GetString(-1679773624 ^ -1679806428) + code + Entries.GetString(1698530870 ^ 1698498330));
            sb.Append(Entries.GetString(1614173762 ^ 1614160254));
            sb.Append(Entries.GetString(-409148138 ^ -972229351 ^ 563326063) + AppInfo.ProductInfo + Entries.GetString(-1444912461 ^ -1444931637));
            sb.Append(Entries.GetString(-1818200253 ^ -546039504 ^ 1288968487));
            sb.Append(Entries.GetString(-1740049933 << 2 ^ 1629728930));
            sb.Append(Entries.GetString(1546728427 >> 3 ^ 193363127));
            return sb.ToString();
        }

        /// <summary>
        /// vips and extras are parallel lists: vips[i] is a label and extras[i] its value. fish
        /// lists the column headings of one table, whose rows are the arrays in goods. vips needs
        /// at least eight entries and extras at least nine, and vips[8] is read only when extras[8]
        /// is nonempty. Each goods row must be at least as long as goods[0].
        /// </summary>
        public static string BuildDetailReport(string hash, List<string> fish, List<string[]> goods, List<string> vips, List<string> extras)
        {
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;
            ValdaLor.Classes.SignDesc sign = di.SignDescList[1];
            // Same width rule as BuildFishReport: int.Parse on the stored text, then 6 is
            // subtracted.
            int w = int.Parse(di.FishWidth);
            w -= 6;
            string code = "";
            Font[] fonts = new Font[5];
            StringBuilder sb = new StringBuilder();
            sb.Append(getQRCmd(out fonts, out code));
            // The width fragment carries w and the getWidth result for fonts[4], right after the
            // leading command.
            sb.Append(Entries.GetString(unchecked(753535828 - -240138876) ^ 993672006) + w.ToString() + Entries.GetString(-913714338 ^ -913723928) + getWidth(fonts[4], w) + Entries.GetString(-507217412 ^ -507244788));
            sb.Append(Entries.GetString(88113864 ^ 88143348));
            // hash is converted and formatted with fonts[3] as the report heading.
            sb.Append(Entries.GetString(unchecked(-868305222 - -1443418062) ^ 574891898) + getText(fonts[3], TextConverter.Convert(hash)) + Entries.GetString(unchecked(1069056773 - 421874928) ^ 647184389));
            sb.Append(Entries.GetString(~590980087 ^ -590992548));
            sb.Append(Entries.GetString(unchecked(-(1987703342)) ^ -1987675410));
            // For fields 0 to 2, the value extras[i] follows its formatted label inside the same
            // fragment pair. The value is converted but not passed through getText.
            sb.Append(Entries.GetString(-227526802 ^ -227304094) + getText(fonts[3], TextConverter.Convert(vips[0])) + TextConverter.Convert(extras[0]) + Entries.GetString(~-1975792550 ^ 1975797173));
            sb.Append(Entries.GetString(-1889105664 ^ -1889075628));
            sb.Append(Entries.GetString(-913714338 ^ -913726366));
            sb.Append(Entries.GetString(-978629793 ^ -978788013) + getText(fonts[3], TextConverter.Convert(vips[1])) + TextConverter.Convert(extras[1]) + Entries.GetString(unchecked(-1153310237 + -1308615155) ^ 1833011680));
            sb.Append(Entries.GetString(unchecked(-(1373005050)) ^ -1372984238));
            sb.Append(Entries.GetString(unchecked(-(987708674)) ^ -987712062));
            sb.Append(Entries.GetString(833043433 ^ 832868837) + getText(fonts[3], TextConverter.Convert(vips[2])) + TextConverter.Convert(extras[2]) + Entries.GetString(unchecked(-(2004866150)) ^ -2004853366));
            sb.Append(Entries.GetString(-2013286477 >> 5 ^ -62944727));
            sb.Append(Entries.GetString(unchecked(1731630892 + 815852853) ^ -1747455139));
            // One header cell per entry of fish, in list order. An empty list leaves the header
            // row with no cells between its fragments.
            foreach (string t in fish)
            {
                sb.Append(Entries.GetString(unchecked(-1153310237 + -1308615155) ^ 1833069258) + getText(fonts[3], TextConverter.Convert(t)) + Entries.GetString(791548928 ^ 791568912));
            }
            sb.Append(Entries.GetString(1961831371 ^ -1519079756 ^ -778309077));
            #region 商品信息
            // One row per goods entry, with the column count taken from goods[0]. An empty goods
            // list emits no rows and never reads goods[0].
            for (int j = 0; j < goods.Count; j++)
            {
                sb.Append(Entries.GetString(~-515760808 ^ 515741083));
                for (int k = 0; k < goods[0].Length; k++)
                {
                    sb.Append(Entries.GetString(-1881212277 ^ -1881323641) + getText(fonts[4], TextConverter.Convert(goods[j][k])) + Entries.GetString(~590980087 ^ -590992872));
                }
                sb.Append(Entries.GetString(-978629793 ^ -978633717));
            }
            #endregion
            // Field 3 is shown when extras[4] or extras[5] differs from its comparison string.
            // Here its value is also formatted with fonts[3], unlike the values of fields 4 and 5.
            if (extras[4] != Entries.GetString(-1488291251 ^ -1488293107) || extras[5] != Entries.GetString(unchecked(223627169 - -75518061) ^ 299143502))
            {
                sb.Append(Entries.GetString(unchecked(994131748 - -62091952) ^ 1056378106) + getText(fonts[3], TextConverter.Convert(vips[3])) + Entries.GetString(827782539 >> 3 ^ 103375809) + getText(fonts[3], TextConverter.Convert(extras[3])) + Entries.GetString(1482218041 ^ 1277013674 ^ 340067255));
            }
            // Field 4 is shown only when extras[4] differs from its comparison string.
            if (extras[4] != Entries.GetString(~983519211 ^ -983516844))
            {
                sb.Append(Entries.GetString(-2086148970 ^ -2086381302) + getText(fonts[3], TextConverter.Convert(vips[4])) + Entries.GetString(unchecked(2131513607 + -2067231440) ^ 64447465) + TextConverter.Convert(extras[4]) + Entries.GetString(-291095571 ^ -291091255));
            }
            // Field 5 is shown only when extras[5] differs from its comparison string. The parts
            // are joined with string.Concat, which gives the same result as the + chains used
            // elsewhere.
            if (extras[5] != Entries.GetString(~-515760808 ^ 515763175))
            {
                sb.Append(string.Concat(new string[]
                {
                    Entries.GetString(unchecked(-1811536775 + 644678049) ^ -1167025274),
                    getText(fonts[3], TextConverter.Convert(vips[5])),
                    Entries.GetString(-2079299261 ^ 619694778 ^ -1594089945),
                    TextConverter.Convert(extras[5]),
                    Entries.GetString(unchecked(-(1373005050)) ^ -1372984286)
                }));
            }
            // Fields 6 and 7 are emitted on every call. The value of field 6 is formatted with
            // getText, while field 7 is only converted.
            sb.Append(Entries.GetString(-1917155738 ^ -1917240430) + getText(fonts[3], TextConverter.Convert(vips[6])) + Entries.GetString(~-1142690040 ^ 1142927041) + getText(fonts[3], TextConverter.Convert(extras[6])) + Entries.GetString(~-1030826574 ^ 1030839657));
            sb.Append(Entries.GetString(unchecked(1069056773 - 421874928) ^ 647006327) + getText(fonts[3], TextConverter.Convert(vips[7])) + Entries.GetString(1694089529 >> 2 ^ 423525798) + TextConverter.Convert(extras[7]) + Entries.GetString(unchecked(-(783258171)) ^ -783279391));
            // Fields 9 and 10 depend on the length of vips, not extras, so extras must be at least
            // as long as vips or indexing throws. For example, ten labels print field 9 only, and
            // eleven print both.
            if (vips.Count > 9)
            {
                sb.Append(Entries.GetString(unchecked(1316567275 + -291053449) ^ 1025746070) + getText(fonts[3], TextConverter.Convert(vips[9])) + Entries.GetString(1392840603 ^ 1392947629) + getText(fonts[3], TextConverter.Convert(extras[9])) + Entries.GetString(-2098984210 ^ -2098954806));
                if (vips.Count > 10)
                {
                    sb.Append(Entries.GetString(-1647123717 ^ -1647223655) + getText(fonts[3], TextConverter.Convert(vips[10])) + Entries.GetString(-1679773624 ^ -1679770208) + TextConverter.Convert(extras[10]) + Entries.GetString(~590980087 ^ -590992596));
                }
            }
            // Field 8 comes after fields 9 and 10. It appears only when extras[8] has text, and
            // one substring in it is replaced before conversion.
            if (extras[8] != "")
            {
                sb.Append(string.Concat(new string[]
                {
                    Entries.GetString(-1226730020 ^ -1226690786),
                    getText(fonts[3], TextConverter.Convert(vips[8])),
                    Entries.GetString(unchecked(1845639959 + 549583667) ^ -1899742302),
                    TextConverter.Convert(extras[8].Replace(Entries.GetString(-227526802 ^ -227538920), Entries.GetString(unchecked(-401723294 + 462325169) ^ 60604485))),
                    Entries.GetString(unchecked(1078467378 - -119300917) ^ 1197738307)
                }));
            }
            #region 签名信息
            // The description is printed only when enabled and nonempty, with one substring of
            // Desc replaced before conversion.
            if (sign.DescEnable && sign.Desc != "")
            {
                sb.Append(Entries.GetString(2045499752 >> 5 ^ 63759369) + TextConverter.Convert(sign.Desc.Replace(Entries.GetString(-485128007 ^ -485115953), Entries.GetString(-1444912461 ^ -1444932379))) + Entries.GetString(-1889105664 ^ -1889075676));
            }
            // The signature area with two captions, formatted with fonts[3], is shown when
            // SignEnable is set on the second SignDesc entry.
            if (sign.SignEnable)
            {
                sb.Append(Entries.GetString(unchecked(-401723294 + 462325169) ^ 60755197) + getText(fonts[3], Entries.GetString(1858125660 ^ 1858276024)) + Entries.GetString(-409148138 ^ -972229351 ^ 563325799) + getText(fonts[3], Entries.GetString(833043433 ^ 832867527)) + Entries.GetString(unchecked(1305207034 - -1290904351) ^ -1698817497));
            }
            // This fragment is appended on every call, whether or not either signature part was
            // shown.
            sb.Append(Entries.GetString(unchecked(-401723294 + 462325169) ^ 60604797));
            #endregion
            #region 电话和地址信息
            // The phone and address row appears only when Tel or Address equals 3. Each part
            // carries its own font slot, fonts[1] or fonts[2].
            if (di.Tel == 3 || di.Address == 3)
            {
                string telAddress = "";
                if (di.Tel == 3)
                {
                    telAddress += getText(fonts[1], TextConverter.Convert(di.TelText)) + Entries.GetString(-1818200253 ^ -546039504 ^ 1288968229);
                }
                if (di.Address == 3)
                {
                    telAddress += getText(fonts[2], di.AddressText) + Entries.GetString(-1679773624 ^ -1679768034);
                }
                sb.Append(Entries.GetString(-2121796427 << 2 ^ 102737238));
                sb.Append(Entries.GetString(2053137254 ^ 2053117654) + telAddress + Entries.GetString(1546728427 >> 3 ^ 193351789));
                sb.Append(Entries.GetString(unchecked(-(-1185491815)) ^ 1185504531));
            }
            #endregion
            // The trailer is written on every call: the code from getQRCmd, then
            // AppInfo.ProductInfo, then the closing fragments in order.
            sb.Append(Entries.GetString(unchecked(-(1571648476)) ^ -1571681208) + code + Entries.GetString(1482218041 ^ 1277013674 ^ 340129215));
            sb.Append(Entries.GetString(384466891 ^ 384436471));
            sb.Append(Entries.GetString(-2089948336 ^ -2089920720) + AppInfo.ProductInfo + Entries.GetString(-967903571 ^ -967932971));
            sb.Append(Entries.GetString(-1708782477 ^ -1708754137));
            sb.Append(Entries.GetString(-485128007 ^ -485097513));
            sb.Append(Entries.GetString(-755863293 >> 2 ^ -188954998));
            return sb.ToString();
        }

    };
}
