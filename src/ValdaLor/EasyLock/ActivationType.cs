namespace ValdaLor.EasyLock
{
    /// <summary>
    /// فعال‌سازی نخست یا تمدید
    /// </summary>
    public enum ActivationType { Activation, Extension }
}
