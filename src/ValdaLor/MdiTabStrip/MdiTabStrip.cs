/*
 * A tab strip for an MDI parent form. Once the strip has a handle, or when EndInit runs, it finds
 * the parent's MdiClient and listens for child forms being added and removed, keeping one MdiTab
 * per child. OnPaint lays the tabs out on each repaint and stores each tab's rectangle in Bounds.
 * Mouse handling hit-tests against those stored rectangles to track the hovered tab and to
 * activate the clicked child. Activation, title changes and hover changes all trigger a repaint,
 * which redraws the active tab raised and lit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.MdiTabStrip
{
    /// <summary>
    /// اندازه پنجره فرزند هنگامی که زبانه آن ساخته می‌شود
    /// </summary>
    public enum MdiChildWindowState { Normal, Maximized }

    /// <summary>
    /// زبانه یک پنجره فرزند
    /// </summary>
    public class MdiTab
    {
        public Form Form { get; }
        /// <summary>
        /// Written by OnPaint and read by hit testing; it stays empty until the tab has been
        /// painted once.
        /// </summary>
        internal Rectangle Bounds;

        internal MdiTab(Form form)
        {
            Form = form;
        }
    }

    public class MdiTabStripTabEventArgs : EventArgs
    {
        public MdiTab MdiTab { get; }

        public MdiTabStripTabEventArgs(MdiTab tab)
        {
            MdiTab = tab;
        }
    }

    /// <summary>
    /// نوار زبانه‌ها: برای هر پنجره فرزندِ باز فرم مادر یک زبانه با عنوان آن؛ کلیک روی زبانه آن پنجره را جلو می‌آورد
    /// </summary>
    public class MdiTabStrip : Control, ISupportInitialize
    {
        public delegate void MdiTabAddedEventHandler(object sender, MdiTabStripTabEventArgs e);
        public delegate void MdiTabRemovedEventHandler(object sender, MdiTabStripTabEventArgs e);

        /// <summary>
        /// Raised after a tab is added to or removed from Tabs.
        /// </summary>
        public event MdiTabAddedEventHandler MdiTabAdded;
        public event MdiTabRemovedEventHandler MdiTabRemoved;

        /// <summary>
        /// All three fonts start as the control's Font.
        /// </summary>
        public Font ActiveTabFont { get; set; }
        public Font InactiveTabFont { get; set; }
        public Font MouseOverTabFont { get; set; }
        /// <summary>
        /// تصویر و راهنمای دکمه «زبانه تازه»؛ این نوار دکمه تازه ندارد و فرم اصلی تصویری هم نمی‌دهد
        /// </summary>
        public Image MdiNewTabImage { get; set; }
        public string NewTabToolTipText { get; set; }
        /// <summary>
        /// When Maximized, each new child form is maximized as its tab is created.
        /// </summary>
        public MdiChildWindowState MdiWindowState { get; set; }
        public List<MdiTab> Tabs { get; } = new List<MdiTab>();

        /// <summary>
        /// The form this strip has attached to; it stops a second attach from adding duplicate
        /// handlers.
        /// </summary>
        private Form mdiParent;
        /// <summary>
        /// The tab under the mouse, or null.
        /// </summary>
        private MdiTab overTab;

        public MdiTabStrip()
        {
            // Double-buffered custom painting that redraws on resize, so the tabs are laid out
            // again at the new width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            ActiveTabFont = InactiveTabFont = MouseOverTabFont = Font;
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Attaching can run from here or from handle creation; AttachToParent returns early once
        /// attached.
        /// </summary>
        public void EndInit()
        {
            AttachToParent();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            AttachToParent();
        }

        // پنجره‌های فرزند در MdiClient فرم مادر افزوده و از آن برداشته می‌شوند
        private void AttachToParent()
        {
            Form form = FindForm();
            // Does nothing when the strip has no form yet, has already attached to this form, or
            // the form is not an MDI container.
            if (form == null || form == mdiParent || !form.IsMdiContainer)
                return;
            foreach (Control control in form.Controls)
            {
                if (control is MdiClient client)
                {
                    mdiParent = form;
                    // The casts give null for controls that are not forms. AddTab ignores null,
                    // and RemoveTab finds no tab for it.
                    client.ControlAdded += (s, e) => AddTab(e.Control as Form);
                    client.ControlRemoved += (s, e) => RemoveTab(e.Control as Form);
                    // The active tab's look depends on ActiveMdiChild, so changing the active
                    // child needs a repaint.
                    form.MdiChildActivate += (s, e) => Invalidate();
                    return;
                }
            }
        }

        private void AddTab(Form form)
        {
            // A form that already has a tab is skipped, so each child gets one tab.
            if (form == null || Tabs.Exists(t => t.Form == form))
                return;
            MdiTab tab = new MdiTab(form);
            Tabs.Add(tab);
            // Tab width and text come from the form title, so a title change repaints the strip.
            form.TextChanged += (s, e) => Invalidate();
            if (MdiWindowState == MdiChildWindowState.Maximized)
                form.WindowState = FormWindowState.Maximized;
            Invalidate();
            MdiTabAdded?.Invoke(this, new MdiTabStripTabEventArgs(tab));
        }

        private void RemoveTab(Form form)
        {
            MdiTab tab = Tabs.Find(t => t.Form == form);
            if (tab == null)
                return;
            Tabs.Remove(tab);
            // Clears the hover so it does not point at a tab that is gone.
            if (overTab == tab)
                overTab = null;
            Invalidate();
            MdiTabRemoved?.Invoke(this, new MdiTabStripTabEventArgs(tab));
        }

        private MdiTab TabAt(Point point)
        {
            // Uses the rectangles from the last paint. Tabs do not overlap, so at most one
            // matches.
            return Tabs.Find(t => t.Bounds.Contains(point));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            MdiTab tab = TabAt(e.Location);
            // Only a left click on a tab brings its form forward.
            if (tab != null && e.Button == MouseButtons.Left)
                tab.Form.Activate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MdiTab tab = TabAt(e.Location);
            // Repaints only when the hovered tab changes, not on every mouse move.
            if (tab != overTab)
            {
                overTab = tab;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            overTab = null;
            Invalidate();
        }

        // زبانه‌ها از سمت راست (در چینش راست به چپ) پشت سر هم، زبانه پنجره فعال روشن و بالاتر
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Form active = mdiParent?.ActiveMdiChild;
            bool rtl = RightToLeft == RightToLeft.Yes;
            // In right-to-left layout x is the right edge of the next tab and moves left;
            // otherwise it is the left edge and moves right.
            int x = rtl ? ClientSize.Width - Padding.Right : Padding.Left;
            int top = Padding.Top, height = ClientSize.Height - Padding.Top - Padding.Bottom;
            using (Pen border = new Pen(SystemColors.ControlDark))
            {
                // Baseline along the bottom of the strip, under the tabs.
                g.DrawLine(border, 0, ClientSize.Height - Padding.Bottom, ClientSize.Width, ClientSize.Height - Padding.Bottom);
                foreach (MdiTab tab in Tabs)
                {
                    bool isActive = tab.Form == active;
                    // Active wins over hover, and hover over inactive.
                    Font font = isActive ? ActiveTabFont : tab == overTab ? MouseOverTabFont : InactiveTabFont;
                    string text = tab.Form.Text;
                    // Text width plus 16 pixels of margin, capped at 200: a 60-pixel title gives
                    // 76, a 250-pixel title gives 200 and is shortened with an ellipsis.
                    int width = Math.Min(200, TextRenderer.MeasureText(g, text, font).Width + 16);
                    // Inactive tabs start 2 pixels lower and are 2 pixels shorter, so the active
                    // tab stands higher. In right-to-left layout on a 400-wide strip with no
                    // padding, a 76-wide first tab spans 324 to 400.
                    tab.Bounds = new Rectangle(rtl ? x - width : x, isActive ? top : top + 2, width, isActive ? height : height - 2);
                    // Leaves a 2-pixel gap, so in that example the next tab ends at 322.
                    x += rtl ? -width - 2 : width + 2;

                    Color back = isActive ? SystemColors.Window : tab == overTab ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                    using (Brush brush = new SolidBrush(back))
                        g.FillRectangle(brush, tab.Bounds);
                    // Width minus 1 keeps the right border inside the filled rectangle.
                    g.DrawRectangle(border, tab.Bounds.X, tab.Bounds.Y, tab.Bounds.Width - 1, tab.Bounds.Height);
                    TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
                    if (rtl)
                        flags |= TextFormatFlags.RightToLeft;
                    TextRenderer.DrawText(g, text, font, tab.Bounds, ForeColor, flags);
                }
            }
        }
    }
}
