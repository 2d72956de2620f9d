/*
 * Previews and prints one person's membership card in Persian or English. The constructor loads
 * the person, builds the toolbar and preview panel, then hooks document_PrintPage to the print
 * document. It draws the preview by calling that same handler on a bitmap, so preview and print
 * share one drawing path. Printing goes through a print dialog and raises the handler again for
 * the real page.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Branding;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ZalteZo.Framework
{
    /// <summary>
    /// پیش نمایش و چاپ کارت عضویت شخص به فارسی یا انگلیسی
    /// </summary>
    public class PersonCardForm : LocalForm
    {
        private Person person;
        /// <summary>
        /// Read by InitComponent and by the page drawing to choose the texts, the card side and the
        /// text direction.
        /// </summary>
        private Languages lang;
        private PrintDocument document = new PrintDocument();
        private Panel preview;
        private ToolStrip toolStrip1;
        private ToolStripButton btnPrint;

        public PersonCardForm(int personID, Languages lang)
        {
            person = Person.Get(personID);
            // Must be set before InitComponent, which picks the button and window text from it.
            this.lang = lang;
            InitComponent();
            document.DocumentName = person.Name;
            document.PrintPage += document_PrintPage;
            DrawPreview();
        }

        /// <summary>
        /// پیش نمایش: صفحه A4 (صد نقطه در اینچ) همان گونه که چاپ می شود
        /// </summary>
        private void DrawPreview()
        {
            // 827 by 1169 at 100 dpi is 8.27 by 11.69 inches, matching the hundredths-of-an-inch
            // units used in print coordinates.
            var page = new Rectangle(0, 0, 827, 1169);
            var image = new Bitmap(page.Width, page.Height);
            image.SetResolution(100, 100);
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                // The margin box is the page shrunk by 60 on each side: origin (60, 60), size 707
                // by 1049.
                document_PrintPage(document, new PrintPageEventArgs(g, Rectangle.Inflate(page, -60, -60), page, new PageSettings()));
            }
            // Shown at three quarters size, 620 by 876, with Zoom scaling the bitmap into that
            // box.
            preview.Controls.Add(new PictureBox { Image = image, Size = new Size(page.Width * 3 / 4, page.Height * 3 / 4), SizeMode = PictureBoxSizeMode.Zoom, Location = new Point(12, 12), BorderStyle = BorderStyle.FixedSingle });
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
                if (dialog.ShowDialog() == DialogResult.OK)
                    document.Print();
        }

        /// <summary>
        /// کارت به اندازه کارت بانکی در گوشه بالای صفحه: سربرگ نام مرکز و عنوان، سپس مشخصات شخص
        /// </summary>
        private void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            bool fa = lang == Languages.Fa;
            // The card is 338 by 213 at the top margin, against the right margin for Persian and
            // the left margin for English. With the preview margins, the Persian card starts at x
            // 429.
            var card = new Rectangle(fa ? e.MarginBounds.Right - 338 : e.MarginBounds.Left, e.MarginBounds.Top, 338, 213);
            // Falls back to the launcher title when the display name text is empty.
            string company = Utils.DisplayData.NameText != "" ? Utils.DisplayData.NameText : LauncherSettings.TitleText;
            // A missing birthday prints as an empty value after its title.
            string birthday = person.Birthday == null ? "" : fa ? PersianDateHelper.FormatDisplayDate(person.Birthday.Value) : person.Birthday.Value.ToString("yyyy/MM/dd");
            string[] titles = fa ? new[] { "نام:", "کد عضویت:", "گروه:", "کد ملی:", "تاریخ تولد:" }
                : new[] { "Name:", "Code:", "Group:", "National Code:", "Birth Date:" };
            string[] values = { person.Name, person.Code, person.GroupInfo.Name, person.NationalCode, birthday };
            using (var font = new Font("Tahoma", 9))
            using (var bold = new Font("Tahoma", 11, FontStyle.Bold))
            using (var center = new StringFormat { Alignment = StringAlignment.Center })
            using (var row = new StringFormat(fa ? StringFormatFlags.DirectionRightToLeft : 0))
            {
                e.Graphics.FillRectangle(Brushes.SteelBlue, card.X, card.Y, card.Width, 48);
                e.Graphics.DrawRectangle(Pens.Black, card);
                e.Graphics.DrawString(company, bold, Brushes.White, new RectangleF(card.X, card.Y + 5, card.Width, 20), center);
                e.Graphics.DrawString(fa ? "کارت عضویت" : "Membership Card", font, Brushes.White, new RectangleF(card.X, card.Y + 27, card.Width, 18), center);
                // Rows start 58 below the card top, under the 48-high header, and step by 30. The
                // fifth row spans 178 to 200, inside the 213 card height.
                for (int i = 0; i < titles.Length; i++)
                    e.Graphics.DrawString(titles[i] + " " + values[i], font, Brushes.Black, new RectangleF(card.X + 10, card.Y + 58 + i * 30, card.Width - 20, 22), row);
            }
        }

        private void InitComponent()
        {
            btnPrint = new ToolStripButton { Text = lang == Languages.Fa ? "چاپ" : "Print", Image = Properties.Resources.Print_16 };
            btnPrint.Click += btnPrint_Click;
            toolStrip1 = new ToolStrip();
            toolStrip1.Items.Add(btnPrint);
            // A gray background frames the white page, and RightToLeft.No keeps this panel's
            // layout left to right.
            preview = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray, RightToLeft = RightToLeft.No };
            Controls.Add(preview);
            Controls.Add(toolStrip1);
            ClientSize = new Size(680, 520);
            Icon = Properties.Resources.Person;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "PersonCardForm";
            Text = lang == Languages.Fa ? "چاپ کارت عضویت" : "Print Membership Card";
        }
    }
}
