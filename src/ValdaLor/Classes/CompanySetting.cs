namespace ValdaLor.Classes
{
    /// <summary>
    /// تنظیمات مرکز
    /// </summary>
    public class CompanySetting
    {
        public static readonly CompanySetting Instance = new CompanySetting();

        /// <summary>
        /// زبان مرکز (1 انگلیسی، 2 فارسی): همان زبان نمایش اعداد
        /// </summary>
        public int Language { get { return ValdaLor.Code.Utils.DisplayData.NumberLanguage; } }
    }
}
