/*
 * SQL fragments plus report column names and headings for the account ledger report.
 */
namespace ZalteZo
{
    /// <summary>
    /// تکه‌های SQL و عنوان ستون‌های گزارش دفتر معین حساب‌ها (MoeenHesab): حساب‌ها بانک‌ها و صندوق‌اند
    /// </summary>
    public static class Others
    {
        // SQL
        public const string SortMoein = "{0} FROM MoeenHesab AS MH INNER JOIN (SELECT * FROM [Transaction] WHERE_AND_DATE) AS T ON MH.ID_MoeenHesab = T.ID_MoeenHesab";
        public const string SortNoeMoein = "{0}SELECT CDbl(Nz(Sum(T.Balance_KBF),0)) FROM [Transaction] AS T WHERE T.Transaction_Date < @date ";
        /// <summary>
        /// The 1=1 condition lets later " AND ..." fragments such as whereMoeiniVorod be appended.
        /// </summary>
        public const string GroupBy_Date_MoeinHesabGhayreHalat = " WHERE 1=1";
        /// <summary>
        /// {0} takes the account id.
        /// </summary>
        public const string whereMoeiniVorod = " AND T.ID_MoeenHesab={0}";

        // ستون‌ها
        public const string field_Bes = "BesKasr";
        public const string field_Bed = "BedKasr";
        public const string ID_DocNo = "State";
        public const string ID_Name = "Remain";
        public const string infraMoeen = "حساب";
        public const string infraSandogh = "تاریخ";
        public const string infraTafzili = "شماره سند";
        public const string infraTaraz = "شرح";
        public const string infraBestankar = "بستانکار";
        public const string infraBarkar = "بدهکار";
        public const string infraCode = "وضعیت";
        public const string infraGhorz = "مانده";
    }
}
