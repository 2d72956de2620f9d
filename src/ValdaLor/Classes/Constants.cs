using System.Drawing;

namespace ValdaLor.Classes
{
    /// <summary>
    /// ثابت‌های مشترک نرم‌افزارها
    /// </summary>
    public static class Constants
    {
        public enum Softwares { Club, Academy, Fitness, GameClub, Queue, Charge, Building, Apartment, Shift, AS, Factor, Coin, Taxpayer, Inventory, Guard, AccountingPlus, Accounting, SnookerClub, SecGameClub, Password }

        public enum SoftwareGroups { Club, Charge, Salary, Exchange }

        /// <summary>
        /// نوع شخص (Person.Type به صورت عدد): مربی
        /// </summary>

        /// <summary>
        /// الگوی شماره‌گذاری: برابر شناسه الگو در جدول Patterns
        /// </summary>
        public enum FactorPatterns { Member = 12, Coach = 13 }

        public static class SoftwareColors
        {
            public static readonly Color Purple = Color.FromArgb(102, 45, 145);
        }

        public static class PersonType
        {
            public const string Staff = "Staff";
        }

        /// <summary>
        /// عنوان‌های آکادمی (AcademyTitles.resx)، از نمونه Default خوانده می‌شود
        /// </summary>
        public class AcademyTitles
        {
            private static readonly System.Resources.ResourceManager resources = new System.Resources.ResourceManager("ZalteZo.ValdaLor.Classes.AcademyTitles", typeof(AcademyTitles).Assembly);
            public static AcademyTitles Default { get; } = new AcademyTitles();
            public string DefaultTitle_All => resources.GetString("DefaultTitle_All");
        }

        public static class Lang
        {
            public static string Name = "نام";
            public static string View = "زمان ثبت";
            public static string Code = "کد";
            public static string OperationType = "نوع عملیات";
            public static string Date = "تاریخ";
            public static string Desc = "توضیحات";
            public static string Type = "نوع";
            public static string AccID = "شماره حساب";
            public static string Price = "مبلغ";
            public static string Amount = "مبلغ";
        }

        /// <summary>
        /// ترتیب نمایش نام: First-Name یا Last-Name
        /// </summary>
        public static string Language = "\"First\"";
        public static string SMSReceive = "%price%";
        // پرس‌وجوی پیامک دریافت (Receive.SendSMS): ستون‌ها به ترتیب کلیدواژه‌های بخش ۲ (عنوان، نام خانوادگی، نام، تاریخ، مبلغ)
        public static string SMSRECEIVE = "SELECT P.Mobile, {0} AS CenterName, P.LastName AS [%gender%], P.FirstName+' '+P.LastName AS [%price%], R.[Date] AS [%id%], R.Price AS [|] FROM Receive R INNER JOIN Person P ON R.PersonID=P.ID WHERE R.ID={1}";

        public const string PERSON_TYPE_BOTH = "Both";
        public const string PERSON_TYPE_MALE = "Male";
        public const string PERSON_TYPE_FEMALE = "Female";
        public const string PERSON_TYPE_ACADEMY = "Academy";
        public const string PERSON_TYPE_FITNESS = "Fitness";
        public const string PERSON_TYPE_TENANT = "Tenant";
    }
}
