/*
 * Number entry box: key filtering lets through only digits, control keys, a single decimal point
 * and a leading minus, each as enabled, and GetValue parses the text into a double.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// جعبه متن عددی
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public bool AcceptNegative { get; set; }
        public bool HasDecimal { get; set; }
        public string Format { get; set; } = "G0";

        public NumericTextBox()
        {
            RightToLeft = RightToLeft.No;
        }

        public double GetValue()
        {
            double value;
            // Digits go through ToLatinDigits, thousands commas are dropped and '/' counts as a
            // decimal point, so "1,234/5" gives 1234.5; unparsable text gives 0.
            return double.TryParse(Formatting.PersianDateHelper.ToLatinDigits(Text).Replace(",", "").Replace('/', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            e.Handled = !(char.IsControl(c) || char.IsDigit(c) || HasDecimal && c == '.' && !Text.Contains(".") || AcceptNegative && c == '-' && SelectionStart == 0);
            base.OnKeyPress(e);
        }
    }
}
