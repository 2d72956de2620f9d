using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace ValdaLor.AnalogClock
{
    /// <summary>
    /// پر کردن شکل یا تنها کشیدن لبه آن
    /// </summary>
    public enum PaintObject { FillEllipse, Border }

    /// <summary>
    /// نشانه گرد یا کشیده در راستای شعاع
    /// </summary>
    public enum MarkerStyle { Dot, Ellipse }

    public enum SmoothMode { HighQuality, Anti_Alias }

    /// <summary>
    /// نوشته با قلم‌موی هاشور مورب یا رنگ یکدست
    /// </summary>
    public enum SymbolStyle { ForwardDiagonalHatch, Graphical }

    /// <summary>
    /// شیوه رنگ‌آمیزی یک بخش ساعت: پر یا لبه با پهنای قلم
    /// </summary>
    public class PaintAttributes
    {
        public PaintObject PaintObject;
        public float PenWidth;

        public PaintAttributes(PaintObject paintObject, float penWidth)
        {
            PaintObject = paintObject;
            PenWidth = penWidth;
        }

        internal void Paint(Graphics g, Color color, GraphicsPath path)
        {
            if (PaintObject == PaintObject.FillEllipse)
                using (Brush brush = new SolidBrush(color))
                    g.FillPath(brush, path);
            else
                using (Pen pen = new Pen(color, PenWidth))
                    g.DrawPath(pen, path);
        }

        internal static void SetSmoothMode(Graphics g, SmoothMode mode)
        {
            g.SmoothingMode = mode == SmoothMode.HighQuality ? SmoothingMode.HighQuality : SmoothingMode.AntiAlias;
        }
    }

    /// <summary>
    /// نشانه دقیقه یا ساعت روی لبه صفحه ساعت
    /// </summary>
    public class Marker
    {
        private readonly float angle, relativeDistance, size;
        private readonly Color color;
        private readonly MarkerStyle style;
        private readonly bool visible;
        private readonly PaintAttributes paintAttributes;
        private readonly SmoothMode smoothMode;

        /// <param name="angle">زاویه به درجه؛ صفر روی ساعت ۳، پادساعتگرد</param>
        /// <param name="radius">شعاع ساعتی که نشانه برای آن چیده شده (اندازه از شعاع کنونی ساعت گرفته می‌شود)</param>
        /// <param name="relativeDistance">فاصله لبه بیرونی نشانه از مرکز، نسبت به شعاع</param>
        /// <param name="relativeSize">پهنای نشانه نسبت به شعاع ساعت</param>
        /// <param name="scale">ضریب اندازه</param>
        public Marker(string name, float angle, Color color, MarkerStyle style, bool visible, float radius, float relativeDistance,
            float relativeSize, float scale, PaintAttributes paintAttributes, SmoothMode smoothMode, object tag)
        {
            this.angle = angle;
            this.color = color;
            this.style = style;
            this.visible = visible;
            this.relativeDistance = relativeDistance;
            size = relativeSize * scale;
            this.paintAttributes = paintAttributes;
            this.smoothMode = smoothMode;
        }

        internal void Paint(Graphics g, PointF center, float radius)
        {
            if (!visible) return;
            float width = size * radius;
            float length = style == MarkerStyle.Dot ? width : width * 2;
            float distance = relativeDistance * radius - length / 2 - 1;
            PaintAttributes.SetSmoothMode(g, smoothMode);
            GraphicsState state = g.Save();
            g.TranslateTransform(center.X, center.Y);
            g.RotateTransform(-angle);
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(distance - length / 2, -width / 2, length, width);
                paintAttributes.Paint(g, color, path);
            }
            g.Restore(state);
        }
    }

    /// <summary>
    /// نوشته (شماره ساعت) روی صفحه ساعت
    /// </summary>
    public class Symbol
    {
        private readonly float angle, radius, relativeDistance;
        private readonly string text;
        private readonly Font font;
        private readonly Color color;
        private readonly Point shadowOffset;
        private readonly bool visible, shadow;
        private readonly SymbolStyle style;
        private readonly TextRenderingHint textRenderingHint;

        /// <param name="shadowOffset">جابجایی سایه نوشته</param>
        /// <param name="index">جای نوشته در فهرست</param>
        /// <param name="radius">شعاع ساعتی که قلم برای آن برگزیده شده؛ قلم به اندازه ساعت کنونی کوچک و بزرگ می‌شود</param>
        /// <param name="relativeDistance">فاصله مرکز نوشته از مرکز، نسبت به شعاع</param>
        public Symbol(string name, float angle, string text, Font font, Color color, Point shadowOffset, int index, bool visible, bool shadow,
            SymbolStyle style, float radius, float relativeDistance, TextRenderingHint textRenderingHint, object tag)
        {
            this.angle = angle;
            this.text = text;
            this.font = font;
            this.color = color;
            this.shadowOffset = shadowOffset;
            this.visible = visible;
            this.shadow = shadow;
            this.style = style;
            this.radius = radius;
            this.relativeDistance = relativeDistance;
            this.textRenderingHint = textRenderingHint;
        }

        internal void Paint(Graphics g, PointF center, float clockRadius)
        {
            if (!visible) return;
            double a = angle * System.Math.PI / 180;
            float x = center.X + (float)System.Math.Cos(a) * relativeDistance * clockRadius;
            float y = center.Y - (float)System.Math.Sin(a) * relativeDistance * clockRadius;
            g.TextRenderingHint = textRenderingHint;
            using (Font scaled = new Font(font.FontFamily, font.Size * clockRadius / radius, font.Style))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                if (shadow)
                    using (Brush brush = new SolidBrush(Color.FromArgb(70, color)))
                        g.DrawString(text, scaled, brush, x + shadowOffset.X, y + shadowOffset.Y, format);
                using (Brush brush = style == SymbolStyle.ForwardDiagonalHatch
                    ? (Brush)new HatchBrush(HatchStyle.ForwardDiagonal, color, Color.FromArgb(150, color)) : new SolidBrush(color))
                    g.DrawString(text, scaled, brush, x, y, format);
            }
        }
    }
}
