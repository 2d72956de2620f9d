/*
 * Fills the certificate designer's controls from a loaded certificate and reacts to user edits by
 * redrawing a live preview. Font, colour and image pickers update the backing fields or button
 * colours first and then call RedrawPreview, so the preview reflects the new choice. The same
 * DrawCertificate routine paints both the on-screen preview and the printed page. The
 * previewInvalidated and isPainting flags are shared state that these handlers toggle around bulk
 * updates and direct drawing.
 */
namespace ZalteZo.Framework
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using ValdaLor.Controls;

    public partial class PersonCertificateForm : ValdaLor.Forms.LocalForm
    {
        /// <summary>
        /// Copies every certificate property into its matching control. Numbers are written as text
        /// through ToString, so the boxes hold their current-culture form. It returns without
        /// touching anything when there is no certificate or its Settings string is null or empty.
        /// </summary>
        void PopulateControls()
        {
            if (certificate == null || string.IsNullOrEmpty(certificate.Settings))
            {
                return;
            }

            // The flag is cleared while the controls are filled and set again at the end, so code
            // that reads it can tell a bulk fill is in progress.
            previewInvalidated = false;
            System.Drawing.FontConverter fc = new System.Drawing.FontConverter();

            backWidthBox.Text = certificate.BackWidth.ToString();
            backHeightBox.Text = certificate.BackHeight.ToString();

            logoDisplayCheck.Checked = certificate.LogoDisplay;
            logoWidthBox.Text = certificate.LogoWidth.ToString();
            logoXBox.Text = certificate.LogoX.ToString();
            logoYBox.Text = certificate.LogoY.ToString();

            personDisplayCheck.Checked = certificate.PersonDisplay;
            personWidthBox.Text = certificate.PersonWidth.ToString();
            personXBox.Text = certificate.PersonX.ToString();
            personYBox.Text = certificate.PersonY.ToString();

            signDisplayCheck.Checked = certificate.SignDisplay;
            signWidthBox.Text = certificate.SignWidth.ToString();
            signXBox.Text = certificate.SignX.ToString();
            signYBox.Text = certificate.SignY.ToString();

            // A missing stored font falls back to Arial at a fixed size: 14 here, 10 for the date
            // and 12 for the message. The button caption, though, is built from the stored
            // property and not from this field.
            clubFont = certificate.ClubFont == null ? new Font("Arial"/*S_408047*/, 14) : certificate.ClubFont;
            chooseFontButton.Text = fc.ConvertToString(certificate.ClubFont);
            clubColorButton.BackColor = certificate.ClubColor;
            clubXBox.Text = certificate.ClubX.ToString();
            clubYBox.Text = certificate.ClubY.ToString();

            dateFont = certificate.DateFont == null ? new Font("Arial"/*S_521039*/, 10) : certificate.DateFont;
            dateFontButton.Text = fc.ConvertToString(certificate.DateFont);
            dateColorButton.BackColor = certificate.DateColor;
            dateDisplayCheck.Checked = certificate.DateDisplay;
            datePicker.Value = certificate.DateClass;
            dateXBox.Text = certificate.DateX.ToString();
            dateYBox.Text = certificate.DateY.ToString();

            noDisplayCheck.Checked = certificate.NoDisplay;
            noTextBox.Text = certificate.NoText;
            noXBox.Text = certificate.NoX.ToString();
            noYBox.Text = certificate.NoY.ToString();

            messageFont = certificate.MessageFont == null ? new Font("Arial"/*S_490707*/, 12) : certificate.MessageFont;
            messageFontButton.Text = fc.ConvertToString(certificate.MessageFont);
            messageColorButton.BackColor = certificate.MessageColor;
            signTextDisplayCheck.Checked = certificate.SignTextDisplay;
            signTextBox.Text = certificate.SignText;
            signTextXBox.Text = certificate.SignTextX.ToString();
            signTextYBox.Text = certificate.SignTextY.ToString();
            messageWidthBox.Text = certificate.MessageWidth.ToString();
            messageHeightBox.Text = certificate.MessageHeight.ToString();
            messageXBox.Text = certificate.MessageX.ToString();
            messageYBox.Text = certificate.MessageY.ToString();
            messageTextBox.Text = certificate.Message;

            previewInvalidated = true;
        }

        /// <summary>
        /// Sets isPainting for the duration of a direct draw onto the preview box.
        /// </summary>
        private void OnPreviewInvalidated(object sender, InvalidateEventArgs e)
        {
            isPainting = true;

            // Update makes the control handle any pending paint synchronously first, so that paint
            // does not land on top of the certificate drawn just after.
            previewBox.Update();

            // The Graphics from CreateGraphics is disposed by the using block as soon as drawing
            // ends.
            using (var g = previewBox.CreateGraphics()) DrawCertificate(g);
            isPainting = false;
        }

        /// <summary>
        /// Stopping the timer after its first tick makes it a one-shot delay, so one redraw happens
        /// per start.
        /// </summary>
        private void OnRefreshTick(object sender, EventArgs e)
        {
            previewInvalidated = true;
            RedrawPreview();
            refreshTimer.Stop();
        }

        /// <summary>
        /// A fresh PrintDocument is made on each click, so OnPrintPage is attached only once to
        /// each document and never stacks handlers across prints.
        /// </summary>
        private void OnPrintClick(object sender, EventArgs e)
        {
            printDialog.Document = new System.Drawing.Printing.PrintDocument();

            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                // Zero margins let DrawCertificate use the same coordinates on paper as on the
                // preview.
                printDialog.Document.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
                printDialog.Document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);

                printDialog.Document.Print();
            }
        }

        /// <summary>
        /// Draws one page only; HasMorePages is left at its default of false.
        /// </summary>
        private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            DrawCertificate(e.Graphics);
        }

        private void OnDisplayOptionChanged(object sender, EventArgs e)
        {
            RedrawPreview();
        }

        /// <summary>
        /// Saves first and then shows an information box confirming the save succeeded.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            SaveCertificate();
            MessageBoxFa.Show("اطلاعات با موفقیت ذخیره شد", "ذخیره", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
        }

        private void OnLogoBrowseClick(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The current background image is disposed before the chosen file overwrites
                // Back.jpg in the PhotoFrame folder beside the executable, and
                // LoadBackgroundImage(true) reloads it afterwards.
                backgroundImage?.Dispose();
                File.Copy(openFileDialog.FileName, Branding.LauncherSettings.ExecutableDirectory + "/PhotoFrame/Back.jpg", true);
                previewInvalidated = false;
                // The source combo box is reset to its first entry while the flag is off, and the
                // flag is set again before the explicit reload and redraw.
                certificateSourceComboBox.SelectedIndex = 0;
                previewInvalidated = true;
                LoadBackgroundImage(true);
                RedrawPreview();
            }
        }

        /// <summary>
        /// The dialog opens on the current club font. On OK, the button caption shows the
        /// FontConverter string for the chosen font and the field takes the new font.
        /// </summary>
        private void OnClubFontClick(object sender, EventArgs e)
        {
            fontDialog.Font = clubFont;

            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
                string fs = fc.ConvertToString(fontDialog.Font);
                chooseFontButton.Text = fs;
                clubFont = fontDialog.Font;
                RedrawPreview();
            }
        }

        /// <summary>
        /// The colour is kept only in the button's BackColor, which acts as the store for the
        /// chosen colour.
        /// </summary>
        private void OnClubColorClick(object sender, EventArgs e)
        {
            colorDialog.Color = clubColorButton.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                clubColorButton.BackColor = colorDialog.Color;
                RedrawPreview();
            }
        }

        private void OnDateFontClick(object sender, EventArgs e)
        {
            fontDialog.Font = dateFont;

            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
                string fs = fc.ConvertToString(fontDialog.Font);
                dateFontButton.Text = fs;
                dateFont = fontDialog.Font;
                RedrawPreview();
            }
        }

        private void OnDateColorClick(object sender, EventArgs e)
        {
            colorDialog.Color = dateColorButton.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                dateColorButton.BackColor = colorDialog.Color;
                RedrawPreview();
            }
        }

        private void OnMessageFontClick(object sender, EventArgs e)
        {
            fontDialog.Font = messageFont;

            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
                string fs = fc.ConvertToString(fontDialog.Font);
                messageFontButton.Text = fs;
                messageFont = fontDialog.Font;
                RedrawPreview();
            }
        }

        private void OnMessageColorClick(object sender, EventArgs e)
        {
            colorDialog.Color = messageColorButton.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                messageColorButton.BackColor = colorDialog.Color;
                RedrawPreview();
            }
        }

        private void OnSettingChanged(object sender, EventArgs e)
        {
            RedrawPreview();
        }

        private void OnPanelScrolled(object sender, ScrollEventArgs e)
        {
            RedrawPreview();
        }

        private void control_TextChanged(object sender, EventArgs e)
        {
            RedrawPreview();
        }

        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
            RedrawPreview();
        }

        /// <summary>
        /// Wraps the selected token in single spaces so it does not merge with neighbouring words.
        /// The handler expects a selected item, because indexing SelectedItems[0] throws when the
        /// list has no selection.
        /// </summary>
        private void OnNameTokenInsert(object sender, EventArgs e)
        {
            string txt = " " + nameTokenList.SelectedItems[0].Text + " ";
            InsertAtCursor(txt);
        }

        private void OnDateTokenInsert(object sender, EventArgs e)
        {
            {
                string txt = " " + classListView.SelectedItems[0].Text + " ";
                InsertAtCursor(txt);
            }
        }

        /// <summary>
        /// Splices txt into the message at the caret. With text "abcd", caret 2 and txt " X ", the
        /// result is "ab X cd" and the caret moves to 2 + 3 = 5.
        /// </summary>
        void InsertAtCursor(string txt)
        {
            int p = messageTextBox.SelectionStart;
            string x = messageTextBox.Text.Substring(0, p);
            x += txt;
            x += messageTextBox.Text.Substring(p);
            // Assigning Text resets the selection, so the caret position is set again afterwards
            // and the box takes focus.
            messageTextBox.Text = x;
            messageTextBox.SelectionStart = p + txt.Length;
            messageTextBox.Focus();
        }

        /// <summary>
        /// Disposes the designer's component container only when called from Dispose and not from a
        /// finalizer, and then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
