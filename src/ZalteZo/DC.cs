namespace ZalteZo
{
    /// <summary>
    /// وضعیت مانده شخص در دفتر معین
    /// </summary>
    public static class DC
    {
        public const string Debt = "بدهکار";
        public const string Credit = "بستانکار";
    }

    /// <summary>
    /// شرط اشخاص (گروه و شخص) و بازه تاریخ اسناد دفتر معین: Open و Close دو سر شرط اشخاص‌اند
    /// </summary>
    public static class DS
    {
        public const string Open = " AND d.idMoeen IN (SELECT s.id FROM briv s WHERE 1=1";
        public const string Close = ") AND d.[InsertDate] IN (SELECT briv.[InsertDate] FROM DocumentsWithChargesView briv WHERE_AND_DATE) ORDER BY d.[InsertDate], d.id";
    }
}
