/*
 * Extension methods that let strings and numbers be formatted with method syntax. Each one only
 * forwards to StringTools or Utils with the same arguments.
 */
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

        /// <summary>
        /// The money flag is passed unchanged to Utils.ToNumberString, so both overloads share one
        /// formatting path.
        /// </summary>
        public static string ToNumberString(this double value, bool money = false)
        {
            return Utils.ToNumberString(value, money);
        }

        public static string ToNumberString(this int value, bool money = false)
        {
            return Utils.ToNumberString(value, money);
        }

        public static string ToNumberStringList(this double value, bool money = false)
        {
            return Utils.ToNumberStringList(value, money);
        }
    }
}
