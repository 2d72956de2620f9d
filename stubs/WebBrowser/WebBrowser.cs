// Stands in for System.Windows.Forms.WebBrowser: Mono's has no engine here (DocumentText reads back ""), and the
// program's reports and print previews write HTML into one. This one keeps DocumentText, shows the page's text
// read-only (table cells in columns, one row a line) and prints or previews that text through a PrintDocument.
// Only the members the program calls.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Windows.Forms
{
    public class WebBrowser : ScrollableControl
    {
        private static readonly Regex Token = new Regex(@"<!--.*?-->|<(/?)([A-Za-z][\w:]*)[^>]*>|[^<]+|<", RegexOptions.Singleline);
        private static readonly string[] Inline = { "span", "b", "i", "u", "font", "a", "strong", "em", "small", "big", "sub", "sup", "img", "meta", "html", "body", "thead", "tbody", "tfoot" };
        private static readonly string[] Breaks = { "br", "tr", "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "hr", "table", "caption" };
        /// <summary>
        /// Every string is drawn right to left and DrawRow puts the first cell at the right edge,
        /// whatever the page's dir attribute or CSS says; the real control lays the page out as its
        /// HTML and styles direct.
        /// </summary>
        private readonly StringFormat format = new StringFormat(StringFormatFlags.DirectionRightToLeft);
        private readonly PrintDocument document = new PrintDocument();
        private readonly List<string[]> rows = new List<string[]>();
        private readonly List<int> tables = new List<int>();
        private string documentText = "";
        private int printed;
        private float[][] screenWidths, printWidths;
        private float[] screenHeights, printHeights;

        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        public WebBrowser()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.White;
            AutoScroll = true;
            document.BeginPrint += (s, e) => printed = 0;
            document.PrintPage += PrintPage;
        }

        /// <summary>The HTML of the page; setting it shows the page's text.</summary>
        public string DocumentText
        {
            get { return documentText; }
            set
            {
                documentText = value ?? "";
                Parse();
                Relayout();
                // Raised at once, before the setter returns, and always with about:blank; the real
                // control loads the page asynchronously and raises DocumentCompleted later, once
                // the document has loaded.
                DocumentCompleted?.Invoke(this, new WebBrowserDocumentCompletedEventArgs(new Uri("about:blank")));
            }
        }

        /// <summary>The page's text as shown: one row a line, cells parted by tabs.</summary>
        public override string Text
        {
            get { return string.Join("\n", rows.ConvertAll(r => string.Join("\t", Array.FindAll(r, c => c != null)))); }
            set { }
        }

        public void Print()
        {
            try { document.Print(); }
            catch (InvalidPrinterException e) { MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        public void ShowPrintDialog()
        {
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
                if (dialog.ShowDialog(this) == DialogResult.OK) Print();
        }

        // The pages as the PrintDocument's page handler draws them, on the printer's paper (A4 when there is no printer:
        // Mono's own preview needs one).
        public void ShowPrintPreviewDialog()
        {
            PageSettings paper = document.PrinterSettings.IsValid ? document.DefaultPageSettings : null;
            Rectangle page = paper != null ? paper.Bounds : new Rectangle(0, 0, 827, 1169);
            Rectangle margins = paper != null ? Rectangle.FromLTRB(paper.Margins.Left, paper.Margins.Top, page.Right - paper.Margins.Right, page.Bottom - paper.Margins.Bottom) : Rectangle.Inflate(page, -100, -100);
            using (Form form = new Form { Text = "پیش نمایش چاپ", Size = new Size(700, 620), StartPosition = FormStartPosition.CenterScreen, RightToLeft = RightToLeft.Yes })
            {
                FlowLayoutPanel pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray, FlowDirection = FlowDirection.TopDown, WrapContents = false };
                PrintPageEventArgs e = null;
                for (printed = 0; e == null || e.HasMorePages; )
                {
                    Bitmap image = new Bitmap(page.Width, page.Height);
                    image.SetResolution(100, 100);
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.Clear(Color.White);
                        PrintPage(document, e = new PrintPageEventArgs(g, margins, page, new PageSettings()));
                    }
                    pages.Controls.Add(new PictureBox { Image = image, Size = new Size(page.Width * 3 / 4, page.Height * 3 / 4), SizeMode = PictureBoxSizeMode.Zoom, Margin = new Padding(12), BorderStyle = BorderStyle.FixedSingle });
                }
                ToolStrip bar = new ToolStrip();
                bar.Items.Add("چاپ", null, (s, a) => ShowPrintDialog());
                form.Controls.Add(pages);
                form.Controls.Add(bar);
                form.ShowDialog(this);
                foreach (PictureBox box in pages.Controls) box.Image.Dispose();
            }
        }

        public void ShowPageSetupDialog()
        {
            using (PageSetupDialog dialog = new PageSetupDialog { Document = document })
                dialog.ShowDialog(this);
        }

        // <tr>, <br>, <p>... start a line, <td>/<th> a cell; <head>, <style>, <script> are skipped; entities decoded.
        private void Parse()
        {
            rows.Clear();
            tables.Clear();
            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool inCell = false;
            int table = 0, span = 1;
            string skip = null;
            // a cell with colspan='n' takes n columns: n - 1 fillers (null: drawn empty, not in Text) follow it
            Action endCell = () => { cells.Add(Clean(cell.ToString())); cell.Clear(); for (; span > 1; span--) cells.Add(null); };
            Action endLine = () =>
            {
                if (inCell || cell.ToString().Trim() != "") endCell();
                if (cells.Exists(c => !string.IsNullOrEmpty(c))) { rows.Add(cells.ToArray()); tables.Add(table); }
                cells.Clear();
                span = 1;
                inCell = false;
            };
            foreach (Match m in Token.Matches(documentText))
            {
                string name = m.Groups[2].Value.ToLowerInvariant();
                bool close = m.Groups[1].Value == "/";
                if (skip != null) { if (close && name == skip) skip = null; continue; }
                if (!m.Groups[2].Success) { if (!m.Value.StartsWith("<!--")) cell.Append(Regex.Replace(m.Value, @"\s+", " ")); continue; }
                // CSS and scripts have no effect here, unlike the real control, which applies
                // styles and runs script; any tag listed in neither Inline nor Breaks only adds a
                // space to the current cell.
                if (!close && (name == "head" || name == "style" || name == "script" || name == "title")) skip = name;
                else if (name == "td" || name == "th")
                {
                    if (close) continue;
                    if (inCell || cell.ToString().Trim() != "") endCell();
                    Match colspan = Regex.Match(m.Value, @"colspan\s*=\s*['""]?(\d+)", RegexOptions.IgnoreCase);
                    span = colspan.Success ? int.Parse(colspan.Groups[1].Value) : 1;
                    inCell = true;
                }
                else if (name == "br" && inCell) cell.Append('\n');
                else if (Array.IndexOf(Breaks, name) >= 0) { endLine(); if (name == "table") table++; }
                else if (Array.IndexOf(Inline, name) < 0) cell.Append(' ');
            }
            endLine();
        }

        private static string Clean(string html)
        {
            string[] lines = WebUtility.HtmlDecode(html).Replace('\u00A0', ' ').Split('\n');
            return string.Join("\n", Array.FindAll(Array.ConvertAll(lines, l => l.Trim()), l => l != ""));
        }

        // Column widths and heights of the rows for a width: one cell takes the whole width; in a table, each column is
        // as wide as its widest cell (narrowed to fit), and a row with fewer cells than its table gives the last the rest.
        private void Measure(Graphics g, float width, out float[][] widths, out float[] heights)
        {
            Dictionary<int, float[]> columns = new Dictionary<int, float[]>();
            for (int r = 0; r < rows.Count; r++)
            {
                float[] w;
                if (!columns.TryGetValue(tables[r], out w) || w.Length < rows[r].Length)
                {
                    float[] wider = new float[rows[r].Length];
                    if (w != null) w.CopyTo(wider, 0);
                    columns[tables[r]] = w = wider;
                }
                for (int c = 0; rows[r].Length > 1 && c < rows[r].Length; c++)
                    w[c] = Math.Max(w[c], g.MeasureString(rows[r][c] ?? "", Font).Width + 12);
            }
            widths = new float[rows.Count][];
            heights = new float[rows.Count];
            for (int r = 0; r < rows.Count; r++)
            {
                float[] all = columns[tables[r]], w = new float[rows[r].Length];
                float sum = 0, used = 0;
                foreach (float x in all) sum += x;
                for (int c = 0; c < w.Length; c++) used += w[c] = w.Length == 1 ? width : sum > width ? all[c] * width / sum : all[c];
                if (w.Length > 1 && w.Length < all.Length) w[w.Length - 1] += Math.Min(sum, width) - used;
                widths[r] = w;
                for (int c = 0; c < w.Length; c++) heights[r] = Math.Max(heights[r], g.MeasureString(rows[r][c] ?? "", Font, (int)w[c], format).Height + 4);
            }
        }

        private void DrawRow(Graphics g, int r, float right, float y, float[] widths, float height)
        {
            using (Brush brush = new SolidBrush(ForeColor))
                for (int c = 0; c < widths.Length; c++)
                {
                    right -= widths[c];
                    g.DrawString(rows[r][c] ?? "", Font, brush, new RectangleF(right, y, widths[c], height), format);
                }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            if (printed == 0) Measure(e.Graphics, e.MarginBounds.Width, out printWidths, out printHeights);
            float y = e.MarginBounds.Top;
            for (; printed < rows.Count && (y + printHeights[printed] <= e.MarginBounds.Bottom || y == e.MarginBounds.Top); y += printHeights[printed++])
                DrawRow(e.Graphics, printed, e.MarginBounds.Right, y, printWidths[printed], printHeights[printed]);
            e.HasMorePages = printed < rows.Count;
        }

        private void Relayout()
        {
            if (!IsHandleCreated) return;
            float height = 16;
            using (Graphics g = CreateGraphics()) Measure(g, Math.Max(ClientSize.Width - 16 - SystemInformation.VerticalScrollBarWidth, 50), out screenWidths, out screenHeights);
            foreach (float h in screenHeights) height += h;
            AutoScrollMinSize = new Size(0, (int)height);
            Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Relayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Relayout();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Relayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (screenHeights == null || screenHeights.Length != rows.Count) return;
            float y = 8 + AutoScrollPosition.Y, right = ClientSize.Width - 8 - SystemInformation.VerticalScrollBarWidth;
            for (int r = 0; r < rows.Count; y += screenHeights[r++])
                if (y + screenHeights[r] >= e.ClipRectangle.Top && y <= e.ClipRectangle.Bottom)
                    DrawRow(e.Graphics, r, right, y, screenWidths[r], screenHeights[r]);
        }
    }
}
