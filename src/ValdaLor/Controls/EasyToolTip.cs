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

        public EasyToolTip()
        {
            Popup += (s, e) => e.ToolTipSize = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl) ?? "", Font) + new Size(8, 6);
            Draw += (s, e) =>
            {
                e.DrawBackground();
                e.DrawBorder();
                TextRenderer.DrawText(e.Graphics, e.ToolTipText, Font, e.Bounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.RightToLeft);
            };
        }
    }
}
