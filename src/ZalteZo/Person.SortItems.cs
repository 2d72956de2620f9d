/*
 * Keeps five public static arrays of SortItem entries on Person, named Queue, Club, Game, Charge
 * and Academy, each entry pairing a column name with a Persian title and a true/false flag. The
 * arrays share a core of columns but differ in which extra columns they list and in the flag given
 * to some of them. A few titles come from sexTitleDB, gradeTitleDB and lessonTitleDB instead of
 * literals, and DisplayTitle is taken from GetSexTitleDB, so all of these values are fixed once,
 * when Person's static fields are initialized.
 */
using ValdaLor.Classes;
using ValdaLor.Code;

namespace ZalteZo
{
    public partial class Person : IEntity
    {
        #region فیلد برای مرتب سازی ستون های دیتاگرید لیست دانش آموزان

        /// <summary>
        /// Each entry is built from a column name, its display title and a flag. The same column
        /// can carry a different flag in another array: LastName is false here but true in
        /// SortItemsClub. Check every array when changing a column.
        /// </summary>
        public static SortItem[] SortItemsQueue =
        {
            new SortItem("Id", "شماره دانش آموز", false),
            new SortItem("FirstName", "نام دانش آموز", true),
            new SortItem("LastName", "نام خانوادگی دانش آموز", false),
            new SortItem("FatherName", "نام پدر دانش آموز", true),
            new SortItem("IdNo", "شماره شناسنامه", true),
            new SortItem("IdPishdabestanGhati", "شماره پیشدبستانی", true),
            new SortItem("NameTavalod", "نام محل تولد", true),
            new SortItem("Nationality", "ملیت دانش آموز", true),
            new SortItem("NationalCode", "کد ملی دانش آموز", true),
            new SortItem("Sex", sexTitleDB, true),
            new SortItem("BloodGroup", "گروه خونی دانش آموز", true),
            new SortItem("Grade", gradeTitleDB, false),
            new SortItem("Lesson", lessonTitleDB, true),
            new SortItem("HomeAdress", "آدرس منزل دانش آموز", false),
            new SortItem("HomeTell", "تلفن منزل دانش آموز", true),
            new SortItem("Mobile", "تلفن همراه دانش آموز", true),
            new SortItem("Email", "ایمیل دانش آموز", true),
            new SortItem("JobFather", "شغل پدر دانش آموز", false),
            new SortItem("JobMother", "شغل مادر دانش آموز", false),
            new SortItem("FatherTell", "تلفن محل کار پدر دانش آموز", false),
            new SortItem("EducationFather", "تحصیلات پدر دانش آموز", true)
        };

        #endregion

        /// <summary>
        /// Adds columns that SortItemsQueue lacks, such as EducationMother, TellEmergency,
        /// PotentialDisease and HaveAlergyDrug. Some flags also differ: HomeTell is false and
        /// JobFather is true here, the reverse of SortItemsQueue.
        /// </summary>
        public static SortItem[] SortItemsClub =
        {
            new SortItem("Id", "شماره دانش آموز", false),
            new SortItem("FirstName", "نام دانش آموز", true),
            new SortItem("LastName", "نام خانوادگی دانش آموز", true),
            new SortItem("EducationMother", "تحصیلات مادر دانش آموز", false),
            new SortItem("FatherName", "نام پدر دانش آموز", true),
            new SortItem("IdNo", "شماره شناسنامه", true),
            new SortItem("IdPishdabestanGhati", "شماره پیشدبستانی", true),
            new SortItem("NameTavalod", "نام محل تولد", true),
            new SortItem("TellEmergency", "تلفن فوری دانش آموز", true),
            new SortItem("PotentialDisease", "بیماری زمینه ای دانش آموز", true),
            new SortItem("HaveAlergyDrug", "آلرژی دارویی دانش آموز", true),
            new SortItem("Nationality", "ملیت دانش آموز", true),
            new SortItem("NationalCode", "کد ملی دانش آموز", true),
            new SortItem("Sex", sexTitleDB, true),
            new SortItem("BloodGroup", "گروه خونی دانش آموز", true),
            new SortItem("Grade", gradeTitleDB, false),
            new SortItem("Lesson", lessonTitleDB, true),
            new SortItem("HomeAdress", "آدرس منزل دانش آموز", false),
            new SortItem("HomeTell", "تلفن منزل دانش آموز", false),
            new SortItem("Mobile", "تلفن همراه دانش آموز", true),
            new SortItem("Email", "ایمیل دانش آموز", true),
            new SortItem("JobFather", "شغل پدر دانش آموز", true),
            new SortItem("JobMother", "شغل مادر دانش آموز", false),
            new SortItem("FatherTell", "تلفن محل کار پدر دانش آموز", false),
            new SortItem("EducationFather", "تحصیلات پدر دانش آموز", true)
        };

