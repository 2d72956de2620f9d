/*
 * Represents a creditor entry that ties a person to a price on a date, saved in the Creditors
 * table and read back through CreditorsView. Each static data method opens the shared
 * DataAccess.MainConnection through Utils.OpenConnection, runs its command and closes the
 * connection afterwards. Deleting sets a Deleted flag instead of removing the row, and GetList
 * hides rows with that flag set. Batch inserts and the Excel import give out IDs themselves,
 * counting up from MAX(ID)+1, and then call InsertPartial. The Excel import builds a template,
 * shows the wizard and receives the rows back through ImportFromExcel.
 */
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using AccountingData;
using AcademyDataAccess;
using Branding;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace ZalteZo
{
    /// <summary>
    /// FillInfo always passes an empty name, so ToString on a loaded record returns an empty string
    /// unless Name is set afterwards.
    /// </summary>
    public class Creditor : ValdaLor.Classes.IEntity
    {
        private int id;
        private string name;
        private DateTime time;
        /// <summary>
        /// Only filled when reading; GetDBFields never writes the group, so changing it has no
        /// effect on Insert or Update.
        /// </summary>
        private PersonGroup personGroup;
        private Person person;
        private double price;
        private string desc;
        /// <summary>
        /// Comes from the LogTime column; it is never written back, because GetDBFields does not
        /// include it.
        /// </summary>
        private DateTime regTime;
        private DateTime editTime;
        /// <summary>
        /// When loaded, this holds only the LastUpdateBy id with an empty name. On save,
        /// User.CurrentUser is written instead of this value.
        /// </summary>
        private User userInfo;
        private bool deleted;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public DateTime Date
        {
            get { return time; }
            set { time = value; }
        }

        public PersonGroup PersonGroupInfo
        {
            get { return personGroup; }
            set { personGroup = value; }
        }

        public Person PersonInfo
        {
            get { return person; }
            set { person = value; }
        }

        public double Price
        {
            get { return price; }
            set { price = value; }
        }


        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }

        public DateTime RegTime
        {
            get { return regTime; }
            set { regTime = value; }
        }

        public DateTime EditTime
        {
            get { return editTime; }
            set { editTime = value; }
        }

        public User UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }

        public bool Deleted
        {
            get { return deleted; }
            set { deleted = value; }
        }

        #region constructors...
        public Creditor()
        {
        }

        public Creditor(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        #endregion

        public override string ToString()
        {
            return Name; 
        }

        #region GetList...
        /// <summary>
        /// Every GetList overload builds a SearchFilter and passes it to GetList(SearchFilter).
        /// </summary>
        public static List<Creditor> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<Creditor> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc });
        }

        public static List<Creditor> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter { DateFrom = from, DateTo = to });
        }

        /// <summary>
        /// The literal WHERE_AND_DATE is not replaced in this method. The whole query goes to
        /// Utils.GetDateCmd together with the Date column name and the filter's date range.
        /// </summary>
        public static List<Creditor> GetList(SearchFilter sf)
        {
            List<Creditor> list = new List<Creditor>();
            Utils.OpenConnection();

            // The inner select renames personsgroup.ID to FldId, so the join keeps only creditors
            // whose PersonGroupId matches an existing group. The clause "0=0" lets every later
            // condition start with AND.
            string query = "SELECT MasirHarActions.*, PersonGroups.FldId PersonGroupId, PersonGroupName FROM (SELECT * FROM CreditorsView WHERE_AND_DATE) MasirHarActions, (SELECT ID AS FldId FROM personsgroup) PersonGroups " +
                "WHERE 0=0 AND Deleted=False AND PersonGroups.FldId = MasirHarActions.PersonGroupId";

            // Each optional filter is added only when it has a value, and the number is formatted
            // straight into the SQL text. For example, PersonID 7 adds " AND
            // MasirHarActions.PersonId=7".
            query += !sf.PersonID.HasValue ? "" : string.Format(" AND MasirHarActions.PersonId={0}", sf.PersonID);
            query += !sf.PersonGroupID.HasValue ? "" : string.Format(" AND PersonGroupId={0}", sf.PersonGroupID);
            // "Date DESC, ID" is the default order handed to BuildSortClause. Sort names such as
            // MasirHarActions.ID in SortItems depend on the alias used above.
            query += AcademyDataService.BuildSortClause("Date DESC, ID", false, sf);

            OleDbCommand cmd = Utils.GetDateCmd(query, "Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(FillInfo(dr));
            }
            // The reader is closed before the shared connection, because the reader uses that
            // connection.
            dr.Close();
            DataAccess.MainConnection.Close();
            return list;
        }
        #endregion

        #region Get...
        /// <summary>
        /// Reads CreditorsView with no Deleted filter, so a soft-deleted record is still returned.
        /// It returns null when no row has the id.
        /// </summary>
        public static Creditor Get(int id)
        {
            Creditor item = null;
            Utils.OpenConnection();
            string query = string.Format("SELECT * FROM {0} WHERE {1}={2}", "CreditorsView", "ID", id);
            OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = FillInfo(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }
        #endregion

        #region Insert...
        /// <summary>
        /// Insert returns the id given by InsertWithNewId. InsertPartial writes the item's own ID,
        /// because GetDBFields always includes the ID field.
        /// </summary>
        public static int Insert(Creditor item)
        {
            return DataAccess.InsertWithNewId(GetDBFields(item, false), "Creditors");
        }

        public static void InsertPartial(Creditor item)
        {
            DataAccess.InsertRecord(GetDBFields(item, false), "Creditors");
        }

        /// <summary>
        /// Gives consecutive IDs from MAX(ID)+1. For example, MAX 10 and three people give IDs 11,
        /// 12 and 13. If the scalar cannot be cast to int, for example when the query returns no
        /// number, numbering starts at 1. The same Creditor object is changed on every pass, so
        /// afterwards its PersonInfo and ID are those of the last person.
        /// </summary>
        public static void InsertGroup(List<Person> people, Creditor Creditor)
        {
            Utils.OpenConnection();
            int id = 1;
            try
            {
                id = (int)DataAccess.ExecuteScalar3("SELECT MAX(ID) FROM Creditors") + 1;
            }
            catch
            {
            }
            foreach (Person p in people)
            {
                Creditor.PersonInfo = p;
                Creditor.ID = id;
                id++;
                InsertPartial(Creditor);
            }
            DataAccess.MainConnection.Close();
        }
        #endregion

        #region Update...
        /// <summary>
        /// Both variants send the same field list as Insert, with the ID field identifying the row.
        /// Update returns whatever UpdateRecord reports.
        /// </summary>
        public static int Update(Creditor item)
        {
            return DataAccess.UpdateRecord(GetDBFields(item, true), "Creditors");
        }

        public static void UpdatePartial(Creditor item)
        {
            DataAccess.UpdateRecordCore(GetDBFields(item, true), "Creditors");
        }
        #endregion

        #region Delete...
        /// <summary>
        /// Deletes without calling CanDelete.
        /// </summary>
        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// This is a soft delete: it sets Deleted and stamps LastUpdate with the database's Now.
        /// Because CanDelete returns OK for every id, the check never stops the update.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();

            DeleteStates result = DeleteStates.OK;
            if (check)
            {
                result = CanDelete(id);
            }
            if (result == DeleteStates.OK)
            {
                DataAccess.ExecuteNonQuery3(string.Format("UPDATE {0} SET Deleted=True, LastUpdate=Now WHERE {1}={2}", "Creditors", "ID", id));
            }
            DataAccess.MainConnection.Close();

            return result;
        }

        /// <summary>
        /// Compares the trimmed name with FldName among rows that are not deleted, and passes id
        /// along to RecordExists. A null name throws, because Trim is called on it.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists("Creditors", "FldName", name.Trim(), "Deleted = False", id);
        }
        #endregion

        /// <summary>
        /// Uses direct casts, so a DBNull in ID, Date, PersonGroupId, PersonId, Price, Deleted,
        /// LogTime or LastUpdate throws InvalidCastException. Tel2 fills both the Person
        /// constructor's fourth argument and Mobile. The Price column must hold a double for the
        /// unboxing cast to work.
        /// </summary>
        private static Creditor FillInfo(OleDbDataReader dr)
        {
            Creditor item = new Creditor((int)dr["ID"], "")
            {
                Date = (DateTime)dr["Date"],

                PersonGroupInfo = new PersonGroup((int)dr["PersonGroupId"], dr["PersonGroupName"].ToString()),

                PersonInfo = new Person((int)dr["PersonId"], dr["FldName"].ToString(), dr["FldLast"].ToString(), dr["Tel2"].ToString(),
                    dr["NationalCode"].ToString(), dr["Code"].ToString())
                {
                    Sex = dr["Sex"].ToString(),
                    Father = dr["FldFathers"].ToString(),
                    ShSh = dr["FldShSh"].ToString(),
                    Tel = dr["Tel1"].ToString(),
                    Mobile = dr["Tel2"].ToString(),
                    Fax = dr["Fax"].ToString(),
                    Email = dr["Email"].ToString(),
                    PostalCode = dr["PostalCode"].ToString(),
                    Address = dr["Address"].ToString(),
                    Desc = dr["PersonDesc"].ToString()
                },

                Price = (double)dr["Price"],
                Desc = dr["Description"].ToString(),
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["LogTime"],
                EditTime = (DateTime)dr["LastUpdate"],
                UserInfo = new User((int)dr["LastUpdateBy"], "")
            };
            return item;
        }

        /// <summary>
        /// Produces the same seven fields for inserts and updates. PersonInfo must not be null,
        /// because its ID is read. LastUpdate is set to now and LastUpdateBy to User.CurrentUser,
        /// whatever the entity holds.
        /// </summary>
        private static List<DBQueryField> GetDBFields(Creditor ent, bool forUpdate)
        {
            List<DBQueryField> fields = new List<DBQueryField>
            {
                new DBQueryField("ID", ent.ID, DBDataType.Integer),
                new DBQueryField("PersonId", ent.PersonInfo.ID, DBDataType.Integer),
                new DBQueryField("Date", ent.Date, DBDataType.Date),
                new DBQueryField("Price", ent.Price, DBDataType.Double),
                new DBQueryField("Description", ent.Desc, DBDataType.String),
                new DBQueryField("LastUpdate", DateTime.Now, DBDataType.Now),
                new DBQueryField("LastUpdateBy", User.CurrentUser.ID, DBDataType.Integer)
            };
            return fields;
        }

        /// <summary>
        /// Returns OK for any id, so Delete(id, true) behaves like Delete(id, false).
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        /// <summary>
        /// The header text of the first column depends on the selected software. The same title
        /// string names both the template column and the first field, so the two stay the same.
        /// </summary>
        public static void ImportExcel()
        {
            string title = "کد حسابداری";
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Club || LauncherSettings.SelectedSoftware == Constants.Softwares.Fitness || LauncherSettings.SelectedSoftware == Constants.Softwares.Academy)
            {
                title = "کد عضو";
            }
            // A four-column template with a header row, a sample row and an empty row.
            string[,] templateData = {
                    { title, "کد" ,"توضیحات", "" },
                    { "test", "1", "توضیح نمونه", "" },
                    { "", "", "", "" }   
            };
            ExcelData data = new ExcelData(templateData, ImportFromExcel);
            // The order of these four fields sets the indexes that ImportFromExcel reads: 0 is the
            // person code, 1 the date, 2 the price and 3 the description.
            data.Fields.Add(new ExcelField(title, false, "", null, ExcelDataType.String, ""));
            data.Fields.Add(new ExcelField("تاریخ", false, DateTime.Today, null, ExcelDataType.Date, DateTime.Today));
            data.Fields.Add(new ExcelField("قیمت", false, 0, null, ExcelDataType.Double, ""));
            data.Fields.Add(new ExcelField("توضیحات", true, "", null, ExcelDataType.String, ""));
            // The wizard is shown modally and calls ImportFromExcel with the rows it collected.
            ExcelImportWizardForm imp = new ExcelImportWizardForm(data, false);
            imp.ShowDialog();
        }

        /// <summary>
        /// Loads every person once and matches each valid row by comparing Person.Code with the
        /// trimmed first cell. The counter only advances after a successful insert. For example,
        /// with MAX 4 and rows A (valid), B (unknown code) and C (valid), A gets 5 and C gets 6.
        /// The method returns true for every call.
        /// </summary>
        private static bool ImportFromExcel(List<ExcelRow> rows, bool isTest)
        {
            List<Person> pp = Person.GetList();

            Utils.OpenConnection();
            int id = 1;
            try
            {
                id = (int)DataAccess.ExecuteScalar3("SELECT MAX(ID) FROM Creditors") + 1;
            }
            catch
            {
            }
            foreach (ExcelRow row in rows.Where(t => t.IsValid))
            {
                // Any exception in a row, such as a cell that cannot be cast to DateTime or
                // double, marks only that row as failed. The loop then moves on to the next row.
                try
                {
                    string personCode = row.Values[0].ToString().Trim();
                    int index = pp.FindIndex(p => p.Code == personCode);
                    if (index == -1)
                    {
                        row.AddResult = ValdaLor.Forms.AddDBResult.Fail;
                        row.Desc = "کد حسابداری نادرست";
                        continue;
                    }
                    // Only the person's ID is needed, because GetDBFields writes PersonInfo.ID
                    // alone.
                    Creditor Creditor = new Creditor(0, "")
                    {
                        PersonInfo = new Person(pp[index].ID, ""),
                        Date = (DateTime)row.Values[1],
                        Price = (double)row.Values[2],
                        Desc = row.Values[3].ToString(),
                        ID = id
                    };
                    InsertPartial(Creditor);
                    id++;
                    row.AddResult = ValdaLor.Forms.AddDBResult.Insert;
                }
                catch
                {
                    row.AddResult = ValdaLor.Forms.AddDBResult.Fail;
                    row.Desc = "مشکل در واردسازی";
                }
            }
            DataAccess.MainConnection.Close();
            return true;
        }

        /// <summary>
        /// The first argument of each SortItem is the column name used in the SQL sort. Names
        /// qualified with MasirHarActions refer to the alias in the GetList query.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[] 
            {
                new SortItem("FldName", "نام و نام خانوادگی"),
                new SortItem("ID", "شماره", false),
                new SortItem("Code", "کد حسابداری", true),
                new SortItem("PersonGroupName", "گروه شخص", true),
                new SortItem("FldLast", "نام خانوادگی", false),
                new SortItem("Date", "تاریخ", true),
                new SortItem("MasirHarActions.ID", "شماره فیش"),
                new SortItem("FldFathers", "نام پدر", false),
                new SortItem("Sex", "جنسیت", false),
                new SortItem("FldShSh", "شماره شناسنامه", false),
                new SortItem("Tel2", "تلفن همراه", false),
                new SortItem("Tel1", "تلفن", false),
                new SortItem("Price", "قیمت"),
                new SortItem("Fax", "فکس", false),
                new SortItem("Email", "پست الکترونیک", false),
                new SortItem("PostalCode", "کد پستی", false),
                new SortItem("LastUpdateBy", "کاربر", false),
                new SortItem("Description", "توضیحات", true),
                new SortItem("MasirHarActions.LogTime", "تاریخ ثبت", true),
            };

        /// <summary>
        /// Sort options keyed by FullName and SumPrice, the columns used for per-person totals.
        /// </summary>
        public static SortItem[] SortItemsPersonSum = new SortItem[]
            {
                new SortItem("FullName", "نام و نام خانوادگی", true),
                new SortItem("SumPrice", "جمع مبلغ", true),
            };
    }
}
