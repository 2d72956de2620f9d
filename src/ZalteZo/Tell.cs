/*
 * Represents a contact record (name, phone, mobile, fax, group, description, timestamps and owning
 * user) and stores it in the Tell table through OleDb and the DataAccess helpers. Reads open the
 * shared main connection, join Tell to USERS, map each row through GetFromReader and close the
 * connection again. Writes build a column list with GetDBItems and pass it to a DataAccess insert
 * or update routine. Excel import is two steps: ImportExcel fills the static xlsxData and shows
 * the wizard, and ImportDataSave, given to ExcelData as its save routine, reads the Ignored flags
 * from that same xlsxData, so it needs ImportExcel to have run first.
 */
namespace ZalteZo
{
    using AcademyDataAccess;
    using AccountingData;
    using ValdaLor.Classes;
    using ValdaLor.Code;
    using ValdaLor.Forms;
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;
    using global::Tools;

    public class Tell : IEntity
    {
        private int _ID;
        private string _Name;
        private string _Phone;
        private string _Mobile;
        private string _Fax;
        private string _Group;
        private string _Desc;
        private DateTime _RegTime;
        private DateTime _EditTime;
        private User _UserInfo;
        /// <summary>
        /// Holds the field layout of the import in progress; ImportDataSave reads it, so it must be
        /// assigned before the save routine runs.
        /// </summary>
        private static ExcelData xlsxData;
        /// <summary>
        /// First arguments are sort expressions, including USERS.[Name] from the joined user table;
        /// second arguments are the display labels.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[] {
            new SortItem("ID", "شماره", false),
            new SortItem("Name", "نام", false),
            new SortItem("Phone", "تلفن", true),
            new SortItem("Mobile", "همراه", true),
            new SortItem("RegTime", "زمان ثبت", true),
            new SortItem("EditTime", "زمان ویرایش", true),
            new SortItem("USERS.[Name]", "کاربر", true),
            new SortItem("Jalali_EditTime", "زمان آخرین ویرایش", true) };

        public int ID { get { return _ID; } set { _ID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public string Fax { get { return _Fax; } set { _Fax = value; } }
        public string Group { get { return _Group; } set { _Group = value; } }
        public string Desc { get { return _Desc; } set { _Desc = value; } }
        public DateTime RegTime { get { return _RegTime; } set { _RegTime = value; } }
        public DateTime EditTime { get { return _EditTime; } set { _EditTime = value; } }
        public User UserInfo { get { return _UserInfo; } set { _UserInfo = value; } }

        public Tell()
        {
        }

        /// <summary>
        /// Sets only ID and Name; every other property keeps its default (null strings,
        /// DateTime.MinValue, no user).
        /// </summary>
        public Tell(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        public static List<Tell> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<Tell> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }

        public static List<Tell> GetList(string group)
        {
            return GetList(new SearchFilter() { GroupName = group });
        }

        /// <summary>
        /// Builds one SELECT and reads every matching row. The INNER JOIN drops Tell rows whose
        /// UserIDFK has no USERS row. BuildSortClause appends the ordering from sf, with Tell.Name
        /// given as its default column.
        /// </summary>
        public static List<Tell> GetList(SearchFilter sf)
        {
            List<Tell> list = new List<Tell>();
            Utils.OpenConnection();
            string query = "SELECT Tell.*,USERS.Name FROM ([Tell] INNER JOIN USERS ON Tell.UserIDFK = USERS.ID)";
            // A null or empty GroupName adds no WHERE clause, so all groups are returned.
            query += string.IsNullOrEmpty(sf.GroupName) ? "" : " WHERE [Group]=?";
            query += AcademyDataService.BuildSortClause("Tell.Name", false, sf);
            OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
            if (!string.IsNullOrEmpty(sf.GroupName))
            {
                // OleDb binds the ? placeholders by position, so this single parameter fills the
                // single ? above; its name is not matched.
                cmd.Parameters.AddWithValue("@Group", sf.GroupName);
            }
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetFromReader(dr));
            }
            // The reader is closed before the connection, because the connection cannot close
            // cleanly while a reader is still open on it.
            dr.Close();
            DataAccess.MainConnection.Close();
            return list;
        }

