/*
 * A step-by-step wizard. It keeps a list of pages, shows one at a time under a white header, and
 * has back, next and cancel buttons. SwitchPage is the only place where the shown page changes: it
 * checks the index, lets BeforeSwitchPages cancel, updates visibility, docking and the header,
 * then raises AfterSwitchPages. Next moves forward by one; Back only raises BackClick, so the
 * owner chooses the page to go back to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// یک صفحه راهنمای گام به گام
    /// </summary>
    public class EasyWizardPage : Panel
    {
        public string Title { get; set; }
        public Color TitleForeColor { get; set; }
        public Color DescriptionForeColor { get; set; }
    }

    /// <summary>
    /// راهنمای گام به گام: سربرگ، صفحه جاری و دکمه‌های قبلی، بعدی و انصراف
    /// </summary>
    public class EasyWizard : UserControl
    {
        public class BeforeSwitchPagesEventArgs : EventArgs
        {
            public int OldIndex { get; set; }
            public int NewIndex { get; set; }
            public bool Cancel { get; set; }
        }

        public class AfterSwitchPagesEventArgs : EventArgs
        {
            public int OldIndex { get; set; }
            public int NewIndex { get; set; }
        }

        public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);
        public delegate void AfterSwitchPagesEventHandler(object sender, AfterSwitchPagesEventArgs e);

        public event BeforeSwitchPagesEventHandler BeforeSwitchPages;
        public event AfterSwitchPagesEventHandler AfterSwitchPages;
        public event EventHandler BackClick;

        // سربرگ روی بالای صفحه: صفحه‌ها همه جای بالای نوار دکمه‌ها را دارند، همان‌گونه که فرم‌ها آن‌ها را می‌کشند
        private readonly Panel header = new Panel { Height = 63, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, BackColor = Color.White };
        private readonly Label headerTitle = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight };
        private readonly PictureBox headerPicture = new PictureBox { Dock = DockStyle.Left, Width = 70, SizeMode = PictureBoxSizeMode.CenterImage };
        /// <summary>
        /// The flow runs right to left, so the first added button, Back, sits at the right edge and
        /// Cancel at the left.
        /// </summary>
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 48, FlowDirection = FlowDirection.RightToLeft, RightToLeft = RightToLeft.No };
        private readonly Button btnNext = new Button { Text = "بعدی" };
        private readonly Button btnBack = new Button { Text = "قبلی" };
        private readonly Button btnCancel = new Button { Text = "انصراف" };
        /// <summary>
        /// -1 means no page has been shown yet; OnLoad uses this to show page 0 only once.
        /// </summary>
        private int selectedIndex = -1;

        public List<EasyWizardPage> Pages { get; } = new List<EasyWizardPage>();
        public Font HeaderFont { get; set; }
        public Font WelcomeTitleFont { get; set; }
        public Font HeaderTitleFont { get { return headerTitle.Font; } set { headerTitle.Font = value; } }
        public Image HeaderImage { get { return headerPicture.Image; } set { headerPicture.Image = value; } }
        public bool NextEnabled { get { return btnNext.Enabled; } set { btnNext.Enabled = value; } }
        public bool NextVisible { get { return btnNext.Visible; } set { btnNext.Visible = value; } }
        public bool BackEnabled { get { return btnBack.Enabled; } set { btnBack.Enabled = value; } }
        public bool BackVisible { get { return btnBack.Visible; } set { btnBack.Visible = value; } }
        public bool CancelVisible { get { return btnCancel.Visible; } set { btnCancel.Visible = value; } }

        public EasyWizard()
        {
            header.Controls.Add(headerTitle);
            header.Controls.Add(headerPicture);
            buttons.Controls.AddRange(new Control[] { btnBack, btnNext, btnCancel });
            Controls.Add(buttons);
            Controls.Add(header);
            // On the last page the next index is out of range and SwitchPage does nothing.
            btnNext.Click += (s, e) => SwitchPage(selectedIndex + 1, true);
            btnBack.Click += (s, e) => BackClick?.Invoke(this, e);
            // Cancel sets the owning form's result to Cancel and closes it. If the control is not
            // on a form, nothing happens.
            btnCancel.Click += (s, e) => { Form form = FindForm(); if (form != null) { form.DialogResult = DialogResult.Cancel; form.Close(); } };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (selectedIndex < 0 && Pages.Count > 0)
                SwitchPage(0, true);
        }

        /// <summary>
        /// An index outside 0..Count-1 is ignored with no event. With raiseEvents false, the page
        /// changes silently and handlers cannot cancel it.
        /// </summary>
        public void SwitchPage(int index, bool raiseEvents)
        {
            if (index < 0 || index >= Pages.Count)
                return;
            int old = selectedIndex;
            if (raiseEvents && BeforeSwitchPages != null)
            {
                // On the first switch OldIndex is -1, because no page was showing.
                BeforeSwitchPagesEventArgs before = new BeforeSwitchPagesEventArgs { OldIndex = old, NewIndex = index };
                BeforeSwitchPages(this, before);
                // A handler can veto the move, and then selectedIndex and the visible page stay
                // unchanged.
                if (before.Cancel)
                    return;
            }
            selectedIndex = index;
            for (int i = 0; i < Pages.Count; i++)
                Pages[i].Visible = i == index;
            // The page is filled and brought to the front, and then the header is resized and
            // brought in front of it, so the header covers the top of the page rather than being
            // hidden behind it.
            Pages[index].Dock = DockStyle.Fill;
            Pages[index].BringToFront();
            header.Width = Width;
            header.BringToFront();
            headerTitle.Text = Pages[index].Title;
            headerTitle.ForeColor = Pages[index].TitleForeColor;
            // This runs after the new page and title are in place, so handlers see the finished
            // switch.
            if (raiseEvents)
                AfterSwitchPages?.Invoke(this, new AfterSwitchPagesEventArgs { OldIndex = old, NewIndex = index });
        }
    }
}
