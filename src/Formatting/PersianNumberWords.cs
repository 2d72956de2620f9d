/*
 * Turns strings of decimal digits into words and builds a date phrase from a fixed-width date
 * string. Every word, separator, padding prefix and comparison value comes from
 * StringTable.StringLookup.WLwPSz9dCRr, keyed by a constant integer expression. The methods build
 * on each other bottom-up: DigitToWord and TwoDigitsToWords map fixed strings, ThreeDigitsToWords
 * joins them into a three-character group, NumberToWords slices a padded string into five such
 * groups, and DateToWords feeds slices of a date to NumberToWords and TensToWord. No fields exist,
 * so results depend only on the argument passed.
 */
using System;

namespace ru3T53sCOaPwhswk5LQ
{
    /// <summary>
    /// Has no fields and no constructor logic, so one instance can serve any number of calls and no
    /// call changes what a later call returns.
    /// </summary>
    class PersianNumberWords
    {
        /// <summary>
        /// Maps a single digit character to its looked-up word by exact string match, with no
        /// parsing, trimming or range checks. ThreeDigitsToWords uses it for the leading character
        /// of each three-character group.
        /// </summary>
        public  string DigitToWord(string a)
        {
            // Starting from an empty string means any input that matches no case returns "". That
            // covers "", "10", " 5" and "a", and the switch never throws for such values.
            string b = "";
            switch (a)
            {
                case "0":
                    {
                        // Zero produces an empty string, so a leading "0" in a three-character
                        // group adds nothing in ThreeDigitsToWords. For example, for "045" only
                        // the separator decision and the two-digit word remain.
                        b = "";
                        break;
                    }
                case "1":
                    {
                        // Each case passes its own constant key to the lookup, and that key alone
                        // selects the returned word. Changing any operand of the expression
                        // changes which entry is fetched for this digit only.
                        b = StringTable.StringLookup.WLwPSz9dCRr(~-1173023717 ^ 1173276210);
                        break;
                    }
                case "2":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(567480967 ^ 567754597);
                        break;
                    }
                case "3":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1742544206 ^ 1742287038);
                        break;
                    }
                case "4":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-936217786 ^ -935960902);
                        break;
                    }
                case "5":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(60345478 ^ 60613258);
                        break;
                    }
                case "6":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(406833034 ^ 406579600);
                        break;
                    }
                case "7":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990831229);
                        break;
                    }
                case "8":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(848858698 ^ 849125502);
                        break;
                    }
                case "9":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1756992086 ^ -1757264920);
                        break;
                    }
            }
            return b;
        }

        /// <summary>
        /// Maps a two-character string "00" through "99" to one looked-up word per value, so the
        /// table covers all one hundred values directly. It does not combine a tens word with a
        /// units word.
        /// </summary>
        public string TwoDigitsToWords(string a)
        {
            string b = "";
            // An empty input returns "" before padding, so the empty case never reaches the lookup
            // or the switch.
            if (a.Length == 0)
            {
                return "";
            }
            if (a.Length == 1)
            {
                // A single character gets a looked-up prefix and is then matched against the
                // two-character cases. Input of length two or more is used exactly as given.
                a = StringTable.StringLookup.WLwPSz9dCRr(532907672 ^ 532910016) + a;
            }
            // Matching is on the whole string. Any value other than the hundred listed cases, such
            // as "123", "7a" or a one-character input whose prefixed form is not listed, leaves b
            // empty and returns "".
            switch (a)
            {
                case "00":
                    {
                        // "00" keeps b empty, so a group whose last two characters are "00"
                        // contributes no tens-and-units word.
                        break;
                    }
                case "01":
                    {
                        // Every case from here to "99" differs only in the constant key passed to
                        // the lookup. Editing one key changes the word for that single value and
                        // leaves its neighbours untouched.
                        b = StringTable.StringLookup.WLwPSz9dCRr(-153911825 ^ -153660511);
                        break;
                    }
                case "02":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(179208901 >> 4 ^ 11454074);
                        break;
                    }
                case "03":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(~-1173023717 ^ 1173276090);
                        break;
                    }
                case "04":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(775450077 >> 4 ^ 48736443);
                        break;
                    }
                case "05":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698775692);
                        break;
                    }
                case "06":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(-1446219904)) ^ 1446493948);
                        break;
                    }
                case "07":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1825818237 ^ -1803861312 ^ -122901959);
                        break;
                    }
                case "08":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(536192941 ^ 501957910 ^ 35310645);
                        break;
                    }
                case "09":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-84099230 ^ -84372998);
                        break;
                    }
                case "10":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(847702831 ^ 847431055);
                        break;
                    }
                case "11":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-32106298 - -1335711174) ^ 1303855140);
                        break;
                    }
                case "12":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1761746341 ^ 1762013971);
                        break;
                    }
                case "13":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-769941800 ^ -769675234);
                        break;
                    }
                case "14":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-754153088 ^ -754407596);
                        break;
                    }
                case "15":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075160079);
                        break;
                    }
                case "16":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-84099230 ^ -84373098);
                        break;
                    }
                case "17":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(164819796)) ^ -165076056);
                        break;
                    }
                case "18":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-880377517 ^ -880628157);
                        break;
                    }
                case "19":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-964387980 - -229500460) ^ -734613828);
                        break;
                    }
                case "20":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 26769570);
                        break;
                    }
                case "21":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1949574969 << 4 ^ -1128684730);
                        break;
                    }
                case "22":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-1318064474 - -2019050307) ^ 701243045);
                        break;
                    }
                case "23":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-716361895 ^ -716636101);
                        break;
                    }
                case "24":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264597155);
                        break;
                    }
                case "25":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(323089317 ^ 323345463);
                        break;
                    }
                case "26":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(1496740847 + -1885650349) ^ -388654616);
                        break;
                    }
                case "27":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698775866);
                        break;
                    }
                case "28":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-178647808 ^ -178380072);
                        break;
                    }
                case "29":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698775818);
                        break;
                    }
                case "30":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(~1922915738 ^ -1922657693);
                        break;
                    }
                case "31":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(971577534 ^ 971843760);
                        break;
                    }
                case "32":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1931120630 ^ 1931395030);
                        break;
                    }
                case "33":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990837865);
                        break;
                    }
                case "34":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1640046429 ^ -1640312601);
                        break;
                    }
                case "35":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-543183268 ^ 1294615684 ^ -1833837950);
                        break;
                    }
                case "36":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(830642206 << 5 ^ 811021230);
                        break;
                    }
                case "37":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-769941800 ^ -769675688);
                        break;
                    }
                case "38":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(971577534 ^ 971843626);
                        break;
                    }
                case "39":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1558467492 >> 6 ^ -24617447);
                        break;
                    }
                case "40":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1689143539 ^ 1688893513);
                        break;
                    }
                case "41":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(953047377 ^ 952789397);
                        break;
                    }
                case "42":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(527889324 ^ 1055267744 ^ 563402964);
                        break;
                    }
                case "43":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1766739633 ^ -1766489693);
                        break;
                    }
                case "44":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-624332347 ^ -951307975 ^ 495022588);
                        break;
                    }
                case "45":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-754153088 ^ -754403176);
                        break;
                    }
                case "46":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(1495719481)) ^ -1495461655);
                        break;
                    }
                case "47":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(978109719 ^ 977859669);
                        break;
                    }
                case "48":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1761746341 ^ 1762012413);
                        break;
                    }
                case "49":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-913660709 ^ -913402443);
                        break;
                    }
                case "50":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-667584404 ^ -667858450);
                        break;
                    }
                case "51":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(651850920 ^ 652100920);
                        break;
                    }
                case "52":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020342819);
                        break;
                    }
                case "53":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(92376904)) ^ -92651144);
                        break;
                    }
                case "54":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-2021976886 ^ -2021710574);
                        break;
                    }
                case "55":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-964387980 - -229500460) ^ -734613420);
                        break;
                    }
                case "56":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1232452478 ^ 1232177520);
                        break;
                    }
                case "57":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1863159295 ^ 578739221 ^ 1299669964);
                        break;
                    }
                case "58":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-626710443 + -1729974206) ^ 1938025175);
                        break;
                    }
                case "59":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1144799035 ^ 1144524129);
                        break;
                    }
                case "60":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-2075410667 ^ -2075161241);
                        break;
                    }
                case "61":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(1064469112 - 706941484) ^ 357253680);
                        break;
                    }
                case "62":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-913660709 ^ -913402293);
                        break;
                    }
                case "63":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(1496740847 + -1885650349) ^ -388659994);
                        break;
                    }
                case "64":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-236857424 ^ -236591864);
                        break;
                    }
                case "65":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(~-1173023717 ^ 1173281076);
                        break;
                    }
                case "66":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(698504954)) ^ -698770464);
                        break;
                    }
                case "67":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(179208901 >> 4 ^ 11459286);
                        break;
                    }
                case "68":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-936217786 ^ -935968682);
                        break;
                    }
                case "69":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-84099230 ^ -84374460);
                        break;
                    }
                case "70":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-1380076831 + 395487597) ^ -984322188);
                        break;
                    }
                case "71":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-2010869095 ^ -2011127343);
                        break;
                    }
                case "72":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(~1962595311 ^ -1962860688);
                        break;
                    }
                case "73":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1825818237 ^ -1803861312 ^ -122898491);
                        break;
                    }
                case "74":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-90010482 + 1933525012) ^ 1843789618);
                        break;
                    }
                case "75":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(1064469112 - 706941484) ^ 357254112);
                        break;
                    }
                case "76":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(717096943 >> 3 ^ 89387835);
                        break;
                    }
                case "77":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(~-1590342699 ^ 1590593524);
                        break;
                    }
                case "78":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1550763025 ^ -1550514153);
                        break;
                    }
                case "79":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(536192941 ^ 501957910 ^ 35313321);
                        break;
                    }
                case "80":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-884741172 ^ -884482074);
                        break;
                    }
                case "81":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1931120630 ^ 1931393998);
                        break;
                    }
                case "82":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(~-819595792 ^ 819871327);
                        break;
                    }
                case "83":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(532907672 ^ 533181168);
                        break;
                    }
                case "84":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-349202390 ^ -349459286);
                        break;
                    }
                case "85":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1756992086 ^ -1757259466);
                        break;
                    }
                case "86":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1931120630 ^ 1931393856);
                        break;
                    }
                case "87":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(~-1173023717 ^ 1173282602);
                        break;
                    }
                case "88":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-1144330031 + 996196857) ^ -147874270);
                        break;
                    }
                case "89":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-153911825 ^ -153663251);
                        break;
                    }
                case "90":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1689143539 ^ 1688894953);
                        break;
                    }
                case "91":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-178647808 ^ -178374620);
                        break;
                    }
                case "92":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(~-1173023717 ^ 1173282524);
                        break;
                    }
                case "93":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-372062894 ^ -371789794);
                        break;
                    }
                case "94":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1247591986 ^ -1247316818);
                        break;
                    }
                case "95":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(528436732)) ^ -528185476);
                        break;
                    }
                case "96":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-667584404 ^ -667857438);
                        break;
                    }
                case "97":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(1991321002 ^ 121552107 ^ 1904979171);
                        break;
                    }
                case "98":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(-1063306445 ^ -1063580021);
                        break;
                    }
                case "99":
                    {
                        b = StringTable.StringLookup.WLwPSz9dCRr(521594881 ^ 521330127);
                        break;
                    }
            }
            return b;
        }

        /// <summary>
        /// Produces the words for a three-character group. It joins the leading character's word
        /// from DigitToWord, an optional looked-up separator, and the word for the last two
        /// characters from TwoDigitsToWords. NumberToWords calls it once for each non-matching
        /// group.
        /// </summary>
        public string ThreeDigitsToWords(string a)
        {
            if (a.Length == 0)
            {
                // Empty input returns "" at once, before any padding or slicing.
                return "";
            }
            if (a.Length == 1)
            {
                // The length checks are separate if statements, not else-if. After this prefix is
                // added, the next check sees the new length, so a one-character input may also
                // receive the two-character prefix before slicing.
                a = StringTable.StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264913969) + a;
            }
            if (a.Length == 2)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(~2020593034 ^ -2020590803) + a;
            }
            // If the padded string equals this looked-up value, the method returns "" and neither
            // digit lookup runs.
            if (a == StringTable.StringLookup.WLwPSz9dCRr(-884741172 ^ -884482514))
            {
                return "";
            }
            string b = "";
            // The separator goes between the two parts only when the last two characters differ
            // from one looked-up value and the first character differs from another. Otherwise the
            // two parts are joined directly with nothing between them.
            if (a.Substring(1, 2) != StringTable.StringLookup.WLwPSz9dCRr(1144799035 ^ 1144858321) && a.Substring(0, 1) != StringTable.StringLookup.WLwPSz9dCRr(-2021976886 ^ -2021974638))
            {
                b = StringTable.StringLookup.WLwPSz9dCRr(880231639 ^ 880220633);
            }
            // Only characters 0 to 2 are read, so anything after the third character is ignored.
            // For "305", the result is DigitToWord("3"), then the separator if the condition above
            // held, then TwoDigitsToWords("05").
            return DigitToWord(a.Substring(0, 1)) + b + TwoDigitsToWords(a.Substring(1, 2));
        }

        /// <summary>
        /// Converts a digit string of up to fifteen characters to words. It pads the string on the
        /// left, then walks five three-character groups from the leftmost: characters 0–2, 3–5,
        /// 6–8, 9–11 and 12–14. Each group is appended only when it differs from a looked-up
        /// comparison value. Every group except the last also appends a looked-up suffix, and then
        /// a connector when the characters after it differ from another looked-up value.
        /// </summary>
        public  string NumberToWords(string a)
        {
            string b = "";
            if (a.Length == 0)
            {
                // An empty input returns a looked-up string rather than "", unlike the helper
                // methods, which return "" for empty input.
                return StringTable.StringLookup.WLwPSz9dCRr(1232452478 ^ 1232178834);
            }
            if (a.Length == 1)
            {
                // Each length from 1 to 14 has its own looked-up prefix. Because these are
                // sequential if statements, the string's new length is tested again by every later
                // check, so several prefixes can be applied in turn. The slices below read
                // positions up to 14, so the padded string needs at least fifteen characters.
                a = StringTable.StringLookup.WLwPSz9dCRr(413734169 ^ 413999333) + a;
            }
            if (a.Length == 2)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(1133418309 ^ 1133158745) + a;
            }
            if (a.Length == 3)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(-1569126387)) ^ 1568850377) + a;
            }
            if (a.Length == 4)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(unchecked(122069316 - -178026615) ^ 300363757) + a;
            }
            if (a.Length == 5)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(567480967 ^ 567747831) + a;
            }
            if (a.Length == 6)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(~1922915738 ^ -1922657043) + a;
            }
            if (a.Length == 7)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(92376904)) ^ -92649946) + a;
            }
            if (a.Length == 8)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(-1867941432 ^ -1867690118) + a;
            }
            if (a.Length == 9)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(532907672 ^ 533180508) + a;
            }
            if (a.Length == 10)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(unchecked(122069316 - -178026615) ^ 300363631) + a;
            }
            if (a.Length == 11)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(1838428144 << 4 ^ -649672222) + a;
            }
            if (a.Length == 12)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(-2147363801 ^ -2147098171) + a;
            }
            if (a.Length == 13)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(1199729221 ^ 1199797167) + a;
            }
            if (a.Length == 14)
            {
                a = StringTable.StringLookup.WLwPSz9dCRr(-1949574969 << 4 ^ -1128430296) + a;
            }
            // When the whole padded string equals this looked-up value, a single looked-up result
            // is returned and none of the group logic runs.
            if (a == StringTable.StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616563807))
            {
                return StringTable.StringLookup.WLwPSz9dCRr(567480967 ^ 567747991);
            }
            // The first group, characters 0–2, is appended with its looked-up suffix unless it
            // equals the comparison value. Because it is the leftmost group, its words come first
            // in b.
            if (a.Substring(0, 3) != StringTable.StringLookup.WLwPSz9dCRr(-153911825 ^ -153663475))
            {
                b = b + ThreeDigitsToWords(a.Substring(0, 3)) + StringTable.StringLookup.WLwPSz9dCRr(953047377 ^ 952790603);
                // The connector after the first group needs two things: all twelve remaining
                // characters (3–14) must differ from one looked-up value, and the next group (3–5)
                // must differ from another.
                if (a.Substring(3, 12) != StringTable.StringLookup.WLwPSz9dCRr(-1490051025 >> 1 ^ -745282003) && a.Substring(3, 3) != StringTable.StringLookup.WLwPSz9dCRr(880231639 ^ 879980853))
                {
                    b += StringTable.StringLookup.WLwPSz9dCRr(-543183268 ^ 1294615684 ^ -1833847334);
                }
            }
            // The second group, characters 3–5, follows the same pattern as the first, with its
            // own suffix.
            if (a.Substring(3, 3) != StringTable.StringLookup.WLwPSz9dCRr(-1217107763 << 5 ^ -293000126))
            {
                b = b + ThreeDigitsToWords(a.Substring(3, 3)) + StringTable.StringLookup.WLwPSz9dCRr(1408768718 ^ 1409035750);
                // The second group's connector depends only on the nine characters after it
                // (6–14), not on the next group alone.
                if (a.Substring(6, 9) != StringTable.StringLookup.WLwPSz9dCRr(1232452478 ^ 1232178678))
                {
                    b += StringTable.StringLookup.WLwPSz9dCRr(~1962595311 ^ -1962839278);
                }
            }
            else if (a.Substring(0, 3) != StringTable.StringLookup.WLwPSz9dCRr(864743698 >> 5 ^ 26763882))
            {
                // This runs only when the second group matched its comparison value and the first
                // group did not. In that case a looked-up string is appended in place of the
                // second group's words.
                b += StringTable.StringLookup.WLwPSz9dCRr(-769941800 ^ -769676828);
            }
            // The third group, characters 6–8, is appended with its own suffix when it differs
            // from its comparison value.
            if (a.Substring(6, 3) != StringTable.StringLookup.WLwPSz9dCRr(-936217786 ^ -935967068))
            {
                b = b + ThreeDigitsToWords(a.Substring(6, 3)) + StringTable.StringLookup.WLwPSz9dCRr(-624332347 ^ -951307975 ^ 495024040);
                // The connector after the third group depends on the six characters that follow it
                // (9–14).
                if (a.Substring(9, 6) != StringTable.StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -386262430))
                {
                    b += StringTable.StringLookup.WLwPSz9dCRr(~-1173023717 ^ 1173271782);
                }
            }
            // The fourth group, characters 9–11, is appended with its own suffix when it differs
            // from its comparison value.
            if (a.Substring(9, 3) != StringTable.StringLookup.WLwPSz9dCRr(-769941800 ^ -769676486))
            {
                b = b + ThreeDigitsToWords(a.Substring(9, 3)) + StringTable.StringLookup.WLwPSz9dCRr(1199729221 ^ 1199988063);
                // The connector after the fourth group depends only on the final group (12–14). It
                // uses the same key as the check on the next line, so both compare against the
                // same looked-up value.
                if (a.Substring(12, 3) != StringTable.StringLookup.WLwPSz9dCRr(unchecked(1011280916 - 466092536) ^ 544923646))
                {
                    b += StringTable.StringLookup.WLwPSz9dCRr(-1355742519 ^ -1355457077);
                }
            }
            // The last group, characters 12–14, is appended without any suffix or connector, so it
            // always ends the result when present.
            if (a.Substring(12, 3) != StringTable.StringLookup.WLwPSz9dCRr(unchecked(1011280916 - 466092536) ^ 544923646))
            {
                b += ThreeDigitsToWords(a.Substring(12, 3));
            }
            // If the built text ends with this looked-up value, exactly two characters are removed
            // from the end, whatever the length of the matched value. Any later change to that
            // value has to keep this two-character trim in mind.
            if (b.EndsWith(StringTable.StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616590771)))
            {
                return b.Substring(0, b.Length - 2);
            }
            return b;
        }

        /// <summary>
        /// Maps a two-character month string "01" through "12" to a looked-up word by exact match
        /// and returns at once from each case. DateToWords uses it for characters 5–6 of the date.
        /// </summary>
        public  string TensToWord(string a)
        {
            switch (a)
            {
                case "01":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446070086);
                    }
                case "02":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(-1292407088 ^ -1292680570);
                    }
                case "03":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(880231639 ^ 879978685);
                    }
                case "04":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(880231639 ^ 879978671);
                    }
                case "05":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(~422757598 ^ -423028829);
                    }
                case "06":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(-1550763025 ^ -1550510209);
                    }
                case "07":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(-1648609020 ^ 1807172435 ^ -166766857);
                    }
                case "08":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(unchecked(1071421859 + 1337851101) ^ -1885423062);
                    }
                case "09":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(92376904)) ^ -92644338);
                    }
                case "10":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(830642206 << 5 ^ 811020032);
                    }
                case "11":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(1052260961 ^ -444336338 ^ -616570489);
                    }
                case "12":
                    {
                        return StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(-1125924511)) ^ 1125651019);
                    }
            }
            // Any other input falls through to one looked-up fallback string. That includes "1"
            // without a leading zero, "00", "13" and "". The method never returns null and never
            // throws.
            return StringTable.StringLookup.WLwPSz9dCRr(-1502445994 ^ -1502207652);
        }

        /// <summary>
        /// Builds a date phrase from a ten-character string. It reads the day from characters 8–9,
        /// the month from characters 5–6 and the year from characters 0–3. Characters 4 and 7 are
        /// never read, so any separator character works there.
        /// </summary>
        public  string DateToWords(string a)
        {
            if (a.Length != 10)
            {
                // Any input whose length is not exactly ten returns a looked-up string. No slicing
                // or parsing happens in that case.
                return StringTable.StringLookup.WLwPSz9dCRr(-1217107763 << 5 ^ -292993356);
            }
            // This is the default form: day words, a separator, month word, another separator,
            // then the year from only characters 2–3. For "1398-07-15" this is
            // NumberToWords("15"), TensToWord("07") and NumberToWords("98"). The day and year
            // pieces are two characters, so NumberToWords pads them.
            var b = NumberToWords(a.Substring(8, 2)) + StringTable.StringLookup.WLwPSz9dCRr(848858698 ^ 848855114) + TensToWord(a.Substring(5, 2)) + StringTable.StringLookup.WLwPSz9dCRr(343733064 ^ 343735624) + NumberToWords(a.Substring(2, 2));
            // int.Parse runs on the first four characters. It throws a FormatException when they
            // do not form an integer, even after the default phrase has been built. The comparison
            // is strict, so a year of 1399 keeps the two-character form.
            if (int.Parse(a.Substring(0, 4)) > 1399)
            {
                // For a year above 1399 the phrase is rebuilt with the full four-character year
                // and separators from different lookup keys. For "1402-07-15" the year part
                // becomes NumberToWords("1402"), and the default phrase built above is discarded.
                b = NumberToWords(a.Substring(8, 2)) + StringTable.StringLookup.WLwPSz9dCRr(323089317 ^ 323091877) + TensToWord(a.Substring(5, 2)) + StringTable.StringLookup.WLwPSz9dCRr(-153911825 ^ -153914385) + NumberToWords(a.Substring(0, 4));
            }
            return b;
        }


    }
}