        /// <summary>
        /// A NULL Group comes back as an empty string, because DBNull.ToString returns "".
        /// </summary>
        public static List<string> GetGroups()
        {
            List<string> list = new List<string>();
            Utils.OpenConnection();
            string query = "SELECT DISTINCT [Group] FROM [Tell]";
            OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(dr["Group"].ToString());
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return list;
        }

        /// <summary>
        /// Returns null when no row has this ID or when its user is missing from USERS. The id is
        /// an int, so formatting it into the SQL yields only digits.
        /// </summary>
        public static Tell Get(int id)
        {
            Tell ret = null;
            Utils.OpenConnection();
            string query = string.Format("SELECT [{0}].*, USERS.Name FROM [{0}], USERS WHERE [{0}].UserIDFK=USERS.ID AND [{0}].[{1}]={2}", "Tell", "ID", id);
            OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                ret = GetFromReader(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return ret;
        }

        public static int Insert(Tell item)
        {
            return DataAccess.InsertWithNewId(GetDBItems(item, false), "Tell");
        }

        /// <summary>
        /// Inserts with the ID already set on item and returns nothing; the Excel import picks IDs
        /// itself through this path.
        /// </summary>
        public static void InsertPartial(Tell item)
        {
            DataAccess.InsertRecord(GetDBItems(item, false), "Tell");
        }

        public static int Update(Tell item)
        {
            return DataAccess.UpdateRecord(GetDBItems(item, true), "Tell");
        }

        /// <summary>
        /// Builds the same column list as Update, but through UpdateRecordCore, and discards the
        /// result.
        /// </summary>
        public static void UpdatePartial(Tell item)
        {
            DataAccess.UpdateRecordCore(GetDBItems(item, true), "Tell");
        }

        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// b carries the state returned by EnsureConnectionOpen and is handed back to
        /// CloseConnectionIfOpened afterwards. CanDelete returns OK for every id, so passing
        /// check=true still deletes.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            bool b = AppHelpers.EnsureConnectionOpen();
            DeleteStates rcode = DeleteStates.OK;
            if (check) rcode = CanDelete(id);
            if (rcode == DeleteStates.OK)
            {
                DataAccess.ExecuteNonQuery3(string.Format("DELETE FROM [{0}] WHERE [{1}]={2}", "Tell", "ID", id));
            }
            AppHelpers.CloseConnectionIfOpened(b);
            return rcode;
        }