        /// <summary>
        /// Omits the NationalCode, Mobile and Email columns found in SortItemsQueue and ends with
        /// HaveDemand. Entries that use sexTitleDB, gradeTitleDB or lessonTitleDB get whatever
        /// those members hold when this array is created, not later values.
        /// </summary>
        public static SortItem[] SortItemsGame =
        {
            new SortItem("Id", "شماره دانش آموز", false),
            new SortItem("FirstName", "نام دانش آموز", true),
            new SortItem("LastName", "نام خانوادگی دانش آموز", false),
            new SortItem("FatherName", "نام پدر دانش آموز", true),
            new SortItem("IdNo", "شماره شناسنامه", true),
            new SortItem("IdPishdabestanGhati", "شماره پیشدبستانی", true),
            new SortItem("NameTavalod", "نام محل تولد", true),
            new SortItem("Nationality", "ملیت دانش آموز", true),
            new SortItem("Sex", sexTitleDB, true),
            new SortItem("BloodGroup", "گروه خونی دانش آموز", true),
            new SortItem("Grade", gradeTitleDB, false),
            new SortItem("Lesson", lessonTitleDB, true),
            new SortItem("HomeAdress", "آدرس منزل دانش آموز", false),
            new SortItem("HomeTell", "تلفن منزل دانش آموز", false),
            new SortItem("JobFather", "شغل پدر دانش آموز", true),
            new SortItem("JobMother", "شغل مادر دانش آموز", false),
            new SortItem("FatherTell", "تلفن محل کار پدر دانش آموز", false),
            new SortItem("EducationFather", "تحصیلات پدر دانش آموز", true),
            new SortItem("HaveDemand", "تقاضای ویژه دانش آموز", true)
        };

        /// <summary>
        /// Matches SortItemsGame except for two additions: a TellEmergency entry after NameTavalod,
        /// and HaveDemand listed twice with different titles. A search by the column name
        /// HaveDemand therefore matches two entries, and the result depends on which one the search
        /// returns.
        /// </summary>
        public static SortItem[] SortItemsCharge =
        {
            new SortItem("Id", "شماره دانش آموز", false),
            new SortItem("FirstName", "نام دانش آموز", true),
            new SortItem("LastName", "نام خانوادگی دانش آموز", false),
            new SortItem("FatherName", "نام پدر دانش آموز", true),
            new SortItem("IdNo", "شماره شناسنامه", true),
            new SortItem("IdPishdabestanGhati", "شماره پیشدبستانی", true),
            new SortItem("NameTavalod", "نام محل تولد", true),
            new SortItem("TellEmergency", "تلفن فوری دانش آموز", true),
            new SortItem("Nationality", "ملیت دانش آموز", true),
            new SortItem("Sex", sexTitleDB, true),
            new SortItem("BloodGroup", "گروه خونی دانش آموز", true),
            new SortItem("Grade", gradeTitleDB, false),
            new SortItem("Lesson", lessonTitleDB, true),
            new SortItem("HomeAdress", "آدرس منزل دانش آموز", false),
            new SortItem("HomeTell", "تلفن منزل دانش آموز", false),
            new SortItem("JobFather", "شغل پدر دانش آموز", true),
            new SortItem("JobMother", "شغل مادر دانش آموز", false),
            new SortItem("FatherTell", "تلفن محل کار پدر دانش آموز", false),
            new SortItem("EducationFather", "تحصیلات پدر دانش آموز", true),
            new SortItem("HaveDemand", "", true),
            new SortItem("HaveDemand", "تقاضای ویژه دانش آموز", true)
        };

        /// <summary>
        /// Uses its own set of column names, mostly different from the other four arrays (Father,
        /// ShSh, Blood, Tel, RegTime and so on). Two of them are written as p.ID and p.[Desc], with
        /// a prefix and, for Desc, square brackets. As a result, entries here cannot be swapped one
        /// for one with those in the other arrays.
        /// </summary>
        public static SortItem[] SortItemsAcademy =
        {
            new SortItem("p.ID", "شماره دانش آموز", false),
            new SortItem("FirstName", "نام دانش آموز", true),
            new SortItem("LastName", "نام خانوادگی دانش آموز", true),
            new SortItem("Father", "نام پدر دانش آموز", true),
            new SortItem("ShSh", "شماره شناسنامه", true),
            new SortItem("Code", "کد دانش آموز", true),
            new SortItem("Birthday", "تاریخ تولد دانش آموز", true),
            new SortItem("Fax", "فکس دانش آموز", true),
            new SortItem("Insurance", "بیمه دانش آموز", true),
            new SortItem("Marital", "وضعیت تاهل دانش آموز", true),
            new SortItem("NationalCode", "کد ملی دانش آموز", true),
            new SortItem("Sex", sexTitleDB, true),
            new SortItem("Blood", "گروه خونی دانش آموز", true),
            new SortItem("GroupID", "گروه دانش آموز", false),
            new SortItem("Type", "نوع", true),
            new SortItem("Address", "آدرس منزل دانش آموز", false),
            new SortItem("Tel", "تلفن منزل دانش آموز", false),
            new SortItem("Mobile", "تلفن همراه دانش آموز", true),
            new SortItem("Email", "ایمیل دانش آموز", true),
            new SortItem("PostalCode", "کد پستی دانش آموز", false),
            new SortItem("RegTime", "تاریخ ثبت نام دانش آموز", false),
            new SortItem("p.[Desc]", "توضیحات دانش آموز", true)
        };

        #region فیلد برای استخراج کاراکتر بندی جنسیت بر حسب جنسیت دانش آموز جاری

        /// <summary>
        /// Holds six fixed strings, some of them empty; being private and static, it can only be
        /// read by Person's own members.
        /// </summary>
        private static string[] LookupKeys =
            {"ی", "", "ی", "", "", "ه"};

        /// <summary>
        /// Concatenating with the empty literals leaves the result equal to GetSexTitleDB's return
        /// value. string.Concat treats a null argument as empty, so a null return gives an empty
        /// string here rather than null. The call runs once during static initialization, after the
        /// arrays above, so later changes behind GetSexTitleDB do not update this field.
        /// </summary>
        private static string DisplayTitle = string.Concat("", GetSexTitleDB(), "");

        #endregion
    }
}
