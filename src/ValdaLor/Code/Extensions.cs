using ValdaLor.Classes;

namespace ValdaLor.Code
{
    /// <summary>
    /// متدهای الحاقی
    /// </summary>
    public static class Extensions
    {
        public static string GetExcellNumber(this string str)
        {
            return StringTools.GetExcellNumber(str);
        }
    }
}
