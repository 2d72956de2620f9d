/*
 * Table and column names, SQL text and string keys that the receipt code uses to build its
 * queries; nothing here runs a query. The list query joins each receipt to its person, that
 * person's group and the bank. It wraps the join in a derived table whose date condition is filled
 * in elsewhere, and then appends filter fragments one after another. Sorting uses SortKeys, whose
 * members pair by name with the captions in DBNames. A delete only flags the row, and
 * QUERY_WHERE_DELETED then hides it.
 */
namespace ZalteZo
{
    /// <summary>
    /// نام جدول، ستون‌ها و پرس‌وجوهای دریافت
    /// </summary>
    public partial class Receive
    {
        /// <summary>
        /// Wraps one column name, as in QUERY_DATE and QUERY_DELETED; the private setter keeps the
        /// name fixed after construction.
        /// </summary>
        public class QueryField
        {
            public string Field { get; private set; }
            public QueryField(string field) { Field = field; }
        }

        public const string TABLE_NAME = "Receive";
        public const string ID_FIELD = "ID";
        /// <summary>
        /// Desc is bracketed here and in DESC_RECEIVE because DESC is an SQL keyword, and the bare
        /// word would break the statement.
        /// </summary>
        public const string NAME_FIELD = "[Desc]";
        // شخص، تاریخ، مبلغ، شرح، نوع، بانک، زمان ثبت، زمان ویرایش، کاربر
        public static readonly string[] FIELDS = { "PersonID", "Date", "Price", "Desc", "Type", "BankID", "RegTime", "EditTime", "UserID" };
        public static readonly string[] GROUP_FIELDS = { "PersonGroupID", "PersonGroupName" };
        public static readonly string[] PERSON_FIELDS = { "PersonID", "PersonFirstName", "PersonLastName", "PersonMobile", "PersonNationalCode", "PersonCode",
            "PersonSex", "PersonFather", "PersonShSh", "PersonTel", "PersonMobile", "PersonFax", "PersonEmail", "PersonPostalCode", "PersonAddress", "PersonDesc" };
        public static readonly string[] BANK_FIELDS = { "BankID", "BankName" };
        public static readonly QueryField QUERY_DATE = new QueryField("Date");
        public static readonly QueryField QUERY_DELETED = new QueryField("Deleted");

        /// <summary>
        /// The inner join drops any receipt whose PersonID has no Person row. The two left joins
        /// keep receipts that have no group or bank and leave PersonGroupName or BankName null.
        /// Person columns get a Person prefix so they don't clash with the receipt's own columns
        /// from R.*, such as Desc.
        /// </summary>
        const string QUERY_FROM = "SELECT R.*, P.GroupID AS PersonGroupID, G.Name AS PersonGroupName, P.FirstName AS PersonFirstName, P.LastName AS PersonLastName, " +
            "P.Mobile AS PersonMobile, P.NationalCode AS PersonNationalCode, P.Code AS PersonCode, P.Sex AS PersonSex, P.Father AS PersonFather, P.ShSh AS PersonShSh, " +
            "P.Tel AS PersonTel, P.Fax AS PersonFax, P.Email AS PersonEmail, P.PostalCode AS PersonPostalCode, P.Address AS PersonAddress, P.[Desc] AS PersonDesc, B.NAME AS BankName " +
            "FROM ((Receive AS R INNER JOIN Person AS P ON R.PersonID=P.ID) LEFT JOIN personsgroup AS G ON P.GroupID=G.ID) LEFT JOIN TBL_BANK AS B ON R.BankID=B.ID";
        // شرط تاریخ (WHERE_AND_DATE) را Utils.GetDateCmd می‌گذارد
        public const string QUERY_SELECT = "SELECT * FROM (" + QUERY_FROM + " WHERE_AND_DATE) WHERE 1=1";
        /// <summary>
        /// The statement ends with the ID comparison open, so the caller appends the receipt ID as
        /// text.
        /// </summary>
        public const string QUERY_SELECT_ID = QUERY_FROM + " WHERE R.ID=";
        /// <summary>
        /// These filters use aliased names such as PersonGroupID, which exist only as columns of
        /// the derived table in QUERY_SELECT. Each one starts with AND so it can follow WHERE 1=1.
        /// For example, formatting this fragment with 12 and appending it gives "WHERE 1=1 AND
        /// PersonID=12".
        /// </summary>
        public const string QUERY_WHERE_PERSON = " AND PersonID={0}";
        public const string QUERY_WHERE_BANKID = " AND BankID={0}";
        public const string QUERY_WHERE_PERSONGROUP = " AND PersonGroupID={0}";
        public const string QUERY_WHERE_DELETED = " AND Deleted=False";
        public const string QUERY_INSERT = TABLE_NAME;
        public const string QUERY_UPDATE = TABLE_NAME;
        /// <summary>
        /// Delete only sets the Deleted flag, so the row stays and QUERY_WHERE_DELETED hides it
        /// from lists; the caller appends the ID.
        /// </summary>
        public const string DELETE_QUERY = "UPDATE Receive SET Deleted=True WHERE ID=";

