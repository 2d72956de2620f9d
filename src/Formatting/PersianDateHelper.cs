/*
 * Converts Gregorian DateTime values to and from the Persian calendar through
 * System.Globalization.PersianCalendar, and writes dates, times, digits and amounts as Persian
 * text. The formatters build on each other. The date writers call MonthName and NumberToWords.
 * NumberToWords pads its input to fifteen digits and hands each three-digit group to
 * ThreeDigitGroupWords, which uses HundredsDigitWord and TwoDigitNumberWord. The display helpers
 * read the shared DisplayData settings on every call to choose Latin or Persian digits and
 * Gregorian or Persian dates. Every member is static, and each call makes its own PersianCalendar,
 * so no state is kept between calls.
 */
using System;
namespace Formatting
{
    internal class PersianDateHelper
    {
        public static string FormatPersianDateLong(DateTime Dt)
        {
            // Year, month and day are read in the Persian calendar and left unpadded, because
            // MonthName accepts "1" through "12" as well as the zero-padded forms.
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            string year = pc.GetYear(Dt).ToString();
            string month = pc.GetMonth(Dt).ToString();
            string day = pc.GetDayOfMonth(Dt).ToString();
            // Produces day/monthName/year, with the day and year as Latin digits and the month as
            // a word from MonthName.
            return day + "/" + MonthName(month) + "/" + year;
        }
        /// <summary>
        /// Splits num into num / 100 and num % 100. For example, 1203 becomes TensNumberWord("3") +
        /// "/12". The remainder is never zero-padded, so only remainders 1 through 12 find a word;
        /// any other remainder, including a negative one, gives an empty string before the slash.
        /// </summary>
        public static string FormatHundredsPart(int num)
        {
            int temp = num / 100;
            return TensNumberWord((num % 100).ToString()) + "/" + temp.ToString();
        }

        /// <summary>
        /// Splits num into num / 10 and its last digit. For example, 123 becomes OneDigitWord("3")
        /// + "/12". Last digits 0 and 5 through 9 give an empty word.
        /// </summary>
        public static string FormatTensPart(int num)
        {
            int temp = num / 10;
            return OneDigitWord((num % 10).ToString()) + "/" + temp.ToString();
        }


        /// <summary>
        /// Works the same way as FormatHundredsPart but looks the remainder up with MonthName,
        /// which holds the same table. For example, 907 becomes the seventh month's name + "/9".
        /// </summary>
        public static string FormatHundredsWithMonthName(int num)
        {
            int temp = num / 100;
            return MonthName((num % 100).ToString()) + "/" + temp.ToString();
        }

        /// <summary>
        /// Works the same way as FormatTensPart, using TensDigitWord, whose table matches
        /// OneDigitWord, so only last digits 1 through 4 produce text.
        /// </summary>
        public static string FormatTensWithEndings(int num)
        {
            int temp = num / 10;
            return TensDigitWord((num % 10).ToString()) + "/" + temp.ToString();
        }


        /// <summary>
        /// Gives yyyy/MM/dd in the Persian calendar, with month and day padded to two digits. This
        /// is the slash-separated year/month/day layout that ParsePersianDate and
        /// IsValidPersianDate split.
        /// </summary>
        public static string FormatPersianDateNumeric(DateTime Dt)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            string year = pc.GetYear(Dt).ToString();
            string month = pc.GetMonth(Dt).ToString("D2");
            string day = pc.GetDayOfMonth(Dt).ToString("D2");
            return year + "/" + month + "/" + day;
        }
        /// <summary>
        /// Holds the same month-name table as MonthName and accepts "1" through "12" with or
        /// without a leading zero. Any other string falls through the switch and returns an empty
        /// string.
        /// </summary>
        public static string TensNumberWord(string monstr)
        {
            string ret = "";
            switch (monstr)
            {
                case "01": ret = "فروردين"; break;
                case "02": ret = "ارديبهشت"; break;
                case "1": ret = "فروردين"; break;
                case "2": ret = "ارديبهشت"; break;
                case "03": ret = "خرداد"; break;
                case "04": ret = "تير"; break;
                case "3": ret = "خرداد"; break;
                case "4": ret = "تير"; break;
                case "05": ret = "مرداد"; break;
                case "06": ret = "شهريور"; break;
                case "5": ret = "مرداد"; break;
                case "6": ret = "شهريور"; break;
                case "07": ret = "مهر"; break;
                case "08": ret = "آبان"; break;
                case "7": ret = "مهر"; break;
                case "8": ret = "آبان"; break;
                case "09": ret = "آذر"; break;
                case "10": ret = "دي"; break;
                case "9": ret = "آذر"; break;
                case "11": ret = "بهمن"; break;
                case "12": ret = "اسفند"; break;
            }
            return ret;
        }
        /// <summary>
        /// Returns a two-letter prefix for "1" through "4" only and an empty string for every other
        /// input; TensDigitWord holds the same table.
        /// </summary>
        public static string OneDigitWord(string monstr)
        {
            string ret = "";
            switch (monstr)
            {
                case "1": ret = "فر"; break;
                case "2": ret = "ار"; break;
                case "3": ret = "خر"; break;
                case "4": ret = "تي"; break;
            }
            return ret;
        }

