/*
 * A checked list with a search box above it. Typing moves the selection to the first item whose
 * text contains the search, without filtering or reordering the list.
 */
using System;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// فهرست گزینه‌دار با جعبه جستجو (جستجو به نخستین مورد همانند می‌رود و ترتیب فهرست را نگه می‌دارد)
    /// </summary>
    public class EasyListCheckedBox : UserControl
    {
        public TextBox TxtSearch { get; } = new TextBox { Dock = DockStyle.Top };
        public CheckedListBox CheckedList { get; } = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };

        public EasyListCheckedBox()
        {
            // The Fill list is added before the Top box, so the box takes the top strip and the
            // list fills what remains; in the other order the list would be laid out over the box.
            Controls.Add(CheckedList);
            Controls.Add(TxtSearch);
            TxtSearch.TextChanged += TxtSearch_TextChanged;
        }

        /// <summary>
        /// Replaces all items, so earlier check marks are lost.
        /// </summary>
        public void SetData(object[] items)
        {
            CheckedList.Items.Clear();
            CheckedList.Items.AddRange(items);
        }

        /// <summary>
        /// The match is a case-sensitive Contains on each item's text. For items "Ali" and "Reza",
        /// typing "e" selects index 1. Empty or blank text leaves the selection unchanged.
        /// </summary>
        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            string text = TxtSearch.Text.Trim();
            for (int i = 0; text != "" && i < CheckedList.Items.Count; i++)
                if (CheckedList.Items[i].ToString().Contains(text))
                {
                    CheckedList.SelectedIndex = i;
                    break;
                }
        }
    }
}
