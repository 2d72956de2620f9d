/*
 * Names the Debtor table and the columns of its joined view, and supplies SQL fragments and
 * Excel-import labels for debtor records. SelectFrom joins each debtor to its person and, through
 * a left join, to that person's group. It renames the person fields with a Person prefix so they
 * sit beside the debtor's own columns. Select, the filter fragments and Order are meant to be
 * concatenated in that order around a subquery; the format strings carry {0}-style placeholders.
 */
namespace ZalteZo
{
    /// <summary>
    /// نام جدول و ستون‌ها، دستورهای SQL و متن‌های بدهکاران (Debtor)
    /// </summary>
    public static partial class Strings
    {
        public const string Table = "Debtor";
        public const string ID = "ID";
        public const string PersonID = "PersonID";
        public const string PersonGroupID = "PersonGroupID";
        public const string PersonGroup = "PersonGroup";
        public const string PersonCode = "PersonCode";
        public const string PersonName = "PersonName";
        public const string PersonLName = "PersonLName";
        public const string PersonNationalCode = "PersonNationalCode";
        public const string PersonNickname = "PersonNickname";
        public const string PersonPassword = "PersonPassword";
        public const string PersonSex = "PersonSex";
        public const string PersonFather = "PersonFather";
        public const string PersonShSh = "PersonShSh";
        public const string PersonTel = "PersonTel";
        public const string PersonMobile = "PersonMobile";
        public const string PersonFax = "PersonFax";
        public const string PersonEmail = "PersonEmail";
        public const string PersonPostalCode = "PersonPostalCode";
        public const string PersonAddress = "PersonAddress";
        public const string PersonDesc = "PersonDesc";
        public const string Date = "Date";
        /// <summary>
        /// The bracketed form quotes the name for use inside SQL text.
        /// </summary>
        public const string ColumnDate = "[Date]";
        public const string Price = "Price";
        public const string Desc = "Desc";
        public const string Deleted = "Deleted";
        public const string RegTime = "RegTime";
        public const string EditTime = "EditTime";
        public const string UserID = "UserID";
        /// <summary>
        /// Holds the same column name as UserID.
        /// </summary>
        public const string User = "UserID";

        // SQL
        public const string SelectFrom = @"SELECT d.*, p.GroupID AS PersonGroupID, g.Name AS PersonGroup, p.Code AS PersonCode,
            p.FirstName AS PersonName, p.LastName AS PersonLName, p.NationalCode AS PersonNationalCode, '' AS PersonNickname,
            '' AS PersonPassword, p.Sex AS PersonSex, p.Father AS PersonFather, p.ShSh AS PersonShSh, p.Tel AS PersonTel,
            p.Mobile AS PersonMobile, p.Fax AS PersonFax, p.Email AS PersonEmail, p.PostalCode AS PersonPostalCode,
            p.Address AS PersonAddress, p.[Desc] AS PersonDesc
            FROM (Debtor d INNER JOIN Person p ON d.PersonID = p.ID) LEFT JOIN personsgroup g ON p.GroupID = g.ID";
        public const string ColumnSet = "d.ID";
        /// <summary>
        /// Opens a subquery whose parenthesis Order closes, and leaves out soft-deleted rows. For
        /// example, Select + WherePersonID filled with 5 + Order gives "... WHERE d.Deleted = False
        /// AND d.PersonID = 5) WHERE_AND_DATE".
        /// </summary>
        public const string Select = "SELECT * FROM (" + SelectFrom + " WHERE d.Deleted = False";
        public const string WherePersonID = " AND d.PersonID = {0}";
        public const string WherePersonGroupID = " AND p.GroupID = {0}";
        /// <summary>
        /// WHERE_AND_DATE is a literal token placed after the closing parenthesis; nothing in this
        /// class replaces it.
        /// </summary>
        public const string Order = ") WHERE_AND_DATE";
        public const string WhereID = "{0} WHERE {1} = {2}";
        /// <summary>
        /// Deletion is soft: the row stays, Deleted is set and EditTime is stamped, so Select no
        /// longer returns it.
        /// </summary>
        public const string DeleteID = "UPDATE {0} SET Deleted = True, EditTime = Now WHERE {1} = {2}";
        public const string MaxID = "SELECT MAX(ID) FROM Debtor";

        // ورود از اکسل
        public const string LStudentCode = "کد شخص";
        public const string StudentCode = "کد عضو";
        public const string Double = "عدد";
        public const string String = "متن";
        public const string Integer = "عدد صحیح";
        public const string Notes = "توضیحات";
        public const string StudentOrPersonCode = "کد شخص نادرست است";
        public const string Unknown = "خطای ناشناخته";
        public const string Sum = "جمع مبلغ";
        public const string Count = "Count";
    }
}
