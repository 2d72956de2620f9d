/*
 * A frameless form that draws its own title bar: a caption label, a close button and a thin
 * separator line. Dragging the caption with the left button moves the form. A subclass sets its
 * Text and ClientSize and then calls Init, so that the bar takes that caption and width.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// فرم بدون قاب با نوار عنوان خود (عنوان، دکمه بستن و خط جداکننده)؛ با کشیدن عنوان جابجا می‌شود
    /// </summary>
    public class LocalProForm : LocalForm
    {
        protected Button btnClose;
        protected Label lblFormName;
        protected Label lblSep;
        /// <summary>
        /// Cursor position, in caption-label coordinates, at the last mouse press on the caption.
        /// </summary>
        private Point dragStart;

        public LocalProForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            // The caption starts at x 30, leaving room for the 28-pixel close button at x 0.
            lblFormName = new Label { Location = new Point(30, 0), Height = 28, TextAlign = ContentAlignment.MiddleRight, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            btnClose = new Button { Text = "×", FlatStyle = FlatStyle.Flat, Size = new Size(28, 28), Location = new Point(0, 0) };
            lblSep = new Label { BorderStyle = BorderStyle.Fixed3D, Height = 2, Location = new Point(0, 29), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            btnClose.Click += (s, e) => Close();
            lblFormName.MouseDown += (s, e) => dragStart = e.Location;
            // The caption moves with the form, so the offset from dragStart is the distance the
            // cursor has moved. Adding it to Location keeps the grabbed point under the cursor:
            // pressing at (50,10) and moving to (60,12) shifts the form by (10,2).
            lblFormName.MouseMove += (s, e) => { if (e.Button == MouseButtons.Left) Location += new Size(e.X - dragStart.X, e.Y - dragStart.Y); };
            Controls.Add(lblFormName);
            Controls.Add(btnClose);
            Controls.Add(lblSep);
        }

        /// <summary>
        /// عنوان و اندازه نوار عنوان از فرم گرفته می‌شود
        /// </summary>
        protected void Init()
        {
            // Without this call the caption stays empty and the separator keeps its default width.
            lblFormName.Text = Text;
            lblFormName.Width = ClientSize.Width - 30;
            lblSep.Width = ClientSize.Width;
        }
    }
}
