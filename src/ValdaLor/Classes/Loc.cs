namespace ValdaLor.Classes
{
    /// <summary>
    /// کلیدهای متن های Localization
    /// </summary>
    public static class Loc
    {
        /// <summary>
        /// Each value is a lookup key for localized text, not the text itself. Changing a string
        /// here breaks every entry stored under the old key, even if the constant name stays.
        /// </summary>
        public const string GetMessageLocalKey = "GetMessage";
        public const string ErrorLocalKey = "Error";
        public const string ChooseLocalKey = "Choose";
        public const string EnterLocalKey = "Enter";
        public const string NegativeLocalKey = "Negative";
        public const string ServiceLocalKey = "Service";
        public const string AddLocalKey = "Add";
        public const string RegularServiceMessage = "RegularService";
        public const string ClubServiceMessage = "ClubService";
        public const string RegularMessageLocalKey = "RegularMessage";
        public const string ClubMessageLocalKey = "ClubMessage";
        public const string ExperienceMessageLocalKey = "ExperienceMessage";
        public const string SellerLocalKey = "Seller";
    }
}
