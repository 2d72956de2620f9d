/*
 * Masked entry box for Persian-calendar dates typed as year/month/day. Value converts between the
 * text and a DateTime through a shared PersianCalendar and gives null for a blank or impossible
 * date.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ValdaLor
{
    /// <summary>
    /// جعبه تاریخ شمسی (سال/ماه/روز)؛ Value تهی یعنی بدون تاریخ
    /// </summary>
    public class EasyDateTime : MaskedTextBox
    {
        private static readonly PersianCalendar calendar = new PersianCalendar();

        public event EventHandler ValueChanged;
        public bool UsePersianFormat { get; set; } = true;
        public RightToLeft CalendarRightToLeft { get; set; }
        public System.Drawing.Color CalendarTitleBackColor { get; set; }

        public EasyDateTime()
        {
            Mask = "0000/00/00";
            RightToLeft = RightToLeft.No;
            TextAlign = HorizontalAlignment.Center;
        }

        public DateTime? Value
        {
            get
            {
                string[] parts = Text.Split('/');
                int year, month, day;
                // A part that does not parse, as in a blank box, gives null.
                if (parts.Length != 3 || !int.TryParse(parts[0].Trim(), out year) || !int.TryParse(parts[1].Trim(), out month) || !int.TryParse(parts[2].Trim(), out day))
                    return null;
                try
                {
                    // An out-of-range part, such as month 13, makes ToDateTime throw, and that is
                    // mapped to null.
                    return calendar.ToDateTime(year, month, day, 0, 0, 0, 0);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return null;
                }
            }
            set
            {
                // The year is padded to four digits and the month and day to two, so the text
                // fills every mask position.
                Text = value == null ? "" : calendar.GetYear(value.Value).ToString("0000") + "/" + calendar.GetMonth(value.Value).ToString("00") + "/" + calendar.GetDayOfMonth(value.Value).ToString("00");
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Raised on every text change, including partly typed dates, for which Value is null.
            ValueChanged?.Invoke(this, e);
        }
    }
}
