using System;
using System.Collections.Generic;

namespace ValdaLor.Code
{
    /// <summary>
    /// یک نقطه نمودار: تاریخ، مبلغ و کلید ماه، فصل و سال شمسی
    /// </summary>
    public class ChartData
    {
        public DateTime date;
        public double amount;
        public int month;
        public int season;
        public int year;
        public string text;
    }

    public static class Chart
    {
        /// <summary>
        /// جمع مبالغ به تفکیک روز (1)، ماه (2)، فصل (3) یا سال (4)
        /// </summary>
        public static List<ChartData> GetChartData(int dateType, List<ChartData> data, DateTime? from, DateTime? to)
        {
            // Only adjacent items merge, so data must already be ordered by date. For example,
            // months 1, 1, 2, 1 give three points: 1, 2, 1. A dateType outside 1–4 never merges.
            // text is not copied.
            List<ChartData> result = new List<ChartData>();
            foreach (ChartData item in data)
            {
                ChartData last = result.Count > 0 ? result[result.Count - 1] : null;
                if (last != null && (dateType == 1 && last.date.Date == item.date.Date || dateType == 2 && last.month == item.month
                    || dateType == 3 && last.season == item.season || dateType == 4 && last.year == item.year))
                    last.amount += item.amount;
                else
                    result.Add(new ChartData { date = item.date, amount = item.amount, month = item.month, season = item.season, year = item.year });
            }
            return result;
        }
    }
}
