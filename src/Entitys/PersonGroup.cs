/*
 * Maps person-group records between the personsgroup table and PersonGroup objects. Reads go
 * through ReadData, and writes go through GetQueryFields, which builds the DBQueryField list that
 * the DataAccess insert and update helpers consume. Most methods open the shared
 * DataAccess.MainConnection through Utils.OpenConnection and close it themselves when done. The
 * duplicate and delete-check helpers instead use AppHelpers.EnsureConnectionOpen and pass its flag
 * back to CloseConnectionIfOpened. Deletion can first run CanDelete, which reports the reasons a
 * group must stay as combined PersonGroupDeleteState flags.
 */
using System;
using System.Collections.Generic;

using ValdaLor.Code;
using ValdaLor.Classes;
using AccountingData;
using AcademyDataAccess;
using Tools;

namespace ZalteZo
{
    /// <summary>
    /// نمایانگر یک گروه اشخاص
    /// </summary>
    public class PersonGroup : IEntity
    {
        #region Member Variables
        int _id;
        string _name;
        string _desc;
        bool _status;
        DateTime _regtime;
        DateTime _edittime;
        /// <summary>
        /// Filled by ReadData from reg_by with only the user id and an empty name.
        /// </summary>
        User _userinfo;
        #endregion

        #region Properties
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        public bool Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public DateTime RegTime
        {
            get { return _regtime; }
            set { _regtime = value; }
        }
        public DateTime EditTime
        {
            get { return _edittime; }
            set { _edittime = value; }
        }
        public User UserInfo
        {
            get { return _userinfo; }
            set { _userinfo = value; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns the name, so list and combo controls bound to groups display it directly.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region Constructors
        public PersonGroup()
        {
        }
        /// <summary>
        /// Sets only ID and Name; Status, times and UserInfo keep their defaults until set.
        /// </summary>
        public PersonGroup(int id,string name)
        {
            ID = id;
            Name = name;
        }
        #endregion

        #region Getting List
        /// <summary>
        /// بدست آوردن لیست گروه های اشخاص
        /// </summary>
        public static List<PersonGroup> GetList()
        {
            return GetList(new SearchFilter());
        }
        /// <summary>
        /// Reads every row of personsgroup; the SearchFilter only affects the ORDER BY text
        /// returned by BuildSortClause, with "id" and true passed as its first two arguments.
        /// </summary>
        public static List<PersonGroup> GetList(SearchFilter sf)
        {
            List<PersonGroup> ret = new List<PersonGroup>();

            Utils.OpenConnection();

            string cmd = "SELECT * FROM personsgroup";
            cmd += AcademyDataService.BuildSortClause("id", true, sf);

            System.Data.OleDb.OleDbCommand cm = new System.Data.OleDb.OleDbCommand(cmd, DataAccess.MainConnection);
            System.Data.OleDb.OleDbDataReader r = cm.ExecuteReader();
            while (r.Read())
            {
                ret.Add(ReadData(r));
            }
            // The reader is closed before the shared connection so the connection close does not
            // leave a reader pending.
            r.Close();
            DataAccess.MainConnection.Close();
            return ret;
        }
        #endregion

        #region Getting An Object
        /// <summary>
        /// بدست آوردن یک گروه اشخاص
        /// </summary>
        /// <param name="id">کد گروه اشخاص</param>
        public static PersonGroup Get(int id)
        {
            PersonGroup ret = null;

            Utils.OpenConnection();

            // The int id is formatted straight into the WHERE clause.
            string cmd = string.Format("SELECT * FROM {0} WHERE {1} = {2}", "personsgroup", "id", id);
            System.Data.OleDb.OleDbCommand cm = new System.Data.OleDb.OleDbCommand(cmd, DataAccess.MainConnection);
            System.Data.OleDb.OleDbDataReader r = cm.ExecuteReader();

            // Only the first matching row is read; when no row has this id the method returns
            // null.
            if (r.Read())
            {
                ret = ReadData(r);
            }
            r.Close();
            DataAccess.MainConnection.Close();

            return ret;
        }
        #endregion

        #region CRUD Operations
        /// <summary>
        /// درج یک گروه اشخاص جدید
        /// </summary>
        /// <param name="item">شی گروه اشخاص مربوطه</param>
        public static int Insert(PersonGroup item)
        {
            // Returns the int produced by DataAccess.InsertWithNewId, while InsertPartial below
            // uses InsertRecord and returns nothing.
            return DataAccess.InsertWithNewId(GetQueryFields(item, false), "personsgroup");
        }
        public static void InsertPartial(PersonGroup item)
        {
            DataAccess.InsertRecord(GetQueryFields(item, false), "personsgroup");
        }
        /// <summary>
        /// ویرایش یک گروه اشخاص
        /// </summary>
        /// <param name="item">شی گروه اشخاص مربوطه</param>
        public static int Update(PersonGroup item)
        {
            // Passes true as the mode argument, where Insert passes false; the field list also
            // carries id, which identifies the row.
            return DataAccess.UpdateRecord(GetQueryFields(item, true), "personsgroup");
        }
        public static void UpdatePartial(PersonGroup item)
        {
            DataAccess.UpdateRecordCore(GetQueryFields(item, true), "personsgroup");
        }

        /// <summary>
        /// حذف یک گروه اشخاص
        /// </summary>
        /// <param name="id">کد گروه اشخاص</param>
        public static void Delete(int id)
        {
            // Passes false, so CanDelete is skipped and the row is deleted without checks.
            Delete(id, false);
        }
        public static PersonGroupDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();

            PersonGroupDeleteState state = PersonGroupDeleteState.OK;

            // CanDelete runs on the connection already opened above and closes it only if it
            // opened it itself.
            if (check)
            {
                state = CanDelete(id);
            }

            // Any state other than OK, whether Default, HavePerson or both, leaves the row in
            // place and is returned to the caller.
            if (state == PersonGroupDeleteState.OK)
            {
                DataAccess.ExecuteNonQuery3(string.Format("DELETE FROM {0} WHERE {1} = {2}", "personsgroup", "id", id));
            }

            DataAccess.MainConnection.Close();

            return state;
        }
        #endregion

        #region Duplication
        /// <summary>
        /// Counts rows whose name equals the given text exactly. A null name is searched as an
        /// empty string, and each single quote is doubled so that "O'Neil" becomes 'O''Neil' inside
        /// the SQL literal. Any exception, including a failed cast of the scalar to int, is
        /// swallowed and the method returns 0.
        /// </summary>
        public static int DuplicateCount(string name)
        {
            bool opened = AppHelpers.EnsureConnectionOpen();

            int ret = 0;
            try
            {
                ret = (int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM personsgroup WHERE name = '" + (name ?? "").Replace("'", "''") + "'");
            }
            catch
            {
            }

            AppHelpers.CloseConnectionIfOpened(opened);
            return ret;
        }

        /// <summary>
        /// بررسی وجود یک گروه اشخاص با نام مشخص
        /// </summary>
        /// <param name="id">کد گروه اشخاص</param>
        /// <param name="name">نام گروه اشخاص</param>
        public static bool CheckDuplicate(int id, string name)
        {
            // name.Trim() throws NullReferenceException on a null name; the trimmed name is
            // checked together with the id column and this id.
            return DataAccess.RecordExists("personsgroup", "name", name.Trim(), "id", id);
        }
        #endregion

        #region Others
        /// <summary>
        /// خواندن یک گروه اشخاص از یک رکورد
        /// </summary>
        private static PersonGroup ReadData(System.Data.OleDb.OleDbDataReader r)
        {
            // The direct casts need non-null status, reg_time and edit_time values of the exact
            // types; a DBNull there throws InvalidCastException. Desc is not read from the row.
            PersonGroup item = new PersonGroup((int)r["id"], r["name"].ToString()){Status = (bool)r["status"], RegTime = (DateTime)r["reg_time"], EditTime = (DateTime)r["edit_time"], UserInfo = new User((int)r["reg_by"], "")};
            return item;
        }
        private static List<DBQueryField> GetQueryFields(PersonGroup item, bool mode)
        {
            // The name is trimmed before saving, edit_time is stamped with DateTime.Now, and
            // reg_by is set to the id of User.CurrentUser at call time.
            List<DBQueryField> list = new List<DBQueryField>(){new DBQueryField("id", item.ID, DBDataType.Integer), new DBQueryField("name", item.Name.Trim(), DBDataType.String), new DBQueryField("edit_time", DateTime.Now, DBDataType.Now), new DBQueryField("reg_by", User.CurrentUser.ID, DBDataType.Integer)};
            return list;
        }
        
        /// <summary>
        /// Returns flags combined with bitwise OR, so one result can report several reasons at
        /// once. For example, id 1 with linked persons gives Default | HavePerson.
        /// </summary>
        public static PersonGroupDeleteState CanDelete(int id)
        {
            bool opened = AppHelpers.EnsureConnectionOpen();

            // Group id 1 is marked Default and starts from that state instead of OK.
            PersonGroupDeleteState ret = id == 1 ? PersonGroupDeleteState.Default : PersonGroupDeleteState.OK;

            ret |= HasPerson(id) ? PersonGroupDeleteState.HavePerson : PersonGroupDeleteState.OK;

            AppHelpers.CloseConnectionIfOpened(opened);

            return ret;
        }

        /// <summary>
        /// Checks the Person table's GroupID column for this group id.
        /// </summary>
        public static bool HasPerson(int id)
        {
            return DataAccess.CheckFactorExists("Person", "GroupID", id);
        }
        #endregion

        /// <summary>
        /// Sort choices offered for groups: registration time, id and name, each with a display
        /// label and a bool flag.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]{new SortItem("reg_time", "تاریخ ثبت", false), new SortItem("id", "کد", true), new SortItem("name", "نام", true)};
    }
}
