/*
 * A multi-column combo box. SetData copies each row of a 2D string array into a Row item that
 * knows its owner; the owner's column numbers decide which cell is the value and which is the
 * shown text. OnDrawItem paints the cells right to left in the given pixel widths, and the toolbar
 * host wraps the combo and forwards its index and events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public enum GridLines { None, Horizontal, Vertical, Both }

    /// <summary>
    /// کامبوی چند ستونی: ستون ValueColumnNo مقدار و ستون DisplayColumnNo متن نمایشی است
    /// </summary>
    public class EasyMultiColumnComboBox : ComboBox
    {
        /// <summary>
        /// A Row reads the column numbers through Owner at call time, so changing DisplayColumnNo
        /// or ValueColumnNo later changes what existing rows show and return.
        /// </summary>
        public class Row
        {
            public string[] Cells;
            internal EasyMultiColumnComboBox Owner;
            public string Value { get { return Cells[Owner.ValueColumnNo]; } }
            /// <summary>
            /// Completion and the edit box use ToString, so both work on the display column, which
            /// defaults to column 1, while Value defaults to column 0.
            /// </summary>
            public override string ToString() { return Cells[Owner.DisplayColumnNo]; }
        }

        public string[] ColumnWidth { get; set; }
        public string[] SourceDataHeader { get; set; }
        public string[,] SourceDataString { get; set; }
        public int DisplayColumnNo { get; set; } = 1;
        public int ValueColumnNo { get; set; }
        public GridLines GridLine { get; set; }
        public bool HighlightMatches { get; set; }
        public bool ShowHeader { get; set; }

        public EasyMultiColumnComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        public int MaxDropDownHeight
        {
            get { return DropDownHeight; }
            set { DropDownHeight = value; }
        }

        /// <summary>
        /// This hides the base property so callers get a Row. Every item added by SetData is a Row,
        /// and a null selection casts to null.
        /// </summary>
        public new Row SelectedItem
        {
            get { return (Row)base.SelectedItem; }
            set { base.SelectedItem = value; }
        }

        /// <summary>
        /// Widths are strings such as "80px"; the "px" is removed and the rest parsed as an int.
        /// For widths "50px" and "120px" the sum is 170, and with a Width of 150 the drop-down
        /// becomes 170 wide, never narrower than the box.
        /// </summary>
        public void SetData(string[] headers, string[] widths, string[,] data)
        {
            SourceDataHeader = headers;
            ColumnWidth = widths;
            SourceDataString = data;
            Items.Clear();
            int width = 0;
            foreach (string w in widths)
                width += int.Parse(w.Replace("px", ""));
            DropDownWidth = Math.Max(Width, width);
            for (int i = 0; i < data.GetLength(0); i++)
            {
                Row row = new Row { Cells = new string[data.GetLength(1)], Owner = this };
                for (int j = 0; j < row.Cells.Length; j++)
                    row.Cells[j] = data[i, j];
                Items.Add(row);
            }
        }

        /// <summary>
        /// Cells are laid out from the item's right edge leftward. With a right edge at 200 and
        /// widths 50 and 120, column 0 takes x 150–200 and column 1 takes x 30–150. Cells with no
        /// width entry are not drawn, and index -1 gets only its background and focus.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && ColumnWidth != null)
            {
                Row row = (Row)Items[e.Index];
                int right = e.Bounds.Right;
                for (int j = 0; j < row.Cells.Length && j < ColumnWidth.Length; j++)
                {
                    int w = int.Parse(ColumnWidth[j].Replace("px", ""));
                    Rectangle cell = new Rectangle(right - w, e.Bounds.Top, w, e.Bounds.Height);
                    TextRenderer.DrawText(e.Graphics, row.Cells[j], e.Font, cell, e.ForeColor, TextFormatFlags.Right | TextFormatFlags.RightToLeft | TextFormatFlags.EndEllipsis);
                    // For each cell, the vertical line is drawn at its left edge, which separates
                    // it from the next column.
                    if (GridLine == GridLines.Both || GridLine == GridLines.Vertical)
                        e.Graphics.DrawLine(SystemPens.ControlLight, cell.Left, cell.Top, cell.Left, cell.Bottom);
                    right -= w;
                }
            }
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// کامبوی چند ستونی در نوار ابزار
    /// </summary>
    public class EasyMultiColumnToolStripComboBox : ToolStripControlHost
    {
        public EasyMultiColumnToolStripComboBox() : base(new EasyMultiColumnComboBox())
        {
            // ToolStripControlHost در Mono رویداد TextChanged کنترل را به میزبان نمی‌رساند
            Control.TextChanged += (s, e) => OnTextChanged(e);
        }

        /// <summary>
        /// Control is always the EasyMultiColumnComboBox created in the constructor, so this cast
        /// matches that object.
        /// </summary>
        public EasyMultiColumnComboBox ComboBox
        {
            get { return (EasyMultiColumnComboBox)Control; }
        }

        public int SelectedIndex
        {
            get { return ComboBox.SelectedIndex; }
            set { ComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// Handlers are attached straight to the inner combo, so they receive the combo, not this
        /// host, as sender.
        /// </summary>
        public event EventHandler SelectedIndexChanged
        {
            add { ComboBox.SelectedIndexChanged += value; }
            remove { ComboBox.SelectedIndexChanged -= value; }
        }
    }
}
