/*
 * Builds and runs a modal right-to-left message dialog with Persian button captions and an
 * optional system icon, then returns the button that closed it. The static Show creates the form,
 * shows it modally and reads the result field. Each button's click handler sets that field before
 * closing the form. Which buttons and which icon appear is chosen from the enums declared here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public enum MessageBoxFaButtons { OK, YesNo, YesNoCancel }

    public enum MessageBoxFaIcon { None, Information, Question, Warning, Error }

    public enum MBFDialogResult { None, OK, Yes, No, Cancel }

    /// <summary>
    /// پیغام راست به چپ با دکمه‌های فارسی
    /// </summary>
    public class MessageBoxFa : Form
    {
        /// <summary>
        /// Stays None unless a button is clicked, so a dialog closed from its title bar returns
        /// MBFDialogResult.None.
        /// </summary>
        private MBFDialogResult result = MBFDialogResult.None;

        private MessageBoxFa(string text, string caption, MessageBoxFaButtons buttons, MessageBoxFaIcon icon)
        {
            Text = caption;
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, WrapContents = false, FlowDirection = FlowDirection.RightToLeft };
            switch (buttons)
            {
                case MessageBoxFaButtons.OK:
                    AddButton(buttonPanel, "تایید", MBFDialogResult.OK);
                    break;
                case MessageBoxFaButtons.YesNo:
                    AddButton(buttonPanel, "بله", MBFDialogResult.Yes);
                    AddButton(buttonPanel, "خیر", MBFDialogResult.No);
                    break;
                case MessageBoxFaButtons.YesNoCancel:
                    AddButton(buttonPanel, "بله", MBFDialogResult.Yes);
                    AddButton(buttonPanel, "خیر", MBFDialogResult.No);
                    AddButton(buttonPanel, "انصراف", MBFDialogResult.Cancel);
                    break;
            }
            // Width is held between 260 and 420 pixels; the zero maximum height lets long text
            // wrap onto as many lines as it needs.
            Label label = new Label { Text = text, AutoSize = true, TextAlign = ContentAlignment.MiddleRight, MinimumSize = new Size(260, 40), MaximumSize = new Size(420, 0), Dock = DockStyle.Fill, Padding = new Padding(8) };
            Controls.Add(label);
            // MessageBoxFaIcon.None maps to null, so no picture box is added.
            Icon systemIcon = icon == MessageBoxFaIcon.Information ? SystemIcons.Information : icon == MessageBoxFaIcon.Question ? SystemIcons.Question
                : icon == MessageBoxFaIcon.Warning ? SystemIcons.Warning : icon == MessageBoxFaIcon.Error ? SystemIcons.Error : null;
            if (systemIcon != null)
                Controls.Add(new PictureBox { Image = systemIcon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Dock = DockStyle.Right });
            // The fill label goes in first and the edge-docked controls after it, because WinForms
            // docks later-added controls first; the button row and icon take their edges and the
            // label fills what is left.
            Controls.Add(buttonPanel);
        }

        private void AddButton(FlowLayoutPanel panel, string text, MBFDialogResult value)
        {
            Button button = new Button { Text = text };
            button.Click += (s, e) => { result = value; Close(); };
            panel.Controls.Add(button);
            // The first button added becomes AcceptButton, so Enter picks OK or Yes.
            if (panel.Controls.Count == 1)
                AcceptButton = button;
        }

        public static MBFDialogResult Show(string text, string caption, MessageBoxFaButtons buttons, MessageBoxFaIcon icon)
        {
            // The result is read inside the using block, before the form is disposed.
            using (MessageBoxFa box = new MessageBoxFa(text, caption, buttons, icon))
            {
                box.ShowDialog();
                return box.result;
            }
        }

        public static MBFDialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxFaButtons.OK, MessageBoxFaIcon.None);
        }
    }
}
