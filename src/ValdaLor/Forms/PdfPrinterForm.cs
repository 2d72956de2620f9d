/*
 * A fixed-size dialog telling the user that a PDF printer has to be installed before a PDF can be
 * made, with a single confirming button.
 */
using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// پیغام نبودن چاپگر PDF
    /// </summary>
    public class PdfPrinterForm : LocalForm
    {
        public PdfPrinterForm()
        {
            Text = "چاپگر PDF";
            Label label = new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10),
                Text = "برای ساخت فایل PDF یکی از چاپگرهای PDF (ZalteZo Pdf Writer یا Microsoft Office Document Image Writer) باید روی این رایانه نصب شود. پس از نصب چاپگر دوباره تلاش کنید."
            };
            // Setting DialogResult lets the button close the form when it is shown as a modal
            // dialog, and AcceptButton makes Enter do the same.
            Button btnOK = new Button { Text = "تایید", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // The label is added before the button, so the button docks at the bottom first and
            // the label fills the space that is left.
            Controls.Add(label);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new System.Drawing.Size(380, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
