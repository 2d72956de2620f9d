namespace ValdaLor.Easy.EasyFile
{
    /// <summary>
    /// نام‌های مشترک فایل‌های نرم‌افزارهای ایزی
    /// </summary>
    public static class EasyLinks
    {
        /// <summary>
        /// نام پشتیبانی که پیش از بازیابی بانک اطلاعاتی رستوران گرفته می‌شود
        /// </summary>
        public const string RestaurantDatabase = "Restaurant";
    }
}
