namespace ZalteZo
{
    /// <summary>
    /// نام جدول‌هایی که اشخاص می‌خوانند
    /// </summary>
    public static class Tables
    {
        public const string Persons = "Person";
    }

    /// <summary>
    /// تکه‌های پرس و جوی اشخاص: گروه شخص (P نام مستعار جدول اشخاص)
    /// </summary>
    public static class Query
    {
        public const string PersonGroupJoin = " PG.name AS GroupName";
        public const string PersonGroupInnerJoin = " INNER JOIN personsgroup PG ON P.GroupID = PG.id";
    }

    /// <summary>
    /// تکه‌های مشترک SQL
    /// </summary>
    public static partial class Strings
    {
        public const string WHERE = " WHERE ";
        public const string AND = " AND ";
        public const string MALE = "'M'";
        public const string FEMALE = "'F'";
        /// <summary>
        /// نشانه رشته در SQL
        /// </summary>
        public const char WDQ = '\'';
    }
}
