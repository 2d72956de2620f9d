/*
 * Maps debtor records, each a dated price owed by a person, between an OleDb database and Debtor
 * objects, and bulk-loads them from a spreadsheet import. Every query method opens the shared
 * DataAccess.MainConnection through Utils.OpenConnection, reads or writes, and closes it before
 * returning. GetList and Get turn each row into an object through GetRecord, while the insert and
 * update paths build their column list through GetFields. InsertGroup and the import callback
 * AddToDatabase number new rows themselves, starting from the table's current maximum ID plus one.
 * ImportExcel sets up a wizard whose callback is AddToDatabase.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using ValdaLor.Code;
using ValdaLor.Classes;
using AccountingData;
using AcademyDataAccess;
using Branding;

namespace ZalteZo
{
    public class Debtor : IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public System.DateTime Date { get; set; }
        public PersonGroup PersonGroupInfo { get; set; }
        public Person PersonInfo { get; set; }
        public double Price { get; set; }
        public string Desc { get; set; }
        public System.DateTime RegTime { get; set; }
        public System.DateTime EditTime { get; set; }
        public User UserInfo { get; set; }
        public bool Deleted { get; set; }
        public Debtor() { }
        public Debtor(int id, string name) { this.ID = id; this.Name = name; }
        public override string ToString() { return this.Name; }
        /// <summary>
        /// The overloads differ only in the SearchFilter they build, and all of them delegate to
        /// GetList(SearchFilter).
        /// </summary>
        public static List<Debtor> GetList() { return GetList(new SearchFilter()); }
        public static List<Debtor> GetList(string sort, bool asc) { return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc }); }
        public static List<Debtor> GetList(System.DateTime? from, System.DateTime? to) { return GetList(new SearchFilter() { DateFrom = from, DateTo = to }); }
        /// <summary>
        /// Builds the SQL by appending, in order: the base select, an optional person filter, an
        /// optional person-group filter, the order keyword and a sort clause with RegTime as the
        /// default column. The date range is handed to Utils.GetDateCmd with the date column, not
        /// written into the string. Every row is read into the list before the connection is
        /// closed.
        /// </summary>
        public static List<Debtor> GetList(SearchFilter sf)
        {
            var list = new List<Debtor>();
            Utils.OpenConnection();
            var sql = Strings.Select;
            sql += sf.PersonID == null ? "" : string.Format(Strings.WherePersonID, sf.PersonID);
            sql += sf.PersonGroupID == null ? "" : string.Format(Strings.WherePersonGroupID, sf.PersonGroupID);
            sql += Strings.Order;
            sql += AcademyDataService.BuildSortClause("RegTime", false, sf);
            var cmd = Utils.GetDateCmd(sql, Strings.ColumnDate, sf.DateFrom, sf.DateTo);
            var dr = cmd.ExecuteReader();
            while (dr.Read()) list.Add(GetRecord(dr));
            dr.Close();
            DataAccess.MainConnection.Close();
            return list;
        }
        /// <summary>
        /// Returns null when no row has this ID; otherwise it returns only the first row read.
        /// </summary>
        public static Debtor Get(int id)
        {
            Debtor item = null;

            Utils.OpenConnection();
            var sql = string.Format(Strings.WhereID, Strings.SelectFrom, Strings.ColumnSet, id);
            var cmd = new OleDbCommand(sql, DataAccess.MainConnection);
            var dr = cmd.ExecuteReader();
            if (dr.Read()) item = GetRecord(dr);
            dr.Close();
            DataAccess.MainConnection.Close();

            return item;
        }
        /// <summary>
        /// Insert returns the ID that DataAccess assigns, while InsertPartial writes the ID already
        /// set on the item. This lets the bulk paths below choose their own IDs.
        /// </summary>
        public static int Insert(Debtor item) { return DataAccess.InsertWithNewId(GetFields(item, false), Strings.Table); }
        public static void InsertPartial(Debtor item) { DataAccess.InsertRecord(GetFields(item, false), Strings.Table); }
        /// <summary>
        /// Inserts one row per person, all sharing the same date, price and description. IDs run on
        /// from the current maximum, so a maximum of 41 with three people gives 42, 43 and 44. If
        /// the maximum query throws, for example when the cast to int fails, numbering starts at 1.
        /// </summary>
        public static void InsertGroup(List<Person> people, Debtor debtor)
        {
            Utils.OpenConnection();
            int index = 1;
            try { index = (int)DataAccess.ExecuteScalar3(Strings.MaxID) + 1; }
            catch { }
            // The same debtor object is reused for each person, and each insert reads its fields
            // at call time. After the loop the caller's object holds the last person and the last
            // ID.
            foreach (var p in people)
            {
                debtor.PersonInfo = p;
                debtor.ID = index++;
                InsertPartial(debtor);
            }
            DataAccess.MainConnection.Close();
        }
        public static int Update(Debtor item) { return DataAccess.UpdateRecord(GetFields(item, true), Strings.Table); }
        public static void UpdatePartial(Debtor item) { DataAccess.UpdateRecordCore(GetFields(item, true), Strings.Table); }
        public static void Delete(int id) { Delete(id, false); }
        /// <summary>
        /// The row is removed only when the state is OK. With check false, no CanDelete call is
        /// made and the delete always runs.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            var state = DeleteStates.OK;
            if (check) state = CanDelete(id);
            if (state == DeleteStates.OK)
                DataAccess.ExecuteNonQuery3(string.Format(Strings.DeleteID, Strings.Table, Strings.ID, id));
            DataAccess.MainConnection.Close();
            return state;
        }
        /// <summary>
        /// Trims the name before the lookup, so leading or trailing spaces do not affect the match.
        /// A null name throws here.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists(Strings.Table, "", name.Trim(), Strings.ID, id);
        }

        /// <summary>
        /// Uses direct casts, so the ID, date, price, deleted flag, timestamps and user ID columns
        /// must not be DBNull. The person gets the full set of contact fields from the joined
        /// columns. The user gets only its ID, and Name stays empty, so ToString returns an empty
        /// string for loaded debtors.
        /// </summary>
        private static Debtor GetRecord(OleDbDataReader dr)
        {
            var item = new Debtor((int)dr[Strings.ID], "");
            item.PersonGroupInfo = new PersonGroup((int)dr[Strings.PersonGroupID], dr[Strings.PersonGroup].ToString());
            var person = new Person((int)dr[Strings.PersonID], dr[Strings.PersonName].ToString(), dr[Strings.PersonLName].ToString(), dr[Strings.PersonMobile].ToString(), dr[Strings.PersonNationalCode].ToString(), dr[Strings.PersonCode].ToString());
            person.Sex = dr[Strings.PersonSex].ToString();
            person.Father = dr[Strings.PersonFather].ToString();
            person.ShSh = dr[Strings.PersonShSh].ToString();
            person.Tel = dr[Strings.PersonTel].ToString();
            person.Mobile = dr[Strings.PersonMobile].ToString();
            person.Fax = dr[Strings.PersonFax].ToString();
            person.Email = dr[Strings.PersonEmail].ToString();
            person.PostalCode = dr[Strings.PersonPostalCode].ToString();
            person.Address = dr[Strings.PersonAddress].ToString();
            person.Desc = dr[Strings.PersonDesc].ToString();
            item.PersonInfo = person;
            item.Date = (System.DateTime)dr[Strings.Date];
            item.Price = (double)dr[Strings.Price];
            item.Desc = dr[Strings.Desc].ToString();
            item.Deleted = (bool)dr[Strings.Deleted];
            item.RegTime = (System.DateTime)dr[Strings.RegTime];
            item.EditTime = (System.DateTime)dr[Strings.EditTime];
            item.UserInfo = new User((int)dr[Strings.UserID], "");
            return item;
        }

        /// <summary>
        /// Only PersonInfo.ID is read from the person, which is why the import builds a Person
        /// holding just an ID. EditTime is always the current time and UserID is always the current
        /// user's, whatever the item holds. RegTime and Deleted are not written.
        /// </summary>
        private static List<DBQueryField> GetFields(Debtor item, bool edit)
        {
            var fields = new List<DBQueryField>() {
                    new DBQueryField(Strings.ID, item.ID, DBDataType.Integer),
                    new DBQueryField(Strings.PersonID, item.PersonInfo.ID, DBDataType.Integer),
                    new DBQueryField(Strings.Date, item.Date, DBDataType.Date),
                    new DBQueryField(Strings.Price, item.Price, DBDataType.Double),
                    new DBQueryField(Strings.Desc, item.Desc, DBDataType.String),
                    new DBQueryField(Strings.EditTime, System.DateTime.Now, DBDataType.Now),
                    new DBQueryField(Strings.UserID, User.CurrentUser.ID, DBDataType.Integer)
                };
            return fields;
        }
        public static DeleteStates CanDelete(int id) { return DeleteStates.OK; }
        public static void ImportExcel()
        {
            // The spreadsheet's person-code heading depends on which software is selected. Club,
            // Fitness and Academy use StudentCode, and the rest use LStudentCode.
            string personCode = Strings.LStudentCode;
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Club || LauncherSettings.SelectedSoftware == Constants.Softwares.Fitness || LauncherSettings.SelectedSoftware == Constants.Softwares.Academy)
                personCode = Strings.StudentCode;
            string[,] columns = new string[,] {
                {personCode, Strings.Double, Strings.String, Strings.Notes},
                {Strings.Date, Strings.Date, Strings.Date, ""},
                {Strings.Price, Strings.Integer, Strings.Double, ""}
                };
            // The four fields are added in the order code, date, price, description. AddToDatabase
            // reads row.Values[0] to [3] in that same order, so both places must change together.
            // The date defaults to today.
            var excelData = new ValdaLor.Forms.ExcelData(columns, AddToDatabase);
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(personCode, false, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.Date, false, Strings.Date, null, ValdaLor.Forms.ExcelDataType.Date, System.DateTime.Today));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.Price, false, Strings.Price, null, ValdaLor.Forms.ExcelDataType.Double, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.Desc, true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            var excelForm = new ValdaLor.Forms.ExcelImportWizardForm(excelData, false);
            excelForm.ShowDialog();
        }
        /// <summary>
        /// Loads all people once and matches each row by exact Code against the trimmed cell text.
        /// Only rows with IsValid are processed, and the others keep whatever result they had. It
        /// returns true even when some rows fail.
        /// </summary>
        private static bool AddToDatabase(List<ValdaLor.Forms.ExcelRow> rows, bool buildMode)
        {
            List<Person> people = Person.GetList();
            Utils.OpenConnection();
            int index = 1;
            // Same ID seeding as InsertGroup: the current maximum plus one, or 1 if that query
            // throws.
            try { index = (int)DataAccess.ExecuteScalar3(Strings.MaxID) + 1; }
            catch { }
            foreach (ValdaLor.Forms.ExcelRow row in rows.Where(t => t.IsValid))
            {
                try
                {
                    string pCode = row.Values[0].ToString().Trim();
                    int pIndex = people.FindIndex(p => p.Code == pCode);
                    // A code with no matching person marks the row as failed with a message, and
                    // no ID is used up.
                    if (pIndex == -1)
                    {
                        row.AddResult = ValdaLor.Forms.AddDBResult.Fail;
                        row.Desc = Strings.StudentOrPersonCode;
                        continue;
                    }
                    // The casts need Values[1] to be a DateTime and Values[2] a double. If a cast
                    // or the insert throws, the catch below marks the row failed as Unknown.
                    var dt = new Debtor(0, "") {
                     PersonInfo = new Person(people[pIndex].ID, "") ,
                    Date = (System.DateTime)row.Values[1],
                     Price = (double)row.Values[2],
                     Desc = row.Values[3].ToString(),
                     ID = index
                    };
                    InsertPartial(dt);
                    // The counter advances only after a successful insert, so a failed row's ID
                    // goes to the next row. With a maximum of 10 and a failure on the second of
                    // three rows, the inserted IDs are 11 and 12.
                    index++;
                    row.AddResult = ValdaLor.Forms.AddDBResult.Insert;
                }
                catch
                {
                    row.AddResult = ValdaLor.Forms.AddDBResult.Fail;
                    row.Desc = Strings.Unknown;
                }
            }
            DataAccess.MainConnection.Close();
            return true;
        }
        /// <summary>
        /// Sort options for the debtor list, each pairing a column name with a display label and a
        /// flag.
        /// </summary>
        public static SortItem[] SortItems =
            new SortItem[] {
                new SortItem(Strings.PersonCode, "کد شخص", false),
                new SortItem(Strings.PersonName, "نام", false),
                new SortItem(Strings.Date, "تاریخ", true),
                new SortItem(Strings.Price, "مبلغ", true),
                new SortItem(Strings.PersonLName, "نام خانوادگی", false),
                new SortItem(Strings.PersonShSh, "شماره شناسنامه", true),
                new SortItem(Strings.PersonTel, "تلفن", false),
                new SortItem(Strings.PersonMobile, "تلفن همراه", false),
                new SortItem(Strings.PersonPostalCode, "کد پستی", false),
                new SortItem(Strings.PersonFather, "نام پدر", false),
                new SortItem(Strings.PersonNickname, "نام مستعار", false),
                new SortItem(Strings.RegTime, "زمان ثبت", false),
                new SortItem(Strings.EditTime, "زمان ویرایش", false),
                new SortItem(Strings.PersonPassword, "رمز عبور", false),
                new SortItem(Strings.PersonGroup, "گروه شخص", false),
                new SortItem(Strings.PersonFax, "فکس", false),
                new SortItem(Strings.PersonEmail, "پست الکترونیک", false),
                new SortItem(Strings.User, "کاربر", true),
                new SortItem(Strings.PersonSex, "جنسیت", true)
            };
        /// <summary>
        /// Sort options keyed by FullName and SumPrice, columns that this class's own queries do
        /// not read.
        /// </summary>
        public static SortItem[] SortItemsPersonSum =
            new SortItem[] {
                new SortItem("FullName", "نام و نام خانوادگی", true),
                new SortItem("SumPrice", Strings.Sum, true)
            };
    }
}