        /// <summary>
        /// Maps a Persian month number to its name, accepting both "3" and "03". Input outside 1
        /// through 12, including "010" or a null string, matches no case and returns an empty
        /// string.
        /// </summary>
        public static string MonthName(string monstr)
        {
            string ret = "";
            switch (monstr)
            {
                case "01": ret = "فروردين"; break;
                case "02": ret = "ارديبهشت"; break;
                case "1": ret = "فروردين"; break;
                case "2": ret = "ارديبهشت"; break;
                case "03": ret = "خرداد"; break;
                case "04": ret = "تير"; break;
                case "3": ret = "خرداد"; break;
                case "4": ret = "تير"; break;
                case "05": ret = "مرداد"; break;
                case "06": ret = "شهريور"; break;
                case "5": ret = "مرداد"; break;
                case "6": ret = "شهريور"; break;
                case "07": ret = "مهر"; break;
                case "08": ret = "آبان"; break;
                case "7": ret = "مهر"; break;
                case "8": ret = "آبان"; break;
                case "09": ret = "آذر"; break;
                case "10": ret = "دي"; break;
                case "9": ret = "آذر"; break;
                case "11": ret = "بهمن"; break;
                case "12": ret = "اسفند"; break;
            }
            return ret;
        }

        public static string TensDigitWord(string monstr)
        {
            string ret = "";
            switch (monstr)
            {
                case "1": ret = "فر"; break;
                case "2": ret = "ار"; break;
                case "3": ret = "خر"; break;
                case "4": ret = "تي"; break;
            }
            return ret;
        }

        /// <summary>
        /// Reverses MonthName by exact string comparison, so the input must use the same letter
        /// forms as these case labels. Any name that does not match returns 1, the same value as
        /// the first month.
        /// </summary>
        public static int MonthNumberFromName(string monstr)
        {
            switch (monstr)
            {
                case "فروردين": return 1;
                case "ارديبهشت": return 2;
                case "خرداد": return 3;
                case "تير": return 4;
                case "مرداد": return 5;
                case "شهريور": return 6;
                case "مهر": return 7;
                case "آبان": return 8;
                case "آذر": return 9;
                case "دي": return 10;
                case "بهمن": return 11;
                case "اسفند": return 12;
            }


            return 1;
        }

        /// <summary>
        /// The switch has a case for all seven DayOfWeek values, so a valid DateTime always gets a
        /// name. The weekday comes from the DateTime itself, and no calendar conversion is needed.
        /// </summary>
        public static string PersianWeekdayName(DateTime Dt)
        {
            string d = "";
            switch (Dt.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    d = "دوشنبه";
                    break;
                case DayOfWeek.Tuesday:
                    d = "سه شنبه";
                    break;
                case DayOfWeek.Wednesday:
                    d = "چهارشنبه";
                    break;
                case DayOfWeek.Thursday:
                    d = "پنجشنبه";
                    break;
                case DayOfWeek.Friday:
                    d = "جمعه";
                    break;
                case DayOfWeek.Saturday:
                    d = "شنبه";
                    break;
                case DayOfWeek.Sunday:
                    d = "یکشنبه";
                    break;
            }
            return d;
        }


        /// <summary>
        /// Converts the digits for display and swaps the decimal mark to match. When NumberLanguage
        /// is 1, the result has Latin digits and '/' becomes '.'. Otherwise it has Persian digits
        /// and '.' becomes '/', so "12.5" becomes "۱۲/۵".
        /// </summary>
        public static string ToDisplayNumberSeparated(string romave)
        {
            if (ValdaLor.Code.Utils.DisplayData.NumberLanguage == 1)
            {
                return ToLatinDigits(romave).Replace('/', '.');
            }
            else
            {
                return ToPersianDigits(romave).Replace('.', '/');
            }
        }



