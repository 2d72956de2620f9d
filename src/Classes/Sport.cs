/*
 * Maps rows of the Sport table to Sport objects and back, using OleDb and the shared DataAccess
 * helpers. The read and delete methods open the shared main connection with Utils.OpenConnection,
 * build SQL text, and close the connection when done. Reads turn each row into a Sport through
 * ReadSport. Writes pass the column list from BuildQueryFields to the DataAccess insert and update
 * helpers. Deletion can first run CanDelete, which combines a default-record check with a lookup
 * in the Class table.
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
    public class Sport : IEntity
    {

        /// <summary>
        /// Backing field for the ID property; it holds the SportID column value.
        /// </summary>
        private int Id;
        private string _name;
        private bool _status;
        private DateTime _regTime;
        private DateTime _editTime;
        /// <summary>
        /// Filled by ReadSport with only the id from the UserId column and an empty name.
        /// </summary>
        private User _userInfo;

        public int ID
        {
            get { return Id; }
            set { Id = value; }
        }

        /// <summary>
        /// نام رشته ورزشی
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public DateTime RegTime
        {
            get { return _regTime; }
            set { _regTime = value; }
        }

        public DateTime EditTime
        {
            get { return _editTime; }
            set { _editTime = value; }
        }

        public User UserInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }

        #region Constructors

        /// <summary>
        /// Parameterless constructor so object initializers, as in ReadSport, can set the other
        /// properties.
        /// </summary>
        public Sport()
        {
        }

        public Sport(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Lists only sports whose Status is true.
        /// </summary>
        public static List<Sport> GetList()
        {
            return Sport.GetList(new SearchFilter() { Status = true });
        }

        /// <summary>
        /// دریافت فهرست رشته های ورزشی
        /// </summary>
        /// <param name="status">وضعیت رشته ورزشی</param>
        /// <returns>لیست رشته های ورزشی</returns>
        public static List<Sport> GetList(Nullable<bool> status)
        {
            return Sport.GetList(new SearchFilter() { Status = status });
        }

        /// <summary>
        /// دریافت فهرست رشته های ورزشی
        /// </summary>
        /// <param name="sf">SearchFilter</param>
        /// <returns>لیست رشته های ورزشی</returns>
        public static List<Sport> GetList(SearchFilter sf)
        {
            // Every GetList overload ends here; the connection is opened before the query and
            // closed after the reader is drained.
            List<Sport> items = new List<Sport>();
            Utils.OpenConnection();

            string strQuery = "SELECT SportID, Name, Status, RegTime, EditTime, UserId FROM Sport";

            // فیلتر وضعیت
            strQuery += ((sf.Status.HasValue == false) ? "" : string.Format(" WHERE {0} = {1}", "Status", sf.Status));
            // The sort clause is appended after the optional WHERE, with Name and true passed as
            // arguments; its exact text is built by AcademyDataService.
            strQuery += AcademyDataService.BuildSortClause("Name", true, sf);

            System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand(strQuery, DataAccess.MainConnection);
            System.Data.OleDb.OleDbDataReader reader = comm.ExecuteReader();
            while (reader.Read())
            {
                // ReadSport casts each column directly, so a row with a null in any read column
                // would throw InvalidCastException.
                items.Add(Sport.ReadSport(reader));
            }
            reader.Close();
            DataAccess.MainConnection.Close();

            return items;
        }

        /// <summary>
        /// Returns null when no row matches; if several rows match, only the first is read.
        /// </summary>
        public static Sport Get(int id)
        {
            Sport item = null;
            Utils.OpenConnection();
            string strQuery = "SELECT SportID, Name, Status, RegTime, EditTime, UserId FROM Sport WHERE SportID=" + id.ToString();
            System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand(strQuery, DataAccess.MainConnection);
            System.Data.OleDb.OleDbDataReader reader = comm.ExecuteReader();
            if (reader.Read())
            {
                item = Sport.ReadSport(reader);
            }
            reader.Close();
            DataAccess.MainConnection.Close();
            return item;
        }

        /// <summary>
        /// Returns the id produced by InsertWithNewId, while InsertPartial returns nothing.
        /// </summary>
        public static int Insert(Sport item)
        {
            return DataAccess.InsertWithNewId(Sport.BuildQueryFields(item, false), "Sport");
        }

        public static void InsertPartial(Sport item)
        {
            DataAccess.InsertRecord(Sport.BuildQueryFields(item, false), "Sport");
        }

        /// <summary>
        /// Update writes the same column list as Insert, passed to UpdateRecord, and returns its
        /// integer result.
        /// </summary>
        public static int Update(Sport item)
        {
            return DataAccess.UpdateRecord(Sport.BuildQueryFields(item, true), "Sport");
        }

        public static void UpdatePartial(Sport item)
        {
            DataAccess.UpdateRecordCore(Sport.BuildQueryFields(item, true), "Sport");
        }

        /// <summary>
        /// Deletes with check set to false, so CanDelete is skipped and the returned state is
        /// discarded.
        /// </summary>
        public static void Delete(int id)
        {
            Sport.Delete(id, false);
        }

        public static SportDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();
            SportDeleteState result = SportDeleteState.OK;
            // With check false, result stays OK and the DELETE always runs.
            if (check == true)
            {
                result = Sport.CanDelete(id);
            }
            if (result == SportDeleteState.OK)
            {
                DataAccess.ExecuteNonQuery3("DELETE FROM Sport WHERE SportID=" + id.ToString());
            }
            DataAccess.MainConnection.Close();
            return result;
        }

        /// <summary>
        /// بررسی تکراری بودن نام رشته ورزشی
        /// </summary>
        /// <param name="id">ای دی رشته ورزشی</param>
        /// <param name="name">نام رشته ورزشی</param>
        /// <returns>تکراری یا خیر</returns>
        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists("Sport", "Name",
                name.Trim(), "SportID", id);
        }

        /// <summary>
        /// Flips Status in one UPDATE using NOT, so the current value never has to be read first.
        /// </summary>
        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3(
                string.Format("UPDATE [{0}] SET [{1}] = NOT [{1}] WHERE [{2}] = {3}"
                , "Sport", "Status", "SportID", id));
            DataAccess.MainConnection.Close();
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// The reader must expose SportID, Name, Status, RegTime, EditTime and UserId typed as int,
        /// string, bool, DateTime, DateTime and int, as the casts require.
        /// </summary>
        private static Sport ReadSport(System.Data.OleDb.OleDbDataReader reader)
        {
            Sport item = new Sport((int)reader["SportID"], reader["Name"].ToString())
            {
                Status = (bool)reader["Status"],
                RegTime = (DateTime)reader["RegTime"],
                EditTime = (DateTime)reader["EditTime"],
                UserInfo = new User((int)reader["UserId"], "")
            };
            return item;
        }

        /// <summary>
        /// لیستی از فیلد های کوئری را دریافت می کند
        /// </summary>
        /// <param name="isUpdate">به روز رسانی باشد یا ویرایش</param>
        /// <returns>فهرست فیلد های کوئری</returns>
        private static List<DBQueryField> BuildQueryFields(Sport item, bool isUpdate)
        {
            // Four columns are listed: SportID, Name, EditTime stamped with the current time, and
            // UserId from User.CurrentUser. Status and RegTime are not among them, and the list is
            // built the same way whatever isUpdate is.
            List<DBQueryField> DBFieldList = new List<DBQueryField>
            {
                new DBQueryField("SportID", item.ID, DBDataType.Integer)
                , new DBQueryField("Name", item.Name, DBDataType.String)
                , new DBQueryField("EditTime", DateTime.Now, DBDataType.Now)
                , new DBQueryField("UserId", User.CurrentUser.ID, DBDataType.Integer)
            };
            return DBFieldList;
        }

        /// <summary>
        /// Sortable columns offered to callers; only the Status entry carries a label.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]{
            new SortItem("Status", "وضعیت", false),
            new SortItem("Name", "", false),
            new SortItem("RegTime", "", false)
        };

        /// <summary>
        /// بررسی اینکه رشته ورزشی بتواند حذف شود
        /// </summary>
        /// <param name="id">ای دی رشته ورزشی</param>
        /// <returns>SportDeleteState instance</returns>
        public static SportDeleteState CanDelete(int id)
        {
            // The flag from EnsureConnectionOpen is handed to CloseConnectionIfOpened, so both
            // calls must stay paired.
            bool opened = AppHelpers.EnsureConnectionOpen();
            SportDeleteState rt =
                ((id == 1) ? SportDeleteState.IsDefault : SportDeleteState.OK); // اگر ای دی 1 بود
            // The two checks are OR-ed together: for id 1 with classes attached, rt becomes
            // IsDefault | HasClass, so a caller can see both reasons at once.
            rt |= ((Sport.HasClass(id) == true) ? SportDeleteState.HasClass : SportDeleteState.OK);
            AppHelpers.CloseConnectionIfOpened(opened);
            return rt;
        }

        /// <summary>
        /// بررسی وابستگی به کلاس
        /// </summary>
        /// <param name="id">ای دی ورزش</param>
        /// <returns>وابسته یا خیر</returns>
        public static bool HasClass(int id)
        {
            // Looks for any Class row whose SportID equals id.
            return DataAccess.CheckFactorExists("Class", "SportID", id);
        }

        #endregion

    }
}