        /// <summary>
        /// Trims the name before the lookup; a null name throws NullReferenceException at Trim.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists("Tell", "Name", name.Trim(), "ID", id);
        }

        /// <summary>
        /// The DateTime casts throw InvalidCastException when RegTime or EditTime is NULL. UserInfo
        /// receives only the foreign-key id and an empty name.
        /// </summary>
        private static Tell GetFromReader(OleDbDataReader dr)
        {
            Tell ret = new Tell((int)dr["ID"], dr["Name"].ToString()) {
                Phone = dr["Phone"].ToString(),
                Mobile = dr["Mobile"].ToString(),
                Fax = dr["Fax"].ToString(),
                Group = dr["Group"].ToString(),
                Desc = dr["Desc"].ToString(),
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserIDFK"], "")
            };
            return ret;
        }

        /// <summary>
        /// RegTime is not in the list, so inserts and updates never write it. EditTime is always
        /// the current time. UserIDFK comes from User.CurrentUser, so every save credits the
        /// logged-in user, and a null CurrentUser throws.
        /// </summary>
        private static List<DBQueryField> GetDBItems(Tell a, bool partial)
        {
            List<DBQueryField> items = new List<DBQueryField>
            {
                new DBQueryField("ID", a.ID, DBDataType.Integer),
                new DBQueryField("Name", a.Name, DBDataType.StringTrim),
                new DBQueryField("Phone", a.Phone, DBDataType.StringTrim),
                new DBQueryField("Mobile", a.Mobile, DBDataType.StringTrim),
                new DBQueryField("Fax", a.Fax, DBDataType.StringTrim),
                new DBQueryField("Group", a.Group, DBDataType.StringTrim),
                new DBQueryField("Desc", a.Desc, DBDataType.String),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserIDFK", User.CurrentUser.ID, DBDataType.Integer)
            };
            return items;
        }

        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        /// <summary>
        /// The first row holds the column headers and the second row holds the positions 0 to 5.
        /// ImportDataSave reads row.Values[0..5] and Fields[2..5] by this same order, so keep all
        /// three lists aligned.
        /// </summary>
        public static void ImportExcel()
        {
            string[,] excelData = new string[,] {
                { "گروه", "عنوان", "تلفن", "همراه", "فکس", "توضیحات" },
                { "0", "1", "2", "3", "4", "5"}
            };
            xlsxData = new ExcelData(excelData, ImportDataSave);
            xlsxData.Fields.Add(new ExcelField("گروه", false, "", null, ExcelDataType.String, ""));
            xlsxData.Fields.Add(new ExcelField("عنوان", false, "", null, ExcelDataType.String, ""));
            xlsxData.Fields.Add(new ExcelField("تلفن", true, "", null, ExcelDataType.String, ""));
            xlsxData.Fields.Add(new ExcelField("همراه", true, "", null, ExcelDataType.String, ""));
            xlsxData.Fields.Add(new ExcelField("فکس", true, "", null, ExcelDataType.String, ""));
            xlsxData.Fields.Add(new ExcelField("توضیحات", true, "", null, ExcelDataType.String, ""));
            ExcelImportWizardForm form = new ExcelImportWizardForm(xlsxData);
            form.ShowDialog();
        }

        /// <summary>
        /// Loads all existing records once and matches each valid sheet row to them by name. The
        /// comparison is an exact, case-sensitive match of the trimmed sheet name against the
        /// stored Name. Rows added in this batch are not added to items, so a name that appears
        /// twice in the sheet is inserted twice.
        /// </summary>
        private static bool ImportDataSave(List<ExcelRow> rows, bool update)
        {
            List<Tell> items = Tell.GetList();
            Utils.OpenConnection();
            int newId = 1;
            try
            {
                // New IDs continue from the current maximum: with a maximum of 41, the rows get
                // 42, 43 and so on. On an empty table max returns DBNull, the cast throws, the
                // exception is swallowed, and numbering starts at 1.
                newId = (int)DataAccess.ExecuteScalar3("SELECT max([ID]) FROM [Tell]") + 1;
            }
            catch { }
            foreach (ExcelRow row in rows.Where(t => t.IsValid))
            {
                try
                {
                    string nname = row.Values[1].ToString().Trim();
                    Tell oldItem = items.Find(tt => tt.Name == nname);
                    if (oldItem == null)
                    {
                        // The record stores the untrimmed sheet value, even though the match used
                        // the trimmed one.
                        Tell item = new Tell(newId++, (string)row.Values[1]) {
                            Group = (string)row.Values[0],
                            Phone = (string)row.Values[2],
                            Mobile = (string)row.Values[3],
                            Fax = (string)row.Values[4],
                            Desc = (string)row.Values[5]
                        };
                        InsertPartial(item);
                        row.AddResult = AddDBResult.Insert;
                    }
                    else
                    {
                        if (update)
                        {
                            // Keeps the existing ID. Each column the user marked Ignored is passed
                            // as null instead of the sheet value, while Group and Name are always
                            // taken from the sheet.
                            Tell nitem = new Tell(oldItem.ID, (string)row.Values[1]) {
                                Group = (string)row.Values[0],
                                Phone = xlsxData.Fields[2].Ignored ? null : (string)row.Values[2],
                                Mobile = xlsxData.Fields[3].Ignored ? null : (string)row.Values[3],
                                Fax = xlsxData.Fields[4].Ignored ? null : (string)row.Values[4],
                                Desc = xlsxData.Fields[5].Ignored ? null : (string)row.Values[5]
                            };
                            UpdatePartial(nitem);
                            row.AddResult = AddDBResult.Update;
                        }
                        else
                        {
                            row.AddResult = AddDBResult.Ignored;
                        }
                    }
                }
                catch
                {
                    // Any exception marks only this row as failed, with a generic message, and the
                    // loop moves on to the next row.
                    row.AddResult = AddDBResult.Fail;
                    row.Desc = "خطای نامشخص";
                }
            }
            DataAccess.MainConnection.Close();
            // Returns true for every batch, whatever the results of the individual rows.
            return true;
        }
    }
}