        /// <summary>
        /// Does the same digit conversion as ToDisplayNumberSeparated but leaves separators as they
        /// are.
        /// </summary>
        public static string ToDisplayNumber(string romave)
        {
            if (ValdaLor.Code.Utils.DisplayData.NumberLanguage == 1)
            {
                return ToLatinDigits(romave);
            }
            else
            {
                return ToPersianDigits(romave);
            }
        }


        /// <summary>
        /// When DateLanguage is 1, the date is written Gregorian as dd/MM/yyyy through
        /// DateTime.ToString, which uses the current culture; '/' in a custom format is replaced by
        /// that culture's date separator. Any other setting gives the Persian yyyy/MM/dd form.
        /// </summary>
        public static string FormatDisplayDate(DateTime Dt)
        {
            if (ValdaLor.Code.Utils.DisplayData.DateLanguage == 1)
            {
                return Dt.ToString("dd/MM/yyyy");
            }
            else
            {
                return FormatPersianDateNumeric(Dt);
            }
        }

        /// <summary>
        /// The Gregorian branch puts the time after the date. The Persian branch puts "HH:mm - " in
        /// front of the Persian numeric date.
        /// </summary>
        public static string FormatDisplayDateTime(DateTime Dt)
        {
            if (ValdaLor.Code.Utils.DisplayData.DateLanguage == 1)
            {
                return Dt.ToString("dd/MM/yyyy HH:mm");
            }
            else
            {
                return Dt.ToString("HH:mm") + " - " + FormatPersianDateNumeric(Dt);
            }
        }

        /// <summary>
        /// Returns only the 24-hour time of Dt; the date part is ignored.
        /// </summary>
        public static string FormatDateString(DateTime Dt)
        {
            return Dt.ToString("HH:mm");
        }


        /// <summary>
        /// A null or empty input returns an empty string rather than null. Characters that are not
        /// ASCII digits are copied unchanged.
        /// </summary>
        public static string ToPersianDigits(string EnglishNumber)
        {
            if (string.IsNullOrEmpty(EnglishNumber))
            {
                return "";
            }
            string PersianNumber = "";
            foreach (char C in EnglishNumber)
            {
                if (C >= '0' && C <= '9')
                {
                    // Adding 1728 moves '0' through '9' onto the range '۰' through '۹', the same
                    // range ToLatinDigits tests and subtracts 1728 from. That makes the two
                    // methods exact inverses for digits.
                    PersianNumber += ((char)(C + 1728)).ToString();
                }
                else
                {
                    PersianNumber += C.ToString();
                }
            }
            return PersianNumber;
        }

        /// <summary>
        /// Converts a single character in the same way as ToPersianDigits and returns any non-digit
        /// character unchanged.
        /// </summary>
        public static char ToPersianDigit(char EnglishNumber)
        {
            if (EnglishNumber >= '0' && EnglishNumber <= '9')
            {
                return (char)(EnglishNumber + 1728);
            }
            else
            {
                return EnglishNumber;
            }
        }


        /// <summary>
        /// Turns only the Persian digit range back into ASCII digits. Everything else, including
        /// ASCII digits already present, passes through, so calling this twice has the same effect
        /// as calling it once.
        /// </summary>
        public static string ToLatinDigits(string PersianNumber)
        {
            if (string.IsNullOrEmpty(PersianNumber))
            {
                return "";
            }
            string EnglishNumber = "";

            foreach (char C in PersianNumber)
            {
                if (C >= '۰' && C <= '۹')
                {
                    EnglishNumber += ((char)(C - 1728)).ToString();
                }
                else
                {
                    EnglishNumber += C.ToString();
                }
            }
            return EnglishNumber;
        }

        /// <summary>
        /// Converts a single character in the same way as ToLatinDigits.
        /// </summary>
        public static char ToLatinDigit(char PersianNumber)
        {
            if (PersianNumber >= '۰' && PersianNumber <= '۹')
            {
                return (char)(PersianNumber - 1728);
            }
            else
            {
                return PersianNumber;
            }
        }




