/*
 * Sorts ListView rows by the text of one subitem column. Cells compare as numbers when both parse
 * as doubles and as strings otherwise. A direction flag is flipped by UpdateComparer when the same
 * column is chosen again.
 */
using System.Collections.Generic;
using ValdaLor.Classes;
using System.Windows.Forms;

namespace ValdaLor.Code
{
    public class ListViewItemComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Index into SubItems for both rows; it must be valid for every item compared, or the
        /// indexer throws.
        /// </summary>
        private int col;
        private bool order = true;
        public ListViewItemComparer()
        {
            col = 0;
        }
        public ListViewItemComparer(int column)
        {
            this.order = true;
            col = column;
        }
        public void UpdateComparer(int column)
        {
            // Choosing the current column again reverses the order; a new column always starts
            // ascending.
            if (col == column)
                this.order = !this.order;
            else
                this.order = true;
            col = column;
        }
        public int Compare(object x, object y)
        {
            if (x == null && y == null)
                return 0;
            if (x == null)

                return (this.order) ? -1 : 1;
            if (y == null)
                return (this.order) ? 1 : -1;
            string str1 = ((ListViewItem)x).SubItems[col].Text;
            string str2 = ((ListViewItem)y).SubItems[col].Text;
            // A trailing minus is dropped and a zero prefixed, so "12-" becomes "012" and parses
            // as 12.
            if (str1.Length > 0)
                if (str1[str1.Length - 1] == '-')
                    str1 = "0" + str1.Remove(str1.Length - 1);
            if (str2.Length > 0)
                if (str2[str2.Length - 1] == '-')
                    str2 = "0" + str2.Remove(str2.Length - 1);


            double val1, val2;
            int cmpResult;
            if (double.TryParse(str1, out val1) && double.TryParse(str2, out val2))
            {
                cmpResult = -1;
                if (val1 == val2)
                    cmpResult = 0;
                else if (val1 > val2)
                    cmpResult = 1;
                return (this.order) ? cmpResult : cmpResult * -1;
            }
            // The fallback compares the unadjusted cell texts and is reached when either cell
            // fails to parse as a double.
            cmpResult = string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            return (this.order) ? cmpResult : cmpResult * -1;
        }
    }
}
