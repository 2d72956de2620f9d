/*
 * Fixed Persian interface strings used by the forms: a solar date pattern, payment method names,
 * and column captions for people, groups and messaging targets.
 */
namespace ZalteZo
{
    /// <summary>
    /// متن‌های ثابت رابط کاربری
    /// </summary>
    internal static class LanguageRecord
    {
        public const string SolarDateFormat = "yyyy/MM/dd";
        public const string InPersonPayment = "حضوری";
        public const string BankPayment = "بانکی";
        public const string PosPayment = "کارتخوان";
        public const string ChequePayment = "چک";
        public const string ID = "کد";
        public const string Student_Name = "نام هنرجو";
        public const string GroupName = "گروه";
        public const string ConsecutiveCode = "شماره عضویت";
        /// <summary>
        /// This has the same text as Mobile, so the two captions look alike on screen.
        /// </summary>
        public const string SMSDestinate_Mobile = "تلفن همراه";
        public const string Customer_Name = "نام مشتری";
        public const string CustomerGroup = "گروه مشتری";
        public const string Mobile = "تلفن همراه";
    }
}
