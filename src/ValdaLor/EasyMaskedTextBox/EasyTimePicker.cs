using System;
using System.Windows.Forms;

namespace ValdaLor.EasyMaskedTextBox
{
    /// <summary>
    /// جعبه ساعت (ساعت:دقیقه)
    /// </summary>
    public class EasyTimePicker : MaskedTextBox
    {
        public EasyTimePicker()
        {
            Mask = "00:00";
            RightToLeft = RightToLeft.No;
        }

        public TimeSpan Value
        {
            get
            {
                TimeSpan value;
                return TimeSpan.TryParse(Text, out value) ? value : TimeSpan.Zero;
            }
            set { Text = value.Hours.ToString("00") + ":" + value.Minutes.ToString("00"); }
        }
    }
}
