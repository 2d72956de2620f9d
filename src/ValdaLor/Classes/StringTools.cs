/*
 * Static string checks and conversions. Some methods report whether every character fits ASCII,
 * the CODE 39 barcode set, Latin-1 or a loose numeric pattern. Others reshape numeric text for
 * Excel, build an ID serial from its parts, append a control character, or reverse text. The
 * methods share no state and can be called in any order. The numeric shape IsNumber accepts (one
 * leading or trailing minus, one slash, one dot, commas) covers the forms GetExcellNumber
 * rewrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Formatting;

namespace ValdaLor.Classes {
    /// <summary>
    /// متد های کاربردی رشته
    /// </summary>
    public class StringTools {

        /// <summary>
        /// تعیین سازگاری رشته با کدهای 0 تا 127 ASCII
        /// </summary>
        /// <param name="str">رشته</param>
        public static bool CodeASCII(String str) {
            // Stops at the first character above 127, so "café" fails on 'é' while "cafe" passes.
            for (int i = 0; i < str.Length; i++) {
                char c = str[i];
                if (c > 127) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// تعیین سازگاری رشته با بارکد CODE 39
        /// </summary>
        /// <param name="str">رشته</param>
        public static bool Code39(String str) {
            for (int i = 0; i < str.Length; i++) {
                char c = str[i];
                // Only uppercase letters pass, so "abc" fails while "ABC-1.5" passes.
                if (c >= '0' && c <= '9') continue;
                if (c >= 'A' && c <= 'Z') continue;
                switch (c) {
                    case '-':
                    case '.':
                    case ' ':
                    case '$':
                    case '/':
                    case '+':
                    case '%':
                        continue;
                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// تعیین سازگاری رشته عددی
        /// </summary>
        /// <param name="str">رشته</param>
        public static bool IsNumber(string str) {
            if (String.IsNullOrEmpty(str)) return false;
            if (str == "." || str == "+" || str == "-" || str == ",") return false;
            if (str.Contains("_")) return false;
            // Rejects text made only of zeros and spaces, so "0" and "000" count as non-numbers.
            if (str.Replace("0", "").Trim() == "") return false;
            str = str.Trim();
            // Length is checked after trimming, so surrounding spaces don't count toward the
            // 20-character limit.
            if (String.IsNullOrEmpty(str) || str.Length > 20) return false;
            int j = 0;
            int k = 0;
            int k2 = 0;
            for (int i = 0; i < str.Length; i++) {
                char c = str[i];
                if (c == '.') {
                    k2++;
                    if (k2 > 1) return false;
                } else
                    if (c == '/') {
                        k++;
                        if (k > 1) return false;
                    } else
                        if (c == '-') {
                            // A minus is allowed only as the first or last character, as in "-12"
                            // or "12-", never in "1-2".
                            if (i > 0 && i < str.Length - 1) return false;
                            j++;
                            if (j > 1) return false;
                        } else
                            if (c >= '0' && c <= '9') {
                            } else
                                if (c >= '۰' && c <= '۹') {
                                } else
                                    if (c == ',') {
                                    } else {
                                        return false;
                                    }
            }
            return true;
        }

        /// <summary>
        /// بازگشت یک رشته که در اکسل به صورت عدد تبدیل میشود
        /// </summary>
        /// <param name="str">رشته عددی</param>
        public static string GetExcellNumber(string str) {
            // The maximum capacity of 20 means longer input throws. Input that is empty after
            // trimming fails on the index read below.
            StringBuilder ns = new StringBuilder(str.Length, 20);
            ns.Append(PersianDateHelper.ToLatinDigits(str.Trim()));
            // A trailing minus moves to the front. For "1,250/5-" with Latin digits the steps give
            // "-1,250/5", then "-1250/5", then "-1250.5".
            if (ns[ns.Length - 1] == '-') {
                ns.Remove(ns.Length - 1, 1);
                ns.Insert(0, '-');
            }
            ns.Replace(",", "");
            ns.Replace('/', '.');
            return ns.ToString();
        }

        /// <summary>
        /// بازگشت نویسه نامرئی
        /// </summary>
        public static string AddHiddenChar() {
            // Character 31 is the ASCII unit separator, a non-printing control character.
            return ((char)31).ToString();
        }

        /// <summary>
        /// افزودن نویسه نامرئی در انتهای رشته در صورت وجود
        /// </summary>
        /// <param name="str">رشته</param>
        public static string AddHiddenChar(string str) {
            if (string.IsNullOrEmpty(str)) {
                return "";
            }
            // A NUL as the second character makes the result empty, the same as for empty input.
            if (str.Length > 1 && str[1] == (char)0) {
                return "";
            }
            return str + AddHiddenChar();
        }

        /// <summary>
        /// بازگشت سریال شناسنامه
        /// </summary>
        public static string GetShenasnamehSerial(string serialNumber, string seriNumber, string seriText) {
            // Parts are compared with "" rather than null. ("", "12", "A") gives "12/A" and
            // ("345", "12", "A") gives "345-12.A", while empty series parts return the serial
            // unchanged.
            if (seriNumber == "" && seriText == "") {
                return serialNumber;
            }
            if (serialNumber == "") {
                return (seriNumber + "/" + seriText).Trim();
            }
            return (serialNumber + "-" + seriNumber + "." + seriText).Trim();
        }

        /// <summary>
        /// تعیین انگلیسی بودن کاراکتر های رشته
        /// </summary>
        /// <param name="str">رشته</param>
        public static Boolean IsEnglishString(string str) {
            String text = str;
            for (int i = 0; i < text.Length; i++) {
                char c = text[i];
                // Allows codes up to 255, so Latin-1 letters such as 'é' pass here though
                // CodeASCII rejects them.
                if (c > 255) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// برگرداندن یک رشته به صورت معکوس
        /// </summary>
        /// <param name="s">رشته</param>
        public static String Reverse(String s) {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

    }
}
