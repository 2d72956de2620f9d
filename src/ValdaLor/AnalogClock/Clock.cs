/*
 * Draws an analog clock face in a WinForms control: a circle border, optional screws,
 * caller-supplied markers and numbers, then the hour, minute and second hands and a centre dot. A
 * one-second timer invalidates the control, and each paint reads UTC time plus UtcOffset, so no
 * time is kept between paints. Markers, numbers and hands are sized as fractions of the radius, so
 * the face scales with the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValdaLor.AnalogClock
{
    /// <summary>
    /// لبه ساده یا لبه با چهار پیچ
    /// </summary>
    public enum BorderStyles { Screw, Circle }

    /// <summary>
    /// عقربه یا نقطه مرکز ساعت
    /// </summary>
    public class Hand
    {
        public Color Color = Color.Black;
        public PaintAttributes PaintAttributes = new PaintAttributes(PaintObject.FillEllipse, 1F);
        /// <summary>
        /// درازای عقربه (یا شعاع نقطه مرکز) نسبت به شعاع ساعت
        /// </summary>
        public float RelativeRadius = 0.5F;
        public object Tag;
        public float Width = 2F;
    }

    /// <summary>
    /// ساعت عقربه‌ای: نشانه‌ها، شماره‌ها و عقربه‌هایی که به آن داده می‌شود را می‌کشد و هر ثانیه جلو می‌رود
    /// </summary>
    public class Clock : Control
    {
        /// <summary>
        /// A WinForms timer raises Tick on the UI thread, so Invalidate needs no marshaling;
        /// Dispose releases the timer along with the control.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 1000 };

        public Marker[] BigMarkers = new Marker[0];
        public Marker[] SmallMarkers = new Marker[0];
        public Symbol[] Symbols = new Symbol[0];
        public BorderStyles BorderStyle = BorderStyles.Circle;
        public Hand CenterPoint { get; } = new Hand { RelativeRadius = 0.03F };
        public Hand HourHand { get; } = new Hand { RelativeRadius = 0.6F, Width = 4F };
        public Hand MinuteHand { get; } = new Hand { RelativeRadius = 0.8F, Width = 3F };
        public Hand SecondHand { get; } = new Hand { RelativeRadius = 0.9F };
        /// <summary>
        /// اختلاف ساعت نمایش داده شده با زمان جهانی
        /// </summary>
        public TimeSpan UtcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);

        public Clock()
        {
            // Double buffering, with all painting done in WM_PAINT, avoids flicker on each tick;
            // ResizeRedraw repaints the whole face when the size changes.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            timer.Tick += (s, e) => Invalidate();
            timer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // The face fits the smaller side, less one pixel for the border pen; a 100 by 80
            // control gives a radius of 39. At 2 by 2 pixels or smaller the radius is not
            // positive, and nothing is drawn.
            float radius = Math.Min(ClientSize.Width, ClientSize.Height) / 2F - 1;
            if (radius <= 0) return;
            PointF center = new PointF(ClientSize.Width / 2F, ClientSize.Height / 2F);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(ForeColor, 1.5F))
            {
                g.DrawEllipse(pen, center.X - radius, center.Y - radius, radius * 2, radius * 2);
                if (BorderStyle == BorderStyles.Screw)
                    for (int i = 0; i < 4; i++)
                    {
                        // پیچ‌ها روی قطرهای صفحه، میان شماره‌ها
                        double a = (45 + i * 90) * Math.PI / 180;
                        // Angles here count anticlockwise from three o'clock, so screen y uses
                        // minus the sine; the first screw at 45 degrees sits between twelve and
                        // three.
                        float x = center.X + (float)Math.Cos(a) * radius * 0.92F, y = center.Y - (float)Math.Sin(a) * radius * 0.92F, r = radius * 0.04F;
                        g.DrawEllipse(pen, x - r, y - r, r * 2, r * 2);
                        g.DrawLine(pen, x - r, y + r, x + r, y - r);
                    }
            }
            // Order matters here. Hands are drawn after markers and numbers so they lie on top,
            // and the centre dot comes last so it covers the hand roots.
            foreach (Marker marker in SmallMarkers)
                marker.Paint(g, center, radius);
            foreach (Marker marker in BigMarkers)
                marker.Paint(g, center, radius);
            foreach (Symbol symbol in Symbols)
                symbol.Paint(g, center, radius);

            DateTime now = DateTime.UtcNow + UtcOffset;
            // Angles are clockwise degrees from twelve: 30 per hour and 6 per minute, each plus
            // the fraction of the next smaller unit. At 3:30:00 the hour hand is at (3 + 0.5) × 30
            // = 105 and the minute hand at 180.
            PaintHand(g, HourHand, center, radius, (now.Hour % 12 + now.Minute / 60F) * 30);
            PaintHand(g, MinuteHand, center, radius, (now.Minute + now.Second / 60F) * 6);
            // Only whole seconds are used, so the second hand jumps once per tick.
            PaintHand(g, SecondHand, center, radius, now.Second * 6);
            using (GraphicsPath path = new GraphicsPath())
            {
                float r = CenterPoint.RelativeRadius * radius;
                path.AddEllipse(center.X - r, center.Y - r, r * 2, r * 2);
                CenterPoint.PaintAttributes.Paint(g, CenterPoint.Color, path);
            }
        }

        // عقربه: نواری به پهنای Width از کمی پشت مرکز تا درازای RelativeRadius، در زاویه ساعتگرد از ساعت ۱۲
        private static void PaintHand(Graphics g, Hand hand, PointF center, float radius, float degrees)
        {
            float length = hand.RelativeRadius * radius;
            GraphicsState state = g.Save();
            g.TranslateTransform(center.X, center.Y);
            // Positive degrees rotate clockwise on screen, so a hand drawn upward along negative y
            // ends up at the clock angle. Save and Restore keep this transform out of later
            // drawing.
            g.RotateTransform(degrees);
            using (GraphicsPath path = new GraphicsPath())
            {
                // The bar runs from the tip at -length to 0.15 of the length past the centre,
                // which leaves a short tail.
                path.AddRectangle(new RectangleF(-hand.Width / 2, -length, hand.Width, length * 1.15F));
                hand.PaintAttributes.Paint(g, hand.Color, path);
            }
            g.Restore(state);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
