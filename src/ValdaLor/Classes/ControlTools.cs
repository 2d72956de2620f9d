using System.Windows.Forms;

namespace ValdaLor.Classes
{
    /// <summary>
    /// ابزارهای کنترل‌ها
    /// </summary>
    public static class ControlTools
    {
        /// <summary>
        /// قلم نرم‌افزار (از تنظیمات نمایش) برای فرم
        /// </summary>
        public static void SetFormFont(Form form)
        {
            form.Font = ValdaLor.Code.Utils.DisplayData.SoftwareFont;
        }
    }
}
