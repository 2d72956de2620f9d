namespace ValdaLor.EasyLock
{
    /// <summary>
    /// LicenseStatus is nested, so callers write LicenseTypes.LicenseStatus. Valid is its default
    /// value.
    /// </summary>
    public static class LicenseTypes
    {
        /// <summary>
        /// نتیجه بررسی کد فعال‌سازی
        /// </summary>
        public enum LicenseStatus { Valid, Invalid, WrongMachine, WrongCustomer, ClockTampered, Expired, InvalidCode, InvalidFormat, CodeMismatch, ServerUnreachable, LockFailure }
    }
}
