using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// پایه فرم‌های برنامه: راست به چپ
    /// </summary>
    public class LocalForm : Form
    {
        public LocalForm()
        {
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
        }
    }
}
