using System;
using System.Globalization;

namespace ValdaLor.Classes
{
    /// <summary>
    /// تاریخ قمری (هجری)
    /// </summary>
    public static class Zaman
    {
        private static readonly string[] QamariMonths = { "محرم", "صفر", "ربیع الاول", "ربیع الثانی", "جمادی الاول", "جمادی الثانی", "رجب", "شعبان", "رمضان", "شوال", "ذیقعده", "ذیحجه" };

        /// <summary>
        /// نام روز هفته برای سطر تاریخ قمری
        /// </summary>
        public static string GetQamariDay(DateTime date)
        {
            return Formatting.PersianDateHelper.PersianWeekdayName(date);
        }

        /// <summary>
        /// تاریخ قمری با نام ماه، مانند «۱۰ جمادی الثانی ۱۴۲۰»
        /// </summary>
        public static string GetLongQamariDate(DateTime date)
        {
            HijriCalendar hc = new HijriCalendar();
            return hc.GetDayOfMonth(date) + " " + QamariMonths[hc.GetMonth(date) - 1] + " " + hc.GetYear(date);
        }
    }
}
