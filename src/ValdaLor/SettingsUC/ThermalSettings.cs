namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// قلم‌ها، اندازه آرم و پهنای کاغذ چاپ فیش (قلم‌های 10 تا 14)
    /// </summary>
    public class ThermalSettings : A4Settings
    {
        public ThermalSettings() : base(2)
        {
        }
    }
}
