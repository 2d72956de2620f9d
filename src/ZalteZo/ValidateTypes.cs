namespace ZalteZo
{
    /// <summary>
    /// نوع اعتبار ثبت نام: 1 تا 6 به همین ترتیب
    /// </summary>
    public enum ValidateTypes { PermanentCount = 1, PrivateCount, PermanentTime, PrivateTime, LimitedTime, LimitedCount }
}