        public const string SERVICE_PERSON_TABLE = "Service";
        /// <summary>
        /// The service, factor and class-detail field lists each carry ReceiveID, the column that
        /// ties those rows to a receipt.
        /// </summary>
        public static readonly string[] SERVICE_PERSON_FIELDS = { "ID", "ServiceType", "PersonID", "Date", "ReceiveID" };
        public static readonly string[] FACTOR_FIELDS = { "ID", "PersonID", "ReceiveID" };

        static class V1
        {
            public const string FACTOR_TABLE = "Factor";
            public const string PERSON_CLASS_DETAIL_TABLE = "PersonClassDetail";
            public static readonly string[] PERSON_CLASS_DETAIL_FIELDS = { "ID", "PersonClassID", "CoachID", "Sessions", "StartDate", "FinishDate", "Price", "TaxPrice", "ReceiveID" };
        }

        static class Settings
        {
            public const string CenterName = "CenterName";
        }

        /// <summary>
        /// نشانه‌های متن پیامک دریافت
        /// </summary>
        static class SMSConsts
        {
            public const string SEX = "%gender%", ID = "%id%", PRICE = "%price%", DATE = "%date%", FIRST = "%firstname%", LAST = "%lastname%";
        }

        /// <summary>
        /// ستون‌های مرتب‌سازی فهرست دریافت‌ها
        /// </summary>
        static class SortKeys
        {
            /// <summary>
            /// NAME sorts by last name and then by first name. PERSONCOUNT and TOTALSUM are
            /// aggregates, so they fit only a grouped query. Each key has a caption with the same
            /// member name in DBNames.
            /// </summary>
            public const string REGTIME = "RegTime", ID = "ID", DATE = "Date", PERSONGROUP = "PersonGroupName", FIRSTNAME = "PersonFirstName", CODE = "PersonCode",
                FATHER = "PersonFather", SEX = "PersonSex", LASTNAME = "PersonLastName", SHSH = "PersonShSh", MOBILE = "PersonMobile", TEL = "PersonTel", FAX = "PersonFax",
                EMAIL = "PersonEmail", POSTALCODE = "PersonPostalCode", NAME = "PersonLastName, PersonFirstName", DESC_PERSON = "PersonDesc", TYPE = "Type", BANK = "BankName",
                DESC_RECEIVE = "[Desc]", PRICE = "Price", PERSONCOUNT = "COUNT(PersonID)", TOTALSUM = "SUM(Price)", BANKID = "BankID";
        }

        /// <summary>
        /// عنوان ستون‌های مرتب‌سازی
        /// </summary>
        static class DBNames
        {
            public const string REGTIME = "زمان ثبت", ID = "کد دریافت", DATE = "تاریخ", PERSONGROUP = "گروه شخص", FIRSTNAME = "نام", CODE = "کد عضو",
                FATHER = "نام پدر", SEX = "جنسیت", LASTNAME = "نام خانوادگی", SHSH = "شماره شناسنامه", MOBILE = "تلفن همراه", TEL = "تلفن", FAX = "فکس",
                EMAIL = "پست الکترونیک", POSTALCODE = "کد پستی", NAME = "نام و نام خانوادگی", DESC_PERSON = "توضیحات شخص", TYPE = "نوع", BANK = "بانک",
                DESC_RECEIVE = "توضیحات", PRICE = "مبلغ", PERSONCOUNT = "تعداد", TOTALSUM = "جمع مبلغ", BANKID = "کد بانک";
        }
    }
}
