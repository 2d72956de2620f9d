using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// کامبوی چند ستونی: ستون نخست مقدار و ستون دوم متن نمایشی است
    /// </summary>
    public class EasyMultiColumnComboBox : ComboBox
    {
        public class Row
        {
            public string[] Cells;
            public string Value { get { return Cells[0]; } }
            public override string ToString() { return Cells.Length > 1 ? Cells[1] : Cells[0]; }
        }

        private int[] columnWidths = new int[0];

        public EasyMultiColumnComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        public new Row SelectedItem
        {
            get { return (Row)base.SelectedItem; }
        }

        public void SetData(string[] headers, string[] widths, string[,] data)
        {
            columnWidths = Array.ConvertAll(widths, w => int.Parse(w.Replace("px", "")));
            Items.Clear();
            for (int i = 0; i < data.GetLength(0); i++)
            {
                Row row = new Row { Cells = new string[data.GetLength(1)] };
                for (int j = 0; j < row.Cells.Length; j++)
                    row.Cells[j] = data[i, j];
                Items.Add(row);
            }
            DropDownWidth = Math.Max(Width, Sum(columnWidths));
        }

        private static int Sum(int[] values)
        {
            int sum = 0;
            foreach (int v in values)
                sum += v;
            return sum;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Row row = (Row)Items[e.Index];
                int right = e.Bounds.Right;
                for (int j = 0; j < row.Cells.Length && j < columnWidths.Length; j++)
                {
                    Rectangle cell = new Rectangle(right - columnWidths[j], e.Bounds.Top, columnWidths[j], e.Bounds.Height);
                    TextRenderer.DrawText(e.Graphics, row.Cells[j], e.Font, cell, e.ForeColor, TextFormatFlags.Right | TextFormatFlags.RightToLeft | TextFormatFlags.EndEllipsis);
                    right -= columnWidths[j];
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
        }

        public EasyMultiColumnComboBox ComboBox
        {
            get { return (EasyMultiColumnComboBox)Control; }
        }

        public int SelectedIndex
        {
            get { return ComboBox.SelectedIndex; }
            set { ComboBox.SelectedIndex = value; }
        }
    }
}
