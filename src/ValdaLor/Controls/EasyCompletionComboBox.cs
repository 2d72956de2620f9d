/*
 * Two combo boxes, a plain one and a toolbar one, that both turn on suggest-and-append completion
 * drawn from their own list items as soon as they are built.
 */
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public enum StringMatchingMethod { NoWildcards, UseWildcards, UseRegexs }

    /// <summary>
    /// کامبو با تکمیل خودکار از میان گزینه‌ها
    /// </summary>
    public class EasyCompletionComboBox : ComboBox
    {
        public bool HighlightMatches { get; set; }
        public StringMatchingMethod MatchingMethod { get; set; }

        public EasyCompletionComboBox()
        {
            // Suggestions come only from items already in the list, so items must be added before
            // typing gives any completion.
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }
    }

    /// <summary>
    /// کامبوی نوار ابزار با تکمیل خودکار
    /// </summary>
    public class EasyCompletionToolStripComboBox : ToolStripComboBox
    {
        public bool HighlightMatches { get; set; }
        public StringMatchingMethod MatchingMethod { get; set; }

        public EasyCompletionToolStripComboBox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        /// <summary>
        /// Forwards to the hosted ComboBox, because the toolbar host does not expose this property
        /// itself.
        /// </summary>
        public bool IntegralHeight
        {
            get { return ComboBox.IntegralHeight; }
            set { ComboBox.IntegralHeight = value; }
        }
    }
}
