using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// کامبو با تکمیل خودکار از میان گزینه‌ها
    /// </summary>
    public class EasyCompletionComboBox : ComboBox
    {
        public EasyCompletionComboBox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }
    }

    /// <summary>
    /// کامبوی نوار ابزار با تکمیل خودکار
    /// </summary>
    public class EasyCompletionToolStripComboBox : ToolStripComboBox
    {
        public EasyCompletionToolStripComboBox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }
    }
}
