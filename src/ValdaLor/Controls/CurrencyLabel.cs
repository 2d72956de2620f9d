using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// برچسب واحد پول (ریال یا تومان، از تنظیمات نمایش)
    /// </summary>
    public class CurrencyLabel : Label
    {
        public static string Currency = "ریال";

        public CurrencyLabel()
        {
            Text = Currency;
        }
    }
}
