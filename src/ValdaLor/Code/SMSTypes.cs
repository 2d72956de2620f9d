using System;

namespace ValdaLor.Code
{
    public enum SMSDataType { String, Number, Money, Date, Time }

    /// <summary>
    /// سامانه پیامک: نشانی ارسال و تابع خواندن پاسخ
    /// </summary>
    public class SMSPanel
    {
        public int ID { get; set; }
        public string Provider { get; set; }
        public string RegisterLink { get; set; }
        public string LogoLink { get; set; }
        public string Separator { get; set; }
        public int Type { get; set; }
        public string SendPattern { get; set; }
        public string ResultFunction { get; set; }
    }

    /// <summary>
    /// بخش پیامک: متن الگو و ارسال خودکار
    /// </summary>
    public class SMSSection
    {
        /// <summary>
        /// بخش ثبت نام در کلاس
        /// </summary>
        public const int Register = 9;

        public int ID { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public bool AutoSend { get; set; }
        public int[] Keywords { get; set; }

        /// <param name="keywords">شماره‌های کلیدواژه‌ها در SMS.SMSKeywords، جدا شده با ویرگول</param>
        public SMSSection(int id, string title, string keywords)
        {
            ID = id;
            Title = title;
            Text = "";
            Keywords = Array.ConvertAll(keywords.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
        }
    }

    /// <summary>
    /// یک پیامک برای ارسال
    /// </summary>
    public class SMSMessage
    {
        public string Name { get; set; }
        public string Mobile { get; set; }
        public string Text { get; set; }

        public SMSMessage(string name, string mobile, string text)
        {
            Name = name;
            Mobile = mobile;
            Text = text;
        }
    }
}
