namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// قلم‌ها و اندازه آرم چاپ A5 (قلم‌های 5 تا 9)
    /// </summary>
    public class A5Settings : A4Settings
    {
        public A5Settings() : base(1)
        {
        }
    }
}
