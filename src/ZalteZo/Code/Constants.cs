namespace ZalteZo.Code
{
    /// <summary>
    /// وضعیت مانده حساب
    /// </summary>
    public static class Constants
    {
        public const string barkar = "بدهکار";
        public const string Bestankar = "بستانکار";
    }
}
