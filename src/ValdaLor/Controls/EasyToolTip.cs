/*
 * A tooltip that sizes itself and paints its text in its own Font, centered and right to left.
 * Show stores the text only for the length of the base call, so the Popup handler measures the
 * exact text being shown, not just the text registered for the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// راهنمای شناور با قلم دلخواه
    /// </summary>
    public class EasyToolTip : ToolTip
    {
        public Font Font { get; set; } = SystemFonts.DefaultFont;
        private string shownText;

        public EasyToolTip()
        {
            // The size is the measured text plus 8 by 6 pixels of padding, and empty text is
            // measured when no text is found.
            Popup += (s, e) => e.ToolTipSize = TextRenderer.MeasureText(shownText ?? GetToolTip(e.AssociatedControl) ?? "", Font) + new Size(8, 6);
            Draw += (s, e) =>
            {
                e.DrawBackground();
                e.DrawBorder();
                TextRenderer.DrawText(e.Graphics, e.ToolTipText, Font, e.Bounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.RightToLeft);
            };
        }

        /// <summary>
        /// اندازه راهنما از متنی که نشان داده می‌شود
        /// </summary>
        public new void Show(string text, IWin32Window window, Point point, int duration)
        {
            shownText = text;
            base.Show(text, window, point, duration);
            // Cleared after the call, so later hover popups go back to the control's registered
            // tooltip text.
            shownText = null;
        }
    }
}