        //تبديل از ساعت به دقيقه مثل 17:33
        public static int ParseTimeToMinutes(string str)
        {
            // The text must contain a colon, and both parts must parse as integers; otherwise
            // int.Parse or the array index throws. For example, "17:33" gives 17 * 60 + 33 = 1053.
            string[] str2 = str.Split(':');
            int h = int.Parse(str2[0]);
            int m = int.Parse(str2[1]);
            return (h * 60) + m;
        }

        //تبديل از دقيقه به ساعت  مثل 120 به 02:00
        public static string FormatMinutesAsTime(int i)
        {
            // Hours are not wrapped at 24, so 1500 minutes gives "25:00". D2 pads each part to at
            // least two digits.
            int h = i / 60;
            int m = i % 60;
            return (h.ToString("D2") + ":" + m.ToString("D2")); ;
        }

        /// <summary>
        /// Gives yyyyMMdd with no separators. While the year has four digits, comparing these
        /// strings gives the same order as comparing the dates.
        /// </summary>
        public static string FormatPersianDateCompact(DateTime Dt)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            string year = pc.GetYear(Dt).ToString();
            string month = pc.GetMonth(Dt).ToString("D2");
            string day = pc.GetDayOfMonth(Dt).ToString("D2");
            return year + month + day;
        }

        /// <summary>
        /// Writes the day and year as words, with the month name between them.
        /// </summary>
        public static string FormatPersianDateSpelled(DateTime Dt)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            string year = pc.GetYear(Dt).ToString();
            string month = pc.GetMonth(Dt).ToString();
            string day = pc.GetDayOfMonth(Dt).ToString();
            // Removes the substring "گذشته " from the year's words if NumberToWords produced it.
            year = NumberToWords(year).Replace("گذشته ", "");
            day = NumberToWords(day);
            month = MonthName(month);
            return day + "/" + month + "/" + year;
        }

        /// <summary>
        /// Expects year/month/day as Persian-calendar numbers separated by '/'. A missing part, a
        /// non-numeric part or an invalid date throws. It does not use DateLanguage, so Gregorian
        /// strings are read as Persian ones.
        /// </summary>
        public static DateTime ParsePersianDate(string str)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            char[] c = { '/' };
            string[] str2 = str.Split(c);
            DateTime d = new DateTime(int.Parse(str2[0]), int.Parse(str2[1]), int.Parse(str2[2]), pc);
            return d;
        }
        /// <summary>
        /// Runs the same parse as ParsePersianDate inside a try block. Any exception, including one
        /// from a null string, fails the split or a parse, or is an out-of-range day such as day 31
        /// of month 12, makes it return false.
        /// </summary>
        public static bool IsValidPersianDate(string str)
        {
            try
            {
                System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
                char[] c = { '/' };
                string[] str2 = str.Split(c);
                DateTime d = new DateTime(int.Parse(str2[0]), int.Parse(str2[1]), int.Parse(str2[2]), pc);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Maps a single hundreds digit to its word. "0" and any other string return an empty
        /// string, so a group below 100 adds no hundreds text.
        /// </summary>
        public static string HundredsDigitWord(string mystr)
        {
            string num = "";
            switch (mystr)
            {
                case "1": num = "یکصد"; break;
                case "2": num = "دویست"; break;
                case "3": num = "سیصد"; break;
                case "4": num = "چهارصد"; break;
                case "5": num = "پانصد"; break;
                case "6": num = "ششصد"; break;
                case "7": num = "هفتصد"; break;
                case "8": num = "هشتصد"; break;
                case "9": num = "نهصد"; break;
            }
            return num;
        }

        /// <summary>
        /// A one-character input is padded to two characters first, so "7" and "07" both give the
        /// same word. "00" and any string longer than two characters give an empty string; a null
        /// string throws on Length.
        /// </summary>
        public static string TwoDigitNumberWord(string mystr)
        {
            string num = "";
            if (mystr.Length == 0)
            {
                return "";
            }
            if (mystr.Length == 1)
            {
                mystr = "0" + mystr;
            }
            switch (mystr)
            {
                case "00": num = ""; break;
                case "01": num = "یک"; break;
                case "02": num = "دو"; break;
                case "03": num = "سه"; break;
                case "04": num = "چهار"; break;
                case "05": num = "پنج"; break;
                case "06": num = "شش"; break;
                case "07": num = "هفت"; break;
                case "08": num = "هشت"; break;
                case "09": num = "نه"; break;
                case "10": num = "ده"; break;
                case "11": num = "یازده"; break;
                case "12": num = "دوازده"; break;
                case "13": num = "سیزده"; break;
                case "14": num = "چهارده"; break;
                case "15": num = "پانزده"; break;
                case "16": num = "شانزده"; break;
                case "17": num = "هفده"; break;
                case "18": num = "هجده"; break;
                case "19": num = "نوزده"; break;
                case "20": num = "بیست"; break;
                case "21": num = "بیست و یک"; break;
                case "22": num = "بیست و دو"; break;
                case "23": num = "بیست و سه"; break;
                case "24": num = "بیست و چهار"; break;
                case "25": num = "بیست و پنج"; break;
                case "26": num = "بیست و شش"; break;
                case "27": num = "بیست و هفت"; break;
                case "28": num = "بیست و هشت"; break;
                case "29": num = "بیست و نه"; break;
                case "30": num = "سی"; break;
                case "31": num = "سی و یک"; break;
                case "32": num = "سی و دو"; break;
                case "33": num = "سی و سه"; break;
                case "34": num = "سی و چهار"; break;
                case "35": num = "سی و پنج"; break;
                case "36": num = "سی و شش"; break;
                case "37": num = "سی و هفت"; break;
                case "38": num = "سی و هشت"; break;
                case "39": num = "سی و نه"; break;
                case "40": num = "چهل"; break;
                case "41": num = "چهل و یک"; break;
                case "42": num = "چهل و دو"; break;
                case "43": num = "چهل و سه"; break;
                case "44": num = "چهل و چهار"; break;
                case "45": num = "چهل و پنج"; break;
                case "46": num = "چهل و شش"; break;
                case "47": num = "چهل و هفت"; break;
                case "48": num = "چهل و هشت"; break;
                case "49": num = "چهل و نه"; break;
                case "50": num = "پنجاه"; break;
                case "51": num = "پنجاه و یک"; break;
                case "52": num = "پنجاه و دو"; break;
                case "53": num = "پنجاه و سه"; break;
                case "54": num = "پنجاه و چهار"; break;
                case "55": num = "پنجاه و پنج"; break;
                case "56": num = "پنجاه و شش"; break;
                case "57": num = "پنجاه و هفت"; break;
                case "58": num = "پنجاه و هشت"; break;
                case "59": num = "پنجاه و نه"; break;
                case "60": num = "شصت"; break;
                case "61": num = "شصت و یک"; break;
                case "62": num = "شصت و دو"; break;
                case "63": num = "شصت و سه"; break;
                case "64": num = "شصت و چهار"; break;
                case "65": num = "شصت و پنج"; break;
                case "66": num = "شصت و شش"; break;
                case "67": num = "شصت و هفت"; break;
                case "68": num = "شصت و هشت"; break;
                case "69": num = "شصت و نه"; break;
                case "70": num = "هفتاد"; break;
                case "71": num = "هفتاد و یک"; break;
                case "72": num = "هفتاد و دو"; break;
                case "73": num = "هفتاد و سه"; break;
                case "74": num = "هفتاد و چهار"; break;
                case "75": num = "هفتاد و پنج"; break;
                case "76": num = "هفتاد و شش"; break;
                case "77": num = "هفتاد و هفت"; break;
                case "78": num = "هفتاد و هشت"; break;
                case "79": num = "هفتاد و نه"; break;
                case "80": num = "هشتاد"; break;
                case "81": num = "هشتاد و یک"; break;
                case "82": num = "هشتاد و دو"; break;
                case "83": num = "هشتاد و سه"; break;
                case "84": num = "هشتاد و چهار"; break;
                case "85": num = "هشتاد و پنج"; break;
                case "86": num = "هشتاد و شش"; break;
                case "87": num = "هشتاد و هفت"; break;
                case "88": num = "هشتاد و هشت"; break;
                case "89": num = "هشتاد و نه"; break;
                case "90": num = "نود"; break;
                case "91": num = "نود و یک"; break;
                case "92": num = "نود و دو"; break;
                case "93": num = "نود و سه"; break;
                case "94": num = "نود و چهار"; break;
                case "95": num = "نود و پنج"; break;
                case "96": num = "نود و شش"; break;
                case "97": num = "نود و هفت"; break;
                case "98": num = "نود و هشت"; break;
                case "99": num = "نود و نه"; break;
            }
            return num;
        }

        /// <summary>
        /// Pads the group to three digits and returns an empty string for "000", so zero groups
        /// drop out of NumberToWords.
        /// </summary>
        public static string ThreeDigitGroupWords(string mystr)
        {
            if (mystr.Length == 0)
            {
                return "";
            }
            if (mystr.Length == 1)
            {
                mystr = "00" + mystr;
            }
            if (mystr.Length == 2)
            {
                mystr = "0" + mystr;
            }
            if (mystr == "000")
            {
                return "";
            }

            string num = "";
            // " و " joins the parts only when both the hundreds digit and the last two digits are
            // non-zero. For example, "105" gives the word for 100, then " و ", then the word for
            // 5. "100" gives just the hundreds word, and "005" gives just the word for 5.
            if (mystr.Substring(1, 2) != "00" && mystr.Substring(0, 1) != "0")
            {
                num = " و ";
            }
            return HundredsDigitWord(mystr.Substring(0, 1)) + num + TwoDigitNumberWord(mystr.Substring(1, 2));
        }

        /// <summary>
        /// An empty string and an all-zero value both return the word for zero. Any other input is
        /// padded to fifteen digits and read as five three-digit groups, from the largest scale to
        /// the smallest, which are the trillions-scale word down to the units group.
        /// </summary>
        public static string NumberToWords(string mystr)
        {
            string num = "";
            if (mystr.Length == 0)
            {
                return "صفر";
            }
            if (mystr.Length == 1)
            {
                // Each branch pads to exactly fifteen characters, so only one of them can match,
                // and the later checks then see length 15. Input longer than fifteen characters is
                // not padded, and only its first fifteen characters are read below.
                mystr = "00000000000000" + mystr;
            }
            if (mystr.Length == 2)
            {
                mystr = "0000000000000" + mystr;
            }
            if (mystr.Length == 3)
            {
                mystr = "000000000000" + mystr;
            }
            if (mystr.Length == 4)
            {
                mystr = "00000000000" + mystr;
            }
            if (mystr.Length == 5)
            {
                mystr = "0000000000" + mystr;
            }
            if (mystr.Length == 6)
            {
                mystr = "000000000" + mystr;
            }
            if (mystr.Length == 7)
            {
                mystr = "00000000" + mystr;
            }
            if (mystr.Length == 8)
            {
                mystr = "0000000" + mystr;
            }
            if (mystr.Length == 9)
            {
                mystr = "000000" + mystr;
            }
            if (mystr.Length == 10)
            {
                mystr = "00000" + mystr;
            }
            if (mystr.Length == 11)
            {
                mystr = "0000" + mystr;
            }
            if (mystr.Length == 12)
            {
                mystr = "000" + mystr;
            }
            if (mystr.Length == 13)
            {
                mystr = "00" + mystr;
            }
            if (mystr.Length == 14)
            {
                mystr = "0" + mystr;
            }
            if (mystr == "000000000000000")
            {
                return "صفر";
            }
            // Each non-zero group's words are written with its scale word appended directly, with
            // no space between them.
            if (mystr.Substring(0, 3) != "000")
            {
                num += ThreeDigitGroupWords(mystr.Substring(0, 3)) + "تریلیارد";
                // Adds the joiner after the first group only if the billions group is non-zero.
                // When that group is zero, the else branch below adds the joiner instead, so the
                // word is never added twice.
                if (mystr.Substring(3, 12) != "000000000000" && mystr.Substring(3, 3) != "000")
                {
                    num += " و ";
                }
            }
            if (mystr.Substring(3, 3) != "000")
            {
                num += ThreeDigitGroupWords(mystr.Substring(3, 3)) + "میلیارد";
                if (mystr.Substring(6, 9) != "000000000")
                {
                    num += " و ";
                }
            }
            else
            {
                // When the billions group is zero, this joiner is added even if every lower group
                // is zero too; the trim at the end removes it in that case.
                if (mystr.Substring(0, 3) != "000")
                {
                    num += " و ";
                }
            }
            if (mystr.Substring(6, 3) != "000")
            {
                num += ThreeDigitGroupWords(mystr.Substring(6, 3)) + "میلیون";
                if (mystr.Substring(9, 6) != "000000")
                {
                    num += " و ";
                }
            }
            if (mystr.Substring(9, 3) != "000")
            {
                // Worked example: "1005" pads to groups 000,000,000,001,005. Only the thousands
                // group and the last group are non-zero. The result is the word for 1, then the
                // thousands word, then " و ", then the word for 5.
                num += ThreeDigitGroupWords(mystr.Substring(9, 3)) + "هزار";
                if (mystr.Substring(12, 3) != "000")
                {
                    num += " و ";
                }
            }
            if (mystr.Substring(12, 3) != "000")
            {
                num += ThreeDigitGroupWords(mystr.Substring(12, 3));
            }

            // Removes a trailing joiner left when every group after the last non-zero one is zero.
            // For example, a value whose only non-zero group is the first one ends with the joiner
            // added by the billions else branch.
            if (num.EndsWith(" و "))
            {
                return num.Substring(0, num.Length - 3);
            }
            else
            {
                return num;
            }
        }

        /// <summary>
        /// Writes an amount as Persian words. The shared FormatMoney setting gives the scale: zero
        /// or more means rounding to a power of ten, and a negative value means that many decimal
        /// places are kept.
        /// </summary>
        public static string FormatMoney(double price)
        {
            long nprice;
            string Temp = "";
            int DecLen = ValdaLor.Code.Utils.DisplayData.FormatMoney;
            if (DecLen >= 0)
            {
                // A non-negative scale rounds price to a whole number before the sign check.
                // Math.Round rounds a value halfway between two integers to the even one, so 2.5
                // becomes 2.
                price = (long)Math.Round(price);
            }
            // The sign is removed here and written as a leading word, so NumberToWords only ever
            // gets digits.
            if (price < 0)
            {
                price *= -1;
                Temp = "منفی ";
            }
            if (DecLen < 0)
            {
                // Worked example with a scale of -2 and a price of 3.5: the whole part is 3, the
                // fraction 0.5 scales to 50, and the loop strips the zero to give 5 with DecLen =
                // -1. The result is the words for 3, the point word, the word for 5 and the tenths
                // word.
                nprice = (long)Math.Floor(price);
                double Dec = price - Math.Floor(price);
                long DecPart = (long)Math.Round(Dec * Math.Pow(10, DecLen * -1), 0);
                // Removing trailing zeros makes the fraction and its place-value word agree, so
                // 0.50 is written as five tenths rather than fifty hundredths.
                while (DecPart % 10 == 0 && DecPart != 0)
                {
                    DecPart = DecPart / 10;
                    DecLen++;

                }
                Temp += NumberToWords(nprice.ToString());
                if (DecPart > 0)
                {
                    Temp += " نقطه " + NumberToWords(DecPart.ToString());
                    // Only one through five remaining places have a suffix; with more places, the
                    // fraction's words are written with no place word after them.
                    switch (-DecLen)
                    {
                        case 1:
                            Temp += " دهم";
                            break;
                        case 2:
                            Temp += " صدم";
                            break;
                        case 3:
                            Temp += " هزارم";
                            break;
                        case 4:
                            Temp += " ده هزارم";
                            break;
                        case 5:
                            Temp += " صد هزارم";
                            break;

                    }
                }
            }
            else
            {
                // Rounds to the nearest 10^DecLen. With a scale of 3, for example, 12345 becomes
                // round(12.345) = 12, then 12000. A scale of 0 leaves the already rounded whole
                // number as it is.
                nprice = (long)(Math.Round(price / (Math.Pow(10, DecLen)), 0) * Math.Pow(10, DecLen));
                Temp += NumberToWords(nprice.ToString());
            }
            return Temp;
        }

        /// <summary>
        /// Counts the days from the first of this month to the first of the next one. After month
        /// 12, the next month is month 1 of Year + 1. In this calendar the result is 31 for months
        /// 1 to 6, 30 for months 7 to 11, and 29 or 30 for month 12 depending on leap years. A
        /// month outside 1 to 12 throws.
        /// </summary>
        public static int GetDaysInPersianMonth(int Year, int month)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            DateTime Date1 = new DateTime(Year, month, 1, pc);
            DateTime Date2 = month >= 12 ? new DateTime(Year + 1, 1, 1, pc) : new DateTime(Year, month + 1, 1, pc);
            int MonthDays = (int)Date2.Subtract(Date1).TotalDays;
            return MonthDays;
        }
        /// <summary>
        /// Returns midnight on day 1 of the given Persian month, the same value that
        /// CreatePersianDate returns.
        /// </summary>
        public static DateTime GetPersianMonthStart(int Year, int month)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            DateTime Dt = pc.ToDateTime(Year, month, 1, 0, 0, 0, 0);
            return Dt;

        }

        /// <summary>
        /// Both out values are always set. EndDt is midnight on the last day of the month, not the
        /// last moment of that day, so a range check on times needs to allow for the rest of that
        /// day.
        /// </summary>
        public static void GetPersianMonthRange(int Year, int month, out DateTime? StartDt, out DateTime? EndDt)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            StartDt = new DateTime(Year, month, 1, pc);
            EndDt = month >= 12 ? new DateTime(Year + 1, 1, 1, pc) : new DateTime(Year, month + 1, 1, pc);
            EndDt = EndDt.Value.AddDays(-1);
        }
        /// <summary>
        /// Compares exactly with case, and returns true for just these four key names.
        /// </summary>
        public static bool IsSpecialDayName(string keyName)
        {
            if (keyName == "Return" || keyName == "Enter" || keyName == "NumPadEnter" || keyName == "Tab")
            {
                return true;
            }

            return false;
        }

        public static string NormalizePersianLetters(string name)
        {
            // ToLower uses the current culture. Arabic yeh and kaf are replaced with their Persian
            // forms, so names typed with either form compare equal after this call. A null name
            // throws.
            return name.ToLower().Replace('ي', 'ی').Replace('ك', 'ک');
        }



        /// <summary>
        /// Writes MM/dd/yyyy with padded month and day, the layout ParseGregorianDate expects.
        /// Unlike FormatDisplayDate, it builds the string from the fields, so the culture's
        /// separator has no effect.
        /// </summary>
        public static string FormatGregorianDate(DateTime date)
        {
            return date.Month.ToString("D2") + "/" + date.Day.ToString("D2") + "/" + date.Year.ToString();
        }
        public static DateTime ParseGregorianDate(string Str)
        {
            try
            {
                char[] c = { '/' };
                string[] str1 = Str.Split(c);
                // The parts are read as month, day, year, in that order.
                return new DateTime(int.Parse(str1[2]), int.Parse(str1[0]), int.Parse(str1[1]));
            }
            catch
            {
                char[] c = { '/' };
                string[] str1 = Str.Split(c);
                // Any parse failure returns this fixed date instead of throwing, so callers get a
                // value in every case.
                return new DateTime(2017, 1, 1);
            }
        }
        /// <summary>
        /// Returns the year number in the Persian calendar, which differs from Date.Year.
        /// </summary>
        public static int GetPersianYear(DateTime Date)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            return pc.GetYear(Date);
        }
        public static int GetPersianMonth(DateTime Date)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            return pc.GetMonth(Date);
        }

        /// <summary>
        /// Gives year * 100 + month as an integer, so month 3 of year Y gives the digits Y followed
        /// by 03. Keys sort in calendar order and can be used to group by month.
        /// </summary>
        public static int GetPersianYearMonthKey(DateTime Dt)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            string year = pc.GetYear(Dt).ToString();
            string month = pc.GetMonth(Dt).ToString("D2");

            return int.Parse(year + month);
        }

        /// <summary>
        /// Gives year * 10 + quarter, where months 1 to 3 are quarter 1 and months 10 to 12 are
        /// quarter 4. For example, month 5 of year Y gives the digits Y followed by 2.
        /// </summary>
        public static int GetPersianSeasonKey(DateTime Dt)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            string year = pc.GetYear(Dt).ToString();
            string month = pc.GetMonth(Dt).ToString("D2");
            string mon = "";
            if (month == "01" || month == "02" || month == "03")
            {
                mon = "1";
            }
            else if (month == "04" || month == "05" || month == "06")
            {
                mon = "2";
            }
            else if (month == "07" || month == "08" || month == "09")
            {
                mon = "3";
            }
            else if (month == "10" || month == "11" || month == "12")
            {
                mon = "4";
            }
            return int.Parse(year + mon);
        }
        /// <summary>
        /// Steps back one day from the first of the next month, with month 12 moving to the next
        /// year, and returns midnight on the last day of the given month.
        /// </summary>
        public static DateTime GetPersianMonthEnd(int Year, int month)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            DateTime Dt = month >= 12 ? new DateTime(Year + 1, 1, 1, pc) : new DateTime(Year, month + 1, 1, pc);
            Dt = Dt.AddDays(-1);
            return Dt;
        }


        /// <summary>
        /// Returns the first day of the Persian month at midnight and throws for an invalid year or
        /// month.
        /// </summary>
        public static DateTime CreatePersianDate(int Year, int month)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            DateTime Dt = new DateTime(Year, month, 1, pc);
            return Dt;
        }
    }

}
