/*
 * Builds a ticket document as one string by appending fixed text fragments, fetched from
 * StringLookup by numeric key, around caller-supplied titles, column headers, cell values and
 * label/value pairs. All three static builders follow the same order. They get fonts and a footer
 * text from a ReceiptLayout opening routine, then write the leading fields, then the tables and
 * the optional trailing fields. After that come an optional description and signature block, the
 * contact lines, and a closing footer. Shown values pass through
 * PersianDateHelper.ToPersianDigits. Layout switches are read from the shared Utils.DisplayData on
 * every call.
 */
using ValdaLor.Classes;
using ValdaLor.Code;
using Branding;
using Formatting;
using Launcher;
using Reporting;
using StringTable;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;


namespace TicketPrinting
{
	/// <summary>
	/// Holds no fields of its own and calls the ReceiptLayout helpers through the type name, so
	/// each builder depends only on its arguments and the shared settings it reads.
	/// </summary>
	internal class TicketBuilder : ReceiptLayout
	{
		/// <summary>
		/// Builds the multi-table ticket from three parallel inputs indexed by table number. Index
		/// 0 is the main record: sectionTitles[0], at least eight labels in columnHeaders[0], and
		/// at least ten cells in sectionRows[0][0], all read by fixed position. Indexes 1 to 3 are
		/// optional tables, so each input needs at least four entries. compactHeader is passed
		/// unchanged to BuildReceiptHeader.
		/// </summary>
		public static string BuildTicket(List<string> sectionTitles, List<string>[] columnHeaders, List<string[]>[] sectionRows, bool compactHeader)
		{
			// Read once here and again through Utils.DisplayData further down; both refer to the
			// same shared settings object.
			DisplayInfo displayData = Utils.DisplayData;
			// SignDescList needs at least two entries. Entry 1 decides whether the description and
			// signature blocks near the end are written.
			SignDesc signDesc = displayData.SignDescList[1];
			string footerText = "";
			// This array is replaced by the out argument of the header call. Indexes 1 to 4 are
			// read later, so the header routine must hand back at least five fonts.
			Font[] fonts = new Font[5];
			StringBuilder stringBuilder = new StringBuilder();
			// The header is written first. It also yields footerText, which is used only in the
			// branding block at the end.
			stringBuilder.Append(ReceiptLayout.BuildReceiptHeader(compactHeader, out fonts, out footerText));
			// Taken from the number of labels of the main record, not from any row count. It is
			// used only inside the description fragment.
			int itemCount = columnHeaders[0].Count;
			// Stays empty in this method. It is concatenated into the fragments of the first three
			// field pairs.
			string prefix = "";
			// Reused in three places: before each non-empty table, after all tables, and before
			// the two trailing free-text fields.
			string separator = StringLookup.Get(-153911825 ^ -154087491);
			stringBuilder.Append(StringLookup.Get(1232452478 ^ 1232472080) + ReceiptLayout.DescribeFont(fonts[4]) + StringLookup.Get(-1292407088 ^ -1292428988));
			stringBuilder.Append(StringLookup.Get(-1550763025 ^ -1550678003) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(sectionTitles[0])) + StringLookup.Get(-204959646 ^ -204937302));
			stringBuilder.Append(StringLookup.Get(-1819384317 ^ -1819405853));
			// The first three fields are label/value pairs for n = 0, 1, 2. The label is
			// columnHeaders[0][n] wrapped in fonts[3]. The value is sectionRows[0][0][n] with
			// digit conversion only and no font.
			stringBuilder.Append(StringLookup.Get(1050471244 ^ -698169366 ^ -386033534) + prefix + StringLookup.Get(1838428144 << 4 ^ -649951084) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][0])) + StringLookup.Get(unchecked(1496740847 + -1885650349) ^ -388906762));
			stringBuilder.Append(StringLookup.Get(unchecked(-(-1569126387)) ^ 1569014743) + prefix + StringLookup.Get(1293402084 ^ 1293404272) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][0]) + StringLookup.Get(-1640046429 ^ -1640065513));
			stringBuilder.Append(StringLookup.Get(-1063306445 ^ -1063481577) + prefix + StringLookup.Get(848858698 ^ 848886238) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][1])) + StringLookup.Get(-204959646 ^ -204937514));
			stringBuilder.Append(StringLookup.Get(1173463166 ^ 1173492826) + prefix + StringLookup.Get(-1355742519 ^ -1355713187) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][1]) + StringLookup.Get(-444643988 ^ -444648488));
			stringBuilder.Append(StringLookup.Get(847702831 ^ 847682775));
			stringBuilder.Append(StringLookup.Get(847702831 ^ 847682767));
			stringBuilder.Append(StringLookup.Get(-2075410667 ^ -2075653327) + prefix + StringLookup.Get(~-819595792 ^ 819625371) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][2])) + StringLookup.Get(-1981126838 >> 1 ^ -990558959));
			stringBuilder.Append(StringLookup.Get(-667584404 ^ -667497436) + prefix + StringLookup.Get(-1285994703 ^ -1286000475) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][2]) + StringLookup.Get(-1867941432 ^ -1867968644));
			stringBuilder.Append(StringLookup.Get(unchecked(-1144330031 + 996196857) ^ -148120270));
			// Highlight lists indexed by table number. Entry 0 is never read because the table
			// loop starts at 1.
			string[] highlightColumns = new string[]
			{
				"",
				StringLookup.Get(-2021976886 ^ -2021976040),
				StringLookup.Get(-543183268 ^ 1294615684 ^ -1833541964),
				StringLookup.Get(-255482580 ^ -2034715428 ^ 1988011420)
			};
			// Tables 1 to 3 are written in order. A table whose row list is empty is skipped
			// completely, including its separator, title and header row.
			for (int i = 1; i < 4; i++)
			{
				if (sectionRows[i].Count > 0)
				{
					stringBuilder.Append(separator);
					stringBuilder.Append(StringLookup.Get(957002023 ^ 956891845) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(sectionTitles[i])) + StringLookup.Get(957002023 ^ 957007599));
					stringBuilder.Append(StringLookup.Get(-754153088 ^ -754123168));
					for (int j = 0; j < columnHeaders[i].Count; j++)
					{
						// This is a substring search, not a list lookup. Column j is highlighted
						// when the decimal text of j occurs anywhere in the table's string, so for
						// j = 1 a string holding 12 also matches.
						if (highlightColumns[i].IndexOf(j.ToString()) >= 0)
						{
							stringBuilder.Append(StringLookup.Get(-1531508853 ^ -1186294726 ^ 503195591) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[i][j])) + StringLookup.Get(-1981126838 >> 1 ^ -990558959));
						}
						else
						{
							// Non-highlighted headers get a different pair of surrounding
							// fragments but the same font, fonts[3].
							stringBuilder.Append(StringLookup.Get(-255482580 ^ -2034715428 ^ 1988003802) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[i][j])) + StringLookup.Get(1863159295 ^ 578739221 ^ 1299392350));
						}
					}
					stringBuilder.Append(StringLookup.Get(775450077 >> 4 ^ 48492837));
					// One row fragment per data row. Body cells use fonts[4], while headers above
					// use fonts[3].
					for (int k = 0; k < sectionRows[i].Count; k++)
					{
						stringBuilder.Append(StringLookup.Get(-1981126838 >> 1 ^ -990559163));
						// The cell count comes from the first row. Every later row needs at least
						// that many cells or the indexer throws, and cells beyond that count are
						// not printed.
						for (int l = 0; l < sectionRows[i][0].Length; l++)
						{
							// Uses the same index test as the header row, so highlighted body
							// cells fall under highlighted headers.
							if (highlightColumns[i].IndexOf(l.ToString()) >= 0)
							{
								stringBuilder.Append(StringLookup.Get(-543183268 ^ 1294615684 ^ -1833542040) + ReceiptLayout.FormatFontText(fonts[4], PersianDateHelper.ToPersianDigits(sectionRows[i][k][l])) + StringLookup.Get(971577534 ^ 971599370));
							}
							else
							{
								stringBuilder.Append(StringLookup.Get(1838428144 << 4 ^ -649951482) + ReceiptLayout.FormatFontText(fonts[4], PersianDateHelper.ToPersianDigits(sectionRows[i][k][l])) + StringLookup.Get(-1981126838 >> 1 ^ -990558959));
							}
						}
						stringBuilder.Append(StringLookup.Get(1469290837 >> 5 ^ 45935410));
					}
				}
			}
			// Closes the table area whether or not any table was written.
			stringBuilder.Append(separator);
			// Field 3 is written when field 4 or field 5 differs from a looked-up comparison
			// string. Fields 4 and 5 are each tested again on their own below.
			if (sectionRows[0][0][4] != StringLookup.Get(-1819384317 ^ -1819381925) || sectionRows[0][0][5] != StringLookup.Get(-2021976886 ^ -2021974638))
			{
				stringBuilder.Append(StringLookup.Get(-1640046429 ^ -1640065213));
				stringBuilder.Append(StringLookup.Get(unchecked(864239472 + 1412771660) ^ -2017731990) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][3])) + StringLookup.Get(1293402084 ^ 1293404496));
				stringBuilder.Append(StringLookup.Get(-560434145 ^ -560218007) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][3]) + StringLookup.Get(-372062894 ^ -372067354));
				stringBuilder.Append(StringLookup.Get(1408768718 ^ 1408789814));
			}
			// Field 4 and field 5 use the same label/value pattern as field 3: label in fonts[3],
			// value with digit conversion only.
			if (sectionRows[0][0][4] != StringLookup.Get(-1544009532 << 3 ^ 532828024))
			{
				stringBuilder.Append(StringLookup.Get(2087946958 >> 1 ^ 1043968647));
				stringBuilder.Append(StringLookup.Get(~82540543 ^ -82363120) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][4])) + StringLookup.Get(-1544009532 << 3 ^ 532820116));
				stringBuilder.Append(StringLookup.Get(unchecked(-(-1845776342)) ^ 1846016870) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][4]) + StringLookup.Get(-913660709 ^ -913649041));
				stringBuilder.Append(StringLookup.Get(-1865362481 << 6 ^ 875856952));
			}
			if (sectionRows[0][0][5] != StringLookup.Get(1199729221 ^ 1199727389))
			{
				stringBuilder.Append(StringLookup.Get(1761746341 ^ 1761765957));
				stringBuilder.Append(StringLookup.Get(1991321002 ^ 121552107 ^ 1905011793) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][5])) + StringLookup.Get(-667584404 ^ -667611432));
				stringBuilder.Append(StringLookup.Get(775450077 >> 4 ^ 48247405) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][5]) + StringLookup.Get(unchecked(1064469112 - 706941484) ^ 357500664));
				stringBuilder.Append(StringLookup.Get(343733064 ^ 343704752));
			}
			// Field 6 is written unconditionally, so columnHeaders[0][6] and sectionRows[0][0][6]
			// must always exist.
			stringBuilder.Append(StringLookup.Get(-769941800 ^ -769922760));
			stringBuilder.Append(StringLookup.Get(848858698 ^ 849030312) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][6])) + StringLookup.Get(1293402084 ^ 1293404496));
			stringBuilder.Append(StringLookup.Get(-1981126838 >> 1 ^ -990474055) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][6]) + StringLookup.Get(100404667 ^ 100432655));
			stringBuilder.Append(StringLookup.Get(-1490051025 >> 1 ^ -745035793));
			// Fields 7, 8 and 9 are skipped only when they equal the empty string. A null cell
			// passes the test and is handed on to the formatting calls.
			if (sectionRows[0][0][7] != "")
			{
				stringBuilder.Append(StringLookup.Get(1451490294 << 3 ^ -1272993712));
				stringBuilder.Append(StringLookup.Get(-1648609020 ^ 1807172435 ^ -167192395) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][7])) + StringLookup.Get(-178647808 ^ -178619468));
				stringBuilder.Append(StringLookup.Get(-415389639 ^ -415364315) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][7]) + StringLookup.Get(-1474081986 ^ -1474085494));
				stringBuilder.Append(StringLookup.Get(-560434145 ^ -560462873));
			}
			// One separator covers both free-text fields and is written only if at least one of
			// them has text.
			if (sectionRows[0][0][8] != "" || sectionRows[0][0][9] != "")
			{
				stringBuilder.Append(separator);
			}
			if (sectionRows[0][0][8] != "")
			{
				stringBuilder.Append(StringLookup.Get(521594881 ^ 521493835));
				// Field 8 gets a looked-up prefix, and one looked-up substring is replaced by
				// another before digit conversion. It has no label and no font wrapping.
				stringBuilder.Append(StringLookup.Get(-716361895 ^ -716268861) + PersianDateHelper.ToPersianDigits(unchecked(StringLookup.Get(-1144330031 + 996196857 ^ -148365558) + sectionRows[0][0][8].Replace(StringLookup.Get(-1144330031 + 996196857 ^ -148116784), StringLookup.Get(-1247591986 ^ -1247594700)))) + StringLookup.Get(1863159295 ^ 578739221 ^ 1299392350));
				stringBuilder.Append(StringLookup.Get(413734169 ^ 413754081));
			}
			if (sectionRows[0][0][9] != "")
			{
				stringBuilder.Append(StringLookup.Get(1173463166 ^ 1173493044));
				// Field 9 gets the same kind of substring replacement as field 8 but no prefix.
				stringBuilder.Append(StringLookup.Get(unchecked(-(732825126)) ^ -732804032) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][9].Replace(StringLookup.Get(1825818237 ^ -1803861312 ^ -123157337), StringLookup.Get(1689143539 ^ 1689140745))) + StringLookup.Get(-1285994703 ^ -1286000251));
				stringBuilder.Append(StringLookup.Get(527889324 ^ 1055267744 ^ 563126260));
			}
			// The description is written only when it is enabled and non-empty. itemCount, the
			// number of labels in columnHeaders[0], is inserted into its opening fragment.
			if (signDesc.DescEnable && signDesc.Desc != "")
			{
				stringBuilder.Append(StringLookup.Get(-754153088 ^ -754123238) + itemCount.ToString() + StringLookup.Get(343733064 ^ 343885470) + PersianDateHelper.ToPersianDigits(signDesc.Desc.Replace(StringLookup.Get(880231639 ^ 880215245), StringLookup.Get(-1756992086 ^ -1757013168))) + StringLookup.Get(1931120630 ^ 1931147326));
			}
			// Tests the same list entry that signDesc holds. The block is two fixed captions, each
			// wrapped in fonts[3].
			if (displayData.SignDescList[1].SignEnable)
			{
				stringBuilder.Append(string.Concat(unchecked(new string[]
				{
					StringLookup.Get(1408768718 ^ 1409002730),
					ReceiptLayout.FormatFontText(fonts[3], StringLookup.Get(1838428144 << 4 ^ -650032684)),
					StringLookup.Get(2072413209 + 1893622677 ^ -328773282),
					ReceiptLayout.FormatFontText(fonts[3], StringLookup.Get(-84099230 ^ -83949700)),
					StringLookup.Get(1071421859 + 1337851101 ^ -1885795922)
				})));
			}
			stringBuilder.Append(StringLookup.Get(-1502445994 ^ -1502476732));
			// Contact text goes into this block only when a setting equals 3. Tel and Address are
			// tested separately, so the block holds the phone, the address, or both in that order.
			if (Utils.DisplayData.Tel == 3 || Utils.DisplayData.Address == 3)
			{
				string contact = "";
				if (Utils.DisplayData.Tel == 3)
				{
					// The phone text uses fonts[1] with digit conversion. The address below uses
					// fonts[2] and keeps its digits as stored.
					contact = contact + ReceiptLayout.FormatFontText(fonts[1], PersianDateHelper.ToPersianDigits(Utils.DisplayData.TelText)) + StringLookup.Get(-1544009532 << 3 ^ 532820186);
				}
				if (Utils.DisplayData.Address == 3)
				{
					contact = contact + ReceiptLayout.FormatFontText(fonts[2], Utils.DisplayData.AddressText) + StringLookup.Get(unchecked(-(-1569126387)) ^ 1569095945);
				}
				stringBuilder.Append(StringLookup.Get(-1285994703 ^ -1285996777));
				stringBuilder.Append(StringLookup.Get(978109719 ^ 978105155) + contact + StringLookup.Get(unchecked(1064469112 - 706941484) ^ 357500664));
				stringBuilder.Append(StringLookup.Get(2002443517 ^ 74796574 ^ 1932518907));
			}
			// With HideBranding set, both the footer text from the header call and the block
			// containing LauncherSettings.ExecutableDirectory are left out. The closing fragment
			// after this block is always written.
			if (!AppStartup.ConfigFlags.HideBranding)
			{
				stringBuilder.Append(StringLookup.Get(1326841692 ^ 1326860128) + footerText + StringLookup.Get(953047377 ^ 953016735));
				stringBuilder.Append(StringLookup.Get(1370066687 ^ 1370093855));
				stringBuilder.Append(StringLookup.Get(-236857424 ^ -236818768) + LauncherSettings.ExecutableDirectory + StringLookup.Get(-928924312 ^ -928906228));
				stringBuilder.Append(StringLookup.Get(-727851723 ^ -727817031));
				stringBuilder.Append(StringLookup.Get(-1490051025 >> 1 ^ -745035793));
				stringBuilder.Append(StringLookup.Get(unchecked(-(1473226438)) ^ -1473237286));
				stringBuilder.Append(StringLookup.Get(-236857424 ^ -236819148));
				stringBuilder.Append(StringLookup.Get(-1063306445 ^ -1063301941));
				stringBuilder.Append(StringLookup.Get(-769941800 ^ -769923382));
			}
			stringBuilder.Append(StringLookup.Get(2002028090 ^ 2002050388));
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Takes the same inputs and writes the same body as BuildTicket, but it is opened by
		/// BuildFishLogoBlock and sized by DisplayData.FishWidth instead of the compact/full
		/// header. Three differences follow. The description carries no item count. The footer text
		/// and LauncherSettings.SubtitleText are always written, with no HideBranding check. The
		/// same minimum sizes apply: four entries per input, eight main labels, ten main cells.
		/// </summary>
		public static string BuildSlipTicket(List<string> sectionTitles, List<string>[] columnHeaders, List<string[]>[] sectionRows)
		{
			DisplayInfo displayData = Utils.DisplayData;
			SignDesc signDesc = displayData.SignDescList[1];
			// int.Parse throws on a blank or non-numeric FishWidth. The width used is six less: a
			// setting of 80 gives 74, and a setting below 6 gives a negative value.
			int width = int.Parse(displayData.FishWidth);
			width -= 6;
			string footerText = "";
			Font[] fonts = new Font[5];
			StringBuilder stringBuilder = new StringBuilder();
			// Fills fonts and footerText just as BuildReceiptHeader does in BuildTicket. Indexes 1
			// to 4 are read afterwards.
			stringBuilder.Append(ReceiptLayout.BuildFishLogoBlock(out fonts, out footerText));
			string prefix = "";
			string separator = StringLookup.Get(1761746341 ^ 1761718263);
			// The reduced width goes into this fragment as text and also into FormatRepeatedFont
			// with fonts[4].
			stringBuilder.Append(StringLookup.Get(unchecked(-472077227 + 499619472) ^ 27540959) + width.ToString() + StringLookup.Get(-1264850907 ^ -1264871553) + ReceiptLayout.FormatRepeatedFont(fonts[4], width) + StringLookup.Get(406833034 ^ 406827038));
			stringBuilder.Append(StringLookup.Get(957002023 ^ 956891845) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(sectionTitles[0])) + StringLookup.Get(-2021976886 ^ -2021956862));
			stringBuilder.Append(StringLookup.Get(-936217786 ^ -936246106));
			// Same three leading label/value pairs as BuildTicket: label in fonts[3], value from
			// sectionRows[0][0] with digit conversion only.
			stringBuilder.Append(StringLookup.Get(323089317 ^ 323110785) + prefix + StringLookup.Get(-1558467492 >> 6 ^ -24372955) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][0])) + StringLookup.Get(-1949574969 << 4 ^ -1128400188));
			stringBuilder.Append(StringLookup.Get(1838428144 << 4 ^ -650032348) + prefix + StringLookup.Get(-1558467492 >> 6 ^ -24372955) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][0]) + StringLookup.Get(unchecked(-(528436732)) ^ -528431952));
			stringBuilder.Append(StringLookup.Get(~1962595311 ^ -1962502092) + prefix + StringLookup.Get(978109719 ^ 978104963) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][1])) + StringLookup.Get(-415389639 ^ -415375731));
			stringBuilder.Append(StringLookup.Get(-1648609020 ^ 1807172435 ^ -167195021) + prefix + StringLookup.Get(unchecked(-1318064474 - -2019050307) ^ 700991101) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][1]) + StringLookup.Get(-2021976886 ^ -2021956994));
			stringBuilder.Append(StringLookup.Get(-1640046429 ^ -1640065189));
			stringBuilder.Append(StringLookup.Get(-624332347 ^ -951307975 ^ 495269660));
			stringBuilder.Append(StringLookup.Get(1144799035 ^ 1145015071) + prefix + StringLookup.Get(-1919833369 ^ -1919820429) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][2])) + StringLookup.Get(-204959646 ^ -204937514));
			stringBuilder.Append(StringLookup.Get(-1558467492 >> 6 ^ -24126727) + prefix + StringLookup.Get(unchecked(-(1495719481)) ^ -1495706029) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][2]) + StringLookup.Get(-1264850907 ^ -1264869743));
			stringBuilder.Append(StringLookup.Get(-928924312 ^ -928920944));
			// Highlight lists come from their own lookups here. As in BuildTicket, entry 0 is
			// unused and each entry is matched by substring.
			string[] highlightColumns = new string[]
			{
				"",
				StringLookup.Get(-1355742519 ^ -1355739621),
				StringLookup.Get(-1285994703 ^ -1285885091),
				StringLookup.Get(880231639 ^ 880079035)
			};
			// Tables with no rows are skipped entirely, so an empty table leaves no separator or
			// title behind.
			for (int i = 1; i < 4; i++)
			{
				if (sectionRows[i].Count > 0)
				{
					stringBuilder.Append(separator);
					stringBuilder.Append(StringLookup.Get(-1919833369 ^ -1919805179) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(sectionTitles[i])) + StringLookup.Get(323089317 ^ 323060845));
					stringBuilder.Append(StringLookup.Get(-1247591986 ^ -1247594962));
					for (int j = 0; j < columnHeaders[i].Count; j++)
					{
						// Column j is highlighted when the text of j occurs anywhere in this
						// table's string.
						if (highlightColumns[i].IndexOf(j.ToString()) >= 0)
						{
							stringBuilder.Append(StringLookup.Get(532907672 ^ 532689646) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[i][j])) + StringLookup.Get(unchecked(1064469112 - 706941484) ^ 357500664));
						}
						else
						{
							stringBuilder.Append(StringLookup.Get(~-1590342699 ^ 1590239744) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[i][j])) + StringLookup.Get(unchecked(-626710443 + -1729974206) ^ 1938271779));
						}
					}
					stringBuilder.Append(StringLookup.Get(unchecked(1064469112 - 706941484) ^ 357500852));
					for (int k = 0; k < sectionRows[i].Count; k++)
					{
						stringBuilder.Append(StringLookup.Get(60345478 ^ 60341094));
						// The row length is taken from the first row, so every row must have at
						// least that many cells.
						for (int l = 0; l < sectionRows[i][0].Length; l++)
						{
							if (highlightColumns[i].IndexOf(l.ToString()) >= 0)
							{
								stringBuilder.Append(StringLookup.Get(-884741172 ^ -884973700) + ReceiptLayout.FormatFontText(fonts[4], PersianDateHelper.ToPersianDigits(sectionRows[i][k][l])) + StringLookup.Get(~-1370305984 ^ 1370309387));
							}
							else
							{
								stringBuilder.Append(StringLookup.Get(-84099230 ^ -84097180) + ReceiptLayout.FormatFontText(fonts[4], PersianDateHelper.ToPersianDigits(sectionRows[i][k][l])) + StringLookup.Get(2002443517 ^ 74796574 ^ 1932518487));
							}
						}
						stringBuilder.Append(StringLookup.Get(-716361895 ^ -716351327));
					}
				}
			}
			// Written once after the tables, whether or not any table appeared.
			stringBuilder.Append(separator);
			// Unlike BuildTicket, fields 4 and 5 are both compared with the same looked-up string
			// here. Field 3 appears when either one differs from it.
			if (unchecked(sectionRows[0][0][4] != StringLookup.Get(-(698504954) ^ -698507170) || sectionRows[0][0][5] != StringLookup.Get(-(698504954) ^ -698507170)))
			{
				stringBuilder.Append(StringLookup.Get(unchecked(-(1473226438)) ^ -1473237286));
				stringBuilder.Append(StringLookup.Get(1931120630 ^ 1931033376) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][3])) + StringLookup.Get(~-1173023717 ^ 1173003600));
				stringBuilder.Append(StringLookup.Get(-2075410667 ^ -2075653277) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][3]) + StringLookup.Get(-1544009532 << 3 ^ 532820116));
				stringBuilder.Append(StringLookup.Get(-1766739633 ^ -1766734153));
			}
			// Fields 4 and 5 are each shown only when they differ from their own comparison
			// string.
			if (sectionRows[0][0][4] != StringLookup.Get(unchecked(-(-1446219904)) ^ 1446222296))
			{
				stringBuilder.Append(StringLookup.Get(-1867941432 ^ -1867968984));
				stringBuilder.Append(StringLookup.Get(-84099230 ^ -83948942) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][4])) + StringLookup.Get(343733064 ^ 343705084));
				stringBuilder.Append(StringLookup.Get(-1865362481 << 6 ^ 876038000) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][4]) + StringLookup.Get(-1446341378 ^ -1446321590));
				stringBuilder.Append(StringLookup.Get(532907672 ^ 532935008));
			}
			if (sectionRows[0][0][5] != StringLookup.Get(-754153088 ^ -754155304))
			{
				stringBuilder.Append(StringLookup.Get(567480967 ^ 567502183));
				stringBuilder.Append(StringLookup.Get(1469290837 >> 5 ^ 46082522) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][5])) + StringLookup.Get(unchecked(-(528436732)) ^ -528431952));
				stringBuilder.Append(StringLookup.Get(-349202390 ^ -349426534) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][5]) + StringLookup.Get(1492218325 ^ 161932888 ^ 1364713785));
				stringBuilder.Append(StringLookup.Get(-754153088 ^ -754123144));
			}
			// Field 6 is always written. Its label is in fonts[3] and its value gets digit
			// conversion only.
			stringBuilder.Append(StringLookup.Get(-928924312 ^ -928920952));
			stringBuilder.Append(StringLookup.Get(-754153088 ^ -753980574) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][6])) + StringLookup.Get(unchecked(1496740847 + -1885650349) ^ -388906762));
			stringBuilder.Append(StringLookup.Get(-444643988 ^ -444799376) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][6]) + StringLookup.Get(567480967 ^ 567501875));
			stringBuilder.Append(StringLookup.Get(1991321002 ^ 121552107 ^ 1905258169));
			// Empty fields 7, 8 and 9 are left out. One separator precedes fields 8 and 9 when
			// either has text.
			if (sectionRows[0][0][7] != "")
			{
				stringBuilder.Append(StringLookup.Get(-2147363801 ^ -2147376185));
				stringBuilder.Append(StringLookup.Get(-2147363801 ^ -2147322171) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(columnHeaders[0][7])) + StringLookup.Get(-1640046429 ^ -1640065513));
				stringBuilder.Append(StringLookup.Get(567480967 ^ 567325083) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][7]) + StringLookup.Get(unchecked(-472077227 + 499619472) ^ 27538513));
				stringBuilder.Append(StringLookup.Get(1991321002 ^ 121552107 ^ 1905258169));
			}
			if (sectionRows[0][0][8] != "" || sectionRows[0][0][9] != "")
			{
				stringBuilder.Append(separator);
			}
			if (sectionRows[0][0][8] != "")
			{
				stringBuilder.Append(StringLookup.Get(-1487226512 >> 4 ^ -92922147));
				// Field 8 gets a looked-up prefix and a substring replacement before digit
				// conversion, with no label or font.
				stringBuilder.Append(StringLookup.Get(-1217107763 << 5 ^ -292639686) + PersianDateHelper.ToPersianDigits(StringLookup.Get(-769941800 ^ -770168040) + sectionRows[0][0][8].Replace(StringLookup.Get(unchecked(-(-1446219904)) ^ 1446236314), StringLookup.Get(406833034 ^ 406827376))) + StringLookup.Get(717096943 >> 3 ^ 89634377));
				stringBuilder.Append(StringLookup.Get(unchecked(1496740847 + -1885650349) ^ -388906566));
			}
			if (sectionRows[0][0][9] != "")
			{
				stringBuilder.Append(StringLookup.Get(-2010869095 ^ -2010699821));
				// Field 9 gets a substring replacement but no prefix.
				stringBuilder.Append(StringLookup.Get(-1558467492 >> 6 ^ -24126677) + PersianDateHelper.ToPersianDigits(sectionRows[0][0][9].Replace(StringLookup.Get(1469290837 >> 5 ^ 45931728), StringLookup.Get(unchecked(-(164819796)) ^ -164791722))) + StringLookup.Get(-936217786 ^ -936245774));
				stringBuilder.Append(StringLookup.Get(179208901 >> 4 ^ 11182036));
			}
			// Requires both the enable flag and non-empty text. Unlike BuildTicket, no item count
			// is placed in the fragment.
			if (signDesc.DescEnable && signDesc.Desc != "")
			{
				stringBuilder.Append(StringLookup.Get(~82540543 ^ -82365518) + PersianDateHelper.ToPersianDigits(signDesc.Desc.Replace(StringLookup.Get(1863159295 ^ 578739221 ^ 1299386864), StringLookup.Get(~851757534 ^ -851754789))) + StringLookup.Get(1144799035 ^ 1144801523));
			}
			// Two fixed captions wrapped in fonts[3] make up the signature block.
			if (signDesc.SignEnable)
			{
				stringBuilder.Append(StringLookup.Get(2002443517 ^ 74796574 ^ 1932273981) + ReceiptLayout.FormatFontText(fonts[3], StringLookup.Get(~1962595311 ^ -1962501436)) + StringLookup.Get(864743698 >> 5 ^ 27257808) + ReceiptLayout.FormatFontText(fonts[3], StringLookup.Get(1996466438 ^ 1996230936)) + StringLookup.Get(-543183268 ^ 1294615684 ^ -1833536010));
			}
			stringBuilder.Append(StringLookup.Get(2002028090 ^ 2002058792));
			// Only the value 3 places phone and address text here. Each is added on its own, phone
			// first, using fonts[1] and fonts[2] respectively.
			if (Utils.DisplayData.Tel == 3 || Utils.DisplayData.Address == 3)
			{
				string contact = "";
				if (Utils.DisplayData.Tel == 3)
				{
					contact = contact + ReceiptLayout.FormatFontText(fonts[1], PersianDateHelper.ToPersianDigits(Utils.DisplayData.TelText)) + StringLookup.Get(-1490051025 >> 1 ^ -745036051);
				}
				if (Utils.DisplayData.Address == 3)
				{
					contact = contact + ReceiptLayout.FormatFontText(fonts[2], Utils.DisplayData.AddressText) + StringLookup.Get(953047377 ^ 953036715);
				}
				stringBuilder.Append(StringLookup.Get(-667584404 ^ -667615158));
				stringBuilder.Append(StringLookup.Get(unchecked(1011280916 - 466092536) ^ 545168456) + contact + StringLookup.Get(~422757598 ^ -422752875));
				stringBuilder.Append(StringLookup.Get(651850920 ^ 651822000));
			}
			// Unlike BuildTicket, the footer text is written unconditionally, followed by
			// LauncherSettings.SubtitleText and the closing fragments.
			stringBuilder.Append(StringLookup.Get(864743698 >> 5 ^ 27055768) + footerText + StringLookup.Get(unchecked(-1144330031 + 996196857) ^ -148165862));
			stringBuilder.Append(StringLookup.Get(-175164078 ^ -175160654));
			stringBuilder.Append(StringLookup.Get(-178647808 ^ -178671536) + LauncherSettings.SubtitleText + StringLookup.Get(-1919833369 ^ -1919820549));
			stringBuilder.Append(StringLookup.Get(unchecked(-(-1446219904)) ^ 1446242168));
			stringBuilder.Append(StringLookup.Get(-255482580 ^ -2034715428 ^ 1987930594));
			stringBuilder.Append(StringLookup.Get(~422757598 ^ -422748081));
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Builds a single-table ticket from flat inputs. labels and values are parallel lists read
		/// by fixed index, and columnHeaders and rows form the one table. labels[0..7] and
		/// values[0..8] are always read. labels[8] is read only when values[8] is non-empty.
		/// Indexes 9 and 10 are read only when labels has more than nine or ten entries, and values
		/// must then be at least as long.
		/// </summary>
		public static string BuildListTicket(string title, List<string> columnHeaders, List<string[]> rows, List<string> labels, List<string> values)
		{
			DisplayInfo displayData = Utils.DisplayData;
			SignDesc signDesc = displayData.SignDescList[1];
			// Same width rule as BuildSlipTicket: int.Parse throws on non-numeric text, and 80
			// becomes 74.
			int width = int.Parse(displayData.FishWidth);
			width -= 6;
			string footerText = "";
			Font[] fonts = new Font[5];
			StringBuilder stringBuilder = new StringBuilder();
			// The fonts and footer text come from the same opening routine as the slip ticket.
			stringBuilder.Append(ReceiptLayout.BuildFishLogoBlock(out fonts, out footerText));
			stringBuilder.Append(StringLookup.Get(536192941 ^ 501957910 ^ 35560833) + width.ToString() + StringLookup.Get(848858698 ^ 848883984) + ReceiptLayout.FormatRepeatedFont(fonts[4], width) + StringLookup.Get(-1502445994 ^ -1502475838));
			stringBuilder.Append(StringLookup.Get(unchecked(-964387980 - -229500460) ^ -734857664));
			stringBuilder.Append(StringLookup.Get(1133418309 ^ 1133327783) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(title)) + StringLookup.Get(unchecked(-(-1125924511)) ^ 1125926955));
			stringBuilder.Append(StringLookup.Get(1232452478 ^ 1232456838));
			stringBuilder.Append(StringLookup.Get(1133418309 ^ 1133437093));
			// Unlike the other builders, each leading pair goes into one fragment: the label in
			// fonts[3] is followed directly by its digit-converted value. This is done for indexes
			// 0, 1 and 2.
			stringBuilder.Append(StringLookup.Get(unchecked(-90010482 + 1933525012) ^ 1843553886) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[0])) + PersianDateHelper.ToPersianDigits(values[0]) + StringLookup.Get(-1544009532 << 3 ^ 532820116));
			stringBuilder.Append(StringLookup.Get(~1922915738 ^ -1922902627));
			stringBuilder.Append(StringLookup.Get(830642206 << 5 ^ 810775584));
			stringBuilder.Append(StringLookup.Get(-1285994703 ^ -1285886515) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[1])) + PersianDateHelper.ToPersianDigits(values[1]) + StringLookup.Get(-204959646 ^ -204937514));
			stringBuilder.Append(StringLookup.Get(-84099230 ^ -84096870));
			stringBuilder.Append(StringLookup.Get(847702831 ^ 847682767));
			stringBuilder.Append(StringLookup.Get(-1487226512 >> 4 ^ -92929685) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[2])) + PersianDateHelper.ToPersianDigits(values[2]) + StringLookup.Get(-754153088 ^ -754122956));
			stringBuilder.Append(StringLookup.Get(-936217786 ^ -936246082));
			stringBuilder.Append(StringLookup.Get(-1867941432 ^ -1867968984));
			// Every header is written in fonts[3]. This layout has no highlighted columns.
			foreach (string str in columnHeaders)
			{
				stringBuilder.Append(StringLookup.Get(unchecked(-1318064474 - -2019050307) ^ 701212611) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(str)) + StringLookup.Get(-444643988 ^ -444648488));
			}
			stringBuilder.Append(StringLookup.Get(unchecked(-(1473226438)) ^ -1473237310));
			// With an empty rows list the loop never runs, so rows[0] is read only when at least
			// one row exists. Every row must be as long as the first.
			for (int k = 0; k < rows.Count; k++)
			{
				stringBuilder.Append(StringLookup.Get(-716361895 ^ -716351303));
				for (int l = 0; l < rows[0].Length; l++)
				{
					stringBuilder.Append(unchecked(StringLookup.Get(1496740847 + -1885650349 ^ -388887618) + ReceiptLayout.FormatFontText(fonts[4], PersianDateHelper.ToPersianDigits(rows[k][l])) + StringLookup.Get(-(732825126) ^ -732852370)));
				}
				stringBuilder.Append(StringLookup.Get(unchecked(-1144330031 + 996196857) ^ -148120270));
			}
			// Pair 3 is written when value 4 or value 5 differs from its looked-up comparison
			// string.
			if (unchecked(values[4] != StringLookup.Get(-(-1845776342) ^ 1845773966) || values[5] != StringLookup.Get(-(-1125924511) ^ 1125922759)))
			{
				// Pairs 3, 6 and 9 wrap both label and value in fonts[3]. Pairs 4, 5, 7 and 10
				// wrap only the label.
				stringBuilder.Append(StringLookup.Get(-1217107763 << 5 ^ -292640834) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[3])) + StringLookup.Get(-1648609020 ^ 1807172435 ^ -167197641) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(values[3])) + StringLookup.Get(-2010869095 ^ -2010847919));
			}
			// Pairs 4 and 5 are each tested on their own against a comparison string.
			if (values[4] != StringLookup.Get(unchecked(1011280916 - 466092536) ^ 545186628))
			{
				stringBuilder.Append(StringLookup.Get(521594881 ^ 521492109) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[4])) + StringLookup.Get(-2010869095 ^ -2010698665) + PersianDateHelper.ToPersianDigits(values[4]) + StringLookup.Get(-2147363801 ^ -2147376145));
			}
			if (values[5] != StringLookup.Get(75440181 >> 4 ^ 4717403))
			{
				stringBuilder.Append(StringLookup.Get(unchecked(-(-1446219904)) ^ 1445998092) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[5])) + StringLookup.Get(1232452478 ^ 1232471472) + PersianDateHelper.ToPersianDigits(values[5]) + StringLookup.Get(-372062894 ^ -372067686));
			}
			// Pairs 6 and 7 are written unconditionally.
			stringBuilder.Append(StringLookup.Get(953047377 ^ 953018293) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[6])) + StringLookup.Get(651850920 ^ 651807630) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(values[6])) + StringLookup.Get(413734169 ^ 413754065));
			stringBuilder.Append(StringLookup.Get(-560434145 ^ -560215219) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[7])) + StringLookup.Get(-1292407088 ^ -1292410672) + PersianDateHelper.ToPersianDigits(values[7]) + StringLookup.Get(651850920 ^ 651821920));
			// Pair 9 is gated on the length of labels. Pair 10 is nested inside it, so eleven
			// labels are needed before it is written.
			if (labels.Count > 9)
			{
				stringBuilder.Append(StringLookup.Get(-913660709 ^ -913761729) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[9])) + StringLookup.Get(-1867941432 ^ -1867856146) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(values[9])) + StringLookup.Get(-1264850907 ^ -1264869395));
				if (labels.Count > 10)
				{
					stringBuilder.Append(StringLookup.Get(unchecked(-(92376904)) ^ -92418070) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[10])) + StringLookup.Get(1232452478 ^ 1232450942) + PersianDateHelper.ToPersianDigits(values[10]) + StringLookup.Get(-1217107763 << 5 ^ -292721048));
				}
			}
			// Pair 8 is written after pairs 9 and 10, and only when values[8] is not the empty
			// string. Its value gets a substring replacement before digit conversion.
			if (values[8] != "")
			{
				stringBuilder.Append(StringLookup.Get(1133418309 ^ 1133325559) + ReceiptLayout.FormatFontText(fonts[3], PersianDateHelper.ToPersianDigits(labels[8])) + StringLookup.Get(-1063306445 ^ -1063307981) + PersianDateHelper.ToPersianDigits(values[8].Replace(StringLookup.Get(-178647808 ^ -178631398), StringLookup.Get(1996466438 ^ 1996480508))) + StringLookup.Get(-178647808 ^ -178619704));
			}
			// The description needs both the enable flag and non-empty text. The same replacement
			// pair as for value 8 is applied to it.
			if (signDesc.DescEnable && signDesc.Desc != "")
			{
				stringBuilder.Append(StringLookup.Get(978109719 ^ 978288293) + PersianDateHelper.ToPersianDigits(signDesc.Desc.Replace(StringLookup.Get(-178647808 ^ -178631398), StringLookup.Get(-204959646 ^ -204937576))) + StringLookup.Get(1133418309 ^ 1133437069));
			}
			// Two fixed captions wrapped in fonts[3]. The block is driven by the same SignDescList
			// entry as the description.
			if (signDesc.SignEnable)
			{
				stringBuilder.Append(string.Concat(unchecked(new string[]
				{
					StringLookup.Get(-754153088 ^ -753978786),
					ReceiptLayout.FormatFontText(fonts[3], StringLookup.Get(-(732825126) ^ -732803314)),
					StringLookup.Get(1863159295 ^ 578739221 ^ 1299246514),
					ReceiptLayout.FormatFontText(fonts[3], StringLookup.Get(-(698504954) ^ -698478312)),
					StringLookup.Get(532907672 ^ 532683190)
				})));
			}
			stringBuilder.Append(StringLookup.Get(1863159295 ^ 578739221 ^ 1299393016));
			// Phone and address are added only for the setting value 3, each tested on its own,
			// with the same fonts as the other builders.
			if (Utils.DisplayData.Tel == 3 || Utils.DisplayData.Address == 3)
			{
				string contact = "";
				if (Utils.DisplayData.Tel == 3)
				{
					contact = contact + ReceiptLayout.FormatFontText(fonts[1], PersianDateHelper.ToPersianDigits(Utils.DisplayData.TelText)) + StringLookup.Get(100404667 ^ 100432705);
				}
				if (Utils.DisplayData.Address == 3)
				{
					contact = contact + ReceiptLayout.FormatFontText(fonts[2], Utils.DisplayData.AddressText) + StringLookup.Get(378507587 ^ 378529721);
				}
				stringBuilder.Append(StringLookup.Get(-716361895 ^ -716351617));
				stringBuilder.Append(StringLookup.Get(406833034 ^ 406827486) + contact + StringLookup.Get(-543183268 ^ 1294615684 ^ -1833591700));
				stringBuilder.Append(StringLookup.Get(unchecked(-(1495719481)) ^ -1495705889));
			}
			// The footer text, LauncherSettings.SubtitleText and the closing fragments are always
			// written. There is no HideBranding check in this builder.
			stringBuilder.Append(unchecked(StringLookup.Get(2072413209 + 1893622677 ^ -328964418) + footerText + StringLookup.Get(1496740847 + -1885650349 ^ -388941934)));
			stringBuilder.Append(StringLookup.Get(-884741172 ^ -884761556));
			stringBuilder.Append(StringLookup.Get(413734169 ^ 413837385) + LauncherSettings.SubtitleText + StringLookup.Get(~-687691223 ^ 687678410));
			stringBuilder.Append(StringLookup.Get(1320793573 >> 5 ^ 41269847));
			stringBuilder.Append(StringLookup.Get(-2010869095 ^ -2010846581));
			stringBuilder.Append(StringLookup.Get(1232452478 ^ 1232461840));
			return stringBuilder.ToString();
		}
	}
}
