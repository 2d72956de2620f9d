/*
 * Static helpers that turn digit and text strings into barcode character strings and check them.
 * EAN13 normalises input to 12 digits, appends a check digit, and maps each digit to a letter
 * range chosen by the leading digit. Code128 and Code39 wrap text with start, check and stop
 * characters. BarcodeValid and GetCheckSum validate input. The methods share no state.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ValdaLor.Classes
{
    public class Numeral
    {
        /// <summary>
        /// Input is normalised to 12 data digits. For 13 characters the existing check digit is
        /// dropped. For 12, a zero is prefixed and the last digit is dropped. For 8, five zeros are
        /// prefixed to the first seven. Anything shorter than 12 is left-padded with zeros.
        /// </summary>
        public static string EAN13(string chaine)
        {
            int i, j, l, k;
            string c;
            bool ok;

            if (chaine.Length == 13)
            {
                chaine = chaine.Substring(0, 12);
            }
            else if (chaine.Length == 12)
            {
                chaine = "0" + chaine.Substring(0, 11);
            }
            else if (chaine.Length == 8)
            {
                chaine = "00000" + chaine.Substring(0, 7);
            }
            else if (chaine.Length < 12)
            {
                int maxValue = 12 - chaine.Length;
                for (int inc = 0; inc < maxValue; inc++)
                {
                    chaine = "0" + chaine;
                }
            }
            l = 0;
            c = "";

            // Digits at odd indexes are weighted 3 and even ones 1. Example: "000000000001" gives
            // l = 3, so the check digit is (10 - 3) % 10 = 7.
            for (i = 1; i < 12; i += 2)
            {
                l += Convert.ToInt32(chaine.Substring(i, 1));
            }
            l = l * 3;

            for (i = 0; i < 12; i += 2)
            {
                l += Convert.ToInt32(chaine.Substring(i, 1));
            }

            chaine = chaine + ((10 - (l % 10)) % 10).ToString();

            // The first digit stays literal, and the second always maps to 'A' plus its value (0
            // gives 'A', 9 gives 'J').
            c = chaine.Substring(0, 1) + (Convert.ToChar(65 + Convert.ToInt32(chaine.Substring(1, 1))));
            k = Convert.ToInt32(chaine.Substring(0, 1));

            // For digits 3 to 7, the switch uses the leading digit k to pick 'A' plus d or 'K'
            // plus d at each position. For k = 0 every position uses 'A'; for k = 1, only indexes
            // 2 and 4 do.
            for (i = 2; i <= 6; i++)
            {
                ok = false;

                switch (i)
                {
                    case 2:
                        if (k >= 0 && k <= 3) { ok = true; }
                        break;
                    case 3:
                        if (k == 0 || k == 4 || k == 7 || k == 8) { ok = true; } break;
                    case 4:
                        if (k == 0 || k == 1 || k == 4 || k == 5 || k == 9) { ok = true; } break;
                    case 5:
                        if (k == 0 || k == 2 || k == 5 || k == 6 || k == 7) { ok = true; } break;
                    case 6:
                        if (k == 0 || k == 3 || k == 6 || k == 8 || k == 9) { ok = true; } break;
                }
                if (ok)
                {
                    c = c + (Convert.ToChar(65 + Convert.ToInt32(chaine.Substring(i, 1))));
                }
                else
                {
                    c = c + (Convert.ToChar(75 + Convert.ToInt32(chaine.Substring(i, 1))));
                }
            }

            c = c + "*"; // separator

            // The last six digits, including the new check digit, map to 'a' through 'j'.
            for (i = 7; i <= 12; i++)
            {
                c = c + Convert.ToChar(97 + Convert.ToInt32(chaine.Substring(i, 1)));
            }

            c = c + "+";

            return c;
        }

        public static bool BarcodeValid(int barcodeType, string barcode)
        {
            bool barcodeIsOk = false;
            switch (barcodeType)
            {
                // EAN13
                case 0:
                case 1:
                    // Types 0 and 1 accept only digits, 1 to 13 of them, because the length test
                    // is stricter than the regex. Unknown type numbers fall through and return
                    // false.
                    if (Regex.IsMatch(barcode, @"^[0-9]{1,18}$") && barcode.Length < 14)
                    {
                        barcodeIsOk = true;
                    }
                    break;
                // CODE 128
                case 2:
                case 3:
                    if (StringTools.CodeASCII(barcode))
                    {
                        barcodeIsOk = true;
                    }
                    break;
                // CODE 39
                case 4:
                case 5:
                    if (StringTools.Code39(barcode))
                    {
                        barcodeIsOk = true;
                    }
                    break;
            }
            return barcodeIsOk;
        }

        /// <summary>
        /// Gives 0 for any input that is not 12 characters, which is also a legitimate check digit.
        /// Otherwise it rounds the weighted sum up to the next ten and subtracts. Example: a sum of
        /// 57 gives 60 - 57 = 3.
        /// </summary>
        public static int GetCheckSum(string eanCode)
        {
            if (eanCode.Length != 12)
            {
                return 0;
            }

            double arraySum = 0;
            for (int i = 0; i < eanCode.Length; i++)
            {
                int singleValue = Convert.ToInt32(eanCode[i].ToString());
                arraySum += i % 2 == 0 ?
                    singleValue :
                    (3 * singleValue);
            }

            return (int)((Math.Ceiling(arraySum / 10.0) * 10.0) - arraySum);
        }

        /// <summary>
        /// The check value starts at 104 and adds each character's value minus 32, times its
        /// 1-based position, modulo 103. Example: "A" gives 104 + 1 * 33 = 137, and 137 % 103 = 34.
        /// </summary>
        public static string Code128(string x)

        {
            int v, xSum = 0;
            char[] specChars = { 'Ã', 'Ä', 'Å', 'Æ', 'Ç', 'È', 'É', 'Ê' };

            int[] intCode = new int[x.Length + 3];
            int xLen = x.Length;

            intCode[0] = 104;
            xSum = 104;

            for (v = 0; v < xLen; v++)
            {
                intCode[v + 1] = (x[v] - 32);
                int position = v + 1;
                xSum = xSum + (position * intCode[v + 1]);
            }

            intCode[v + 1] = xSum % 103;
            intCode[v + 2] = 106;

            char chkCode = (char)intCode[v + 1];
            char chkCodeChr;

            // Check values up to 94 become value plus 32, so 34 gives 'B'. Values 95 to 102 index
            // the eight entries of specChars.
            if (chkCode > '^')
            {
                chkCodeChr =
                    specChars[chkCode - 95];
            }
            else
            {
                chkCodeChr =
                    (char)(chkCode + 32);
            }

            return "Ï" + x + chkCodeChr + "Î";
        }

        public static string Code39(string barcode)
        {
            return '*' + barcode + '*';
        }
        /// <summary>
        /// Negative values are formatted as positive and the sign is restored afterwards. Commas
        /// are stripped so the formatted text parses back as a double.
        /// </summary>
        public static double ToNumberStringDouble(double value, bool money)
        {
            if (value >= 0)
            {
                return double.Parse(ValdaLor.Code.Utils.ToNumberStringList(value, money).Replace("," , ""));
            }
            else
            {
                value *= -1;
                return double.Parse(ValdaLor.Code.Utils.ToNumberStringList(value, money).Replace(",", "")) * -1;
            }
        }
    }
}
