namespace StringResolver
{
    /// <summary>
    /// نام دیگر جدول رشته‌ها (StringTable.StringLookup)
    /// </summary>
    internal static class StringLookup
    {
        public static string WLwPSz9dCRr(int key)
        {
            return StringTable.StringLookup.GetString(key);
        }
    }
}
