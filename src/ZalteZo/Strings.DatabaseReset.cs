/*
 * Holds the captions, confirmation and result messages, default row names and fixed SQL statements
 * for the database reset screen, as constants of the shared partial Strings class. The SQL falls
 * into three groups matching the three reset actions: classes and enrolments, financial documents
 * and banks, and the remaining application data. Each statement is complete text with no
 * placeholders, so it can be executed as it stands.
 */
namespace ZalteZo
{
    /// <summary>
    /// متن‌ها و دستورهای SQL فرم بازنشانی بانک اطلاعاتی (DatabaseResetForm)
    /// </summary>
    public static partial class Strings
    {
        // متن‌های فرم؛ هر دکمه کنار توضیح کار خودش است
        public const string DatabaseResetTitle = "بازنشانی بانک اطلاعاتی";
        public const string DatabaseResetGroup = "پاک کردن اطلاعات";
        public const string DatabaseResetFont = "Tahoma";
        public const string DatabaseResetClose = "بستن";
        public const string DatabaseResetWarning = "پیش از پاک کردن، از بانک اطلاعاتی نسخه پشتیبان تهیه می‌شود. این کار بازگشت ندارد.";
        public const string DatabaseResetCostParentButton = "پاک کردن رشته‌ها و کلاس‌ها";
        public const string DatabaseResetReceipts = "رشته‌ها، کلاس‌ها، ثبت‌نام‌ها و جلسات حضور و غیاب پاک می‌شوند.";
        public const string DatabaseResetCostParentNote = "اشخاص، اسناد مالی و بانک‌ها باقی می‌مانند.";
        public const string DatabaseResetReceiptsButton = "پاک کردن اسناد مالی";
        public const string DatabaseResetApp = "دریافت‌ها، پرداخت‌ها، هزینه‌ها، درآمدها، بدهکاران، بستانکاران، انتقال‌ها و بانک‌ها (جز صندوق) پاک می‌شوند؛ اشخاص و کلاس‌ها باقی می‌مانند.";
        public const string DatabaseResetAppButton = "بازگرداندن برنامه به حالت اولیه";
        public const string DatabaseResetAppDescription = "همه اطلاعات پاک می‌شود: اشخاص، گروه‌ها، کلاس‌ها، اسناد مالی، خدمات، انواع هزینه و درآمد و خدمت، یادآورها، دفتر تلفن و یادداشت‌ها. کاربران و تنظیمات باقی می‌مانند.";
        // نسخه‌های ساختمان و آپارتمان همین نرم‌افزار؛ در این برنامه همان متن‌ها
        public const string ResetReceiptsAP = DatabaseResetReceipts;
        public const string ResetAppAP = DatabaseResetApp;
        public const string ResetReceiptsBD = DatabaseResetReceipts;
        public const string ResetAppBD = DatabaseResetApp;

        // پیام‌ها
        public const string MsgTitle = "بازنشانی بانک اطلاعاتی";
        /// <summary>
        /// Each Ask string confirms one of the three actions. ResetCostParentAsk repeats the
        /// wording of DatabaseResetReceipts and adds a question.
        /// </summary>
        public const string ResetCostParentAsk = "رشته‌ها، کلاس‌ها، ثبت‌نام‌ها و جلسات حضور و غیاب پاک می‌شوند. آیا مطمئن هستید؟";
        public const string Ask1005 = "همه اسناد مالی و بانک‌ها (جز صندوق) پاک می‌شوند. آیا مطمئن هستید؟";
        public const string ResetAppAsk = "همه اطلاعات برنامه پاک می‌شود و برنامه به حالت اولیه باز می‌گردد. آیا مطمئن هستید؟";
        public const string Mess1006 = "اطلاعات با موفقیت پاک شد. برنامه دوباره اجرا می‌شود.";
        public const string BackupRestoreSuccessful = "برنامه به حالت اولیه بازگشت. برنامه دوباره اجرا می‌شود.";

        // ردیف‌های پیش‌فرض که پس از پاک کردن دوباره ساخته می‌شوند (همان‌های Data.sql)
        public const string DEFAULT_TITLE = "عمومی";
        public const string BankNameWallet = "صندوق";
        public const string EmptyCost1 = "متفرقه";
        public const string PersonGroup1 = "عمومی";
        public const string PersonGroup2 = "مربیان";

        // رشته‌ها و کلاس‌ها (ResetSport)
        public const string SQL_DELETE_SPORT = "DELETE FROM Sport";
        public const string SQL_RESET_SPORT = "DELETE FROM Class";
        public const string SQL_RESET_SPORT_GROUP = "DELETE FROM PersonClass";
        public const string SQL_RESET_SPORT_GROUP_0 = "DELETE FROM PersonClassDetail";
        public const string SQL_RESET_SPORT_GROUP_1 = "DELETE FROM Expired";
        public const string SQL_RESET_SPORT_PERSON = "DELETE FROM Forming";
        public const string SQL_RESET_SPORT_PERSON_0 = "DELETE FROM FormingDetail";

        // اسناد مالی و بانک‌ها (ResetBank)؛ صندوق (شناسه ۰) دوباره ساخته و پیش‌فرض می‌شود
        public const string SQL_DELETE_BANK = "DELETE FROM TBL_BANK";
        public const string SQL_RESET_BANK = "DELETE FROM TBL_TRANSFER";
        public const string SQL_RESET_BANK_0 = "DELETE FROM Receive";
        public const string SQL_RESET_BANK_1 = "DELETE FROM Pay";
        public const string SQL_RESET_BANK_2 = "DELETE FROM Cost";
        public const string SQL_RESET_BANK_4 = "DELETE FROM Incomes";
        public const string SQL_RESET_BANK_5 = "DELETE FROM Debtor";
        public const string SQL_RESET_BANK_6 = "DELETE FROM Creditors";
        /// <summary>
        /// This only marks the row whose ID is 0 as default (DEF = 1). If no such row exists the
        /// update matches nothing, so the wallet row has to be in place before this statement runs.
        /// </summary>
        public const string SQL_RESET_BANK_3 = "UPDATE TBL_BANK SET DEF = 1 WHERE ID = 0";

        // بقیه اطلاعات (ResetApp)؛ شخص ۱ (خود مرکز) و انواع پیش‌فرض درآمد و خدمت می‌مانند
        public const string SQL_RESET_PERSON = "DELETE FROM Person WHERE ID <> 1";
        /// <summary>
        /// CostTypes is emptied completely, unlike IncomeType and ServiceTypes below.
        /// </summary>
        public const string SQL_RESET_COST = "DELETE FROM CostTypes";
        /// <summary>
        /// Keeps only the income type with ID 1.
        /// </summary>
        public const string SQL_RESET_COST_0 = "DELETE FROM IncomeType WHERE ID <> 1";
        /// <summary>
        /// Deletes only ids above 2, so service types 1 and 2, and any lower id, remain.
        /// </summary>
        public const string SQL_RESET_COST_1 = "DELETE FROM ServiceTypes WHERE serviceTypeID > 2";
        public const string SQL_RESET_COST_2 = "DELETE FROM Service";
        public const string SQL_RESET_COST_3 = "DELETE FROM Reminders";
        public const string SQL_RESET_COST_4 = "DELETE FROM personsgroup";
        /// <summary>
        /// Comment and Tell are emptied completely.
        /// </summary>
        public const string SQL_RESET_NOTE = "DELETE FROM Comment";
        public const string SQL_RESET_PARAM = "DELETE FROM Tell";
    }
}
