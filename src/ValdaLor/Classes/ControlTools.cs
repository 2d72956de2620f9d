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

        /// <summary>
        /// اندازه کوچک قلم نرم‌افزار (قلم‌ها دوتایی‌اند: کوچک، بزرگ)
        /// </summary>
        public static System.Drawing.Font GetSoftwareFontSmall()
        {
            return ValdaLor.Code.Utils.GetSoftwareFont(ValdaLor.Code.Utils.DisplayData.SoftwareFontIndex / 2 * 2);
        }
    }
}
