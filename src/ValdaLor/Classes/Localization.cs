using System.Collections.Generic;

namespace ValdaLor.Classes
{
    /// <summary>
    /// متن های دو زبانه (فارسی و انگلیسی) با کلید؛ کلید ناشناخته خودش برگردانده می شود
    /// </summary>
    public static class Localization
    {
        private static readonly Dictionary<string, string[]> texts = new Dictionary<string, string[]>
        {
            { Loc.GetMessageLocalKey, new[] { "ابتدا اشخاص را تعریف کنید", "Please define persons first." } },
            { Loc.ErrorLocalKey, new[] { "خطا", "Error" } },
            { Loc.ChooseLocalKey, new[] { "لطفا انتخاب کنید", "Please choose." } },
            { Loc.EnterLocalKey, new[] { "لطفا وارد کنید", "Please enter." } },
            { Loc.NegativeLocalKey, new[] { "مبلغ نمی تواند منفی باشد", "The price cannot be negative." } },
            { Loc.ServiceLocalKey, new[] { "تمدید خدمت", "Renew service" } },
            { Loc.AddLocalKey, new[] { "برای", "for" } },
            { Loc.RegularServiceMessage, new[] { "تمدید ثبت نام برای", "Renew registration for" } },
            { Loc.ClubServiceMessage, new[] { "تمدید شهریه برای", "Renew tuition for" } },
            { Loc.RegularMessageLocalKey, new[] { "پایان اعتبار ثبت نام", "Registration expiry" } },
            { Loc.ClubMessageLocalKey, new[] { "پایان اعتبار شهریه", "Tuition expiry" } },
            { Loc.ExperienceMessageLocalKey, new[] { "پایان اعتبار خدمت", "Service expiry" } },
            { Loc.SellerLocalKey, new[] { "فروشنده", "Seller" } },
            { "Please enter your Credit Card in POS.", new[] { "لطفا کارت را در کارتخوان بکشید", "Please enter your Credit Card in POS." } },
        };

        /// <summary>
        /// متن کلید به زبان داده شده ("fa" یا "en")
        /// </summary>
        public static string Get(string key, string language)
        {
            string[] text;
            if (!texts.TryGetValue(key, out text))
                return key;
            return language == "en" ? text[1] : text[0];
        }

        /// <summary>
        /// نام زبان از شماره آن در تنظیمات (1 انگلیسی، دیگر فارسی)
        /// </summary>
        public static string GetLanguageName(int language)
        {
            return language == 1 ? "en" : "fa";
        }
    }
}
