namespace ValdaLor.Code
{
    /// <summary>
    /// اندازه کاغذ چاپ در تنظیمات نمایش (DisplayInfo.PaperSize)
    /// </summary>
    public static class PaperSizes
    {
        public const int Large = 2;
    }
}
