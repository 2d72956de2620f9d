/*
 * Reads and writes rows of the Forming table through OleDb and turns them into Forming objects.
 * Every list overload builds a SearchFilter and passes it to GetList(SearchFilter), which runs one
 * query and converts each row with the private Get(reader); Get(int) reads a single row the same
 * way. Inserts and updates pass the column list from GetFields to DataAccess helpers. Delete
 * removes FormingDetail rows before the Forming row itself. The read and delete paths open the
 * shared connection with Utils.OpenConnection and close DataAccess.MainConnection when they
 * finish.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.Common;
using ValdaLor.Code;
using ValdaLor.Classes;
using System.Windows.Forms;
using AccountingData;
using AcademyDataAccess;

namespace ZalteZo
{
    /// <summary>
    /// One Forming record: its class, date, description, audit times and the user who last saved
    /// it.
    /// </summary>
    public class Forming : IEntity
    {
        #region Items
        private int _id;
        private string _name;
        private Class _classInfo;
        private DateTime _date;
        private string _desc;
        private DateTime _regTime;
        private DateTime _editTime;
        private User _userInfo;
        private bool _deleted;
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
        public Class ClassInfo
        {
            get { return _classInfo; }
            set { _classInfo = value; }
        }
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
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
        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }
        #endregion
        #region Constructors
        public Forming()
        {
        }
        public Forming(int id, string name)
        {
            ID = id;
            Name = name;
        }
        #endregion
        #region Methods
        public override string ToString()
        {
            return Name;
        }

        #endregion
        #region List operation methods
        /// <summary>
        /// An empty SearchFilter adds no class filter here, and the sort falls back to the default
        /// given in GetList(SearchFilter).
        /// </summary>
        public static List<Forming> GetList()
        {
            return GetList(new SearchFilter());
        }
        public static List<Forming> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter()
            {
                DateFrom = from,
                DateTo = to,
            });
        }
        /// <summary>
        /// A null classID adds no class condition, so this returns the same rows as the
        /// two-argument date overload.
        /// </summary>
        public static List<Forming> GetList(DateTime? from, DateTime? to, int? classID)
        {
            return GetList(new SearchFilter()
            {
                DateFrom = from,
                DateTo = to,
                ClassID = classID,
            });
        }
        public static List<Forming> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter()
            {
                Sort1 = sort,
                SortAsc1 = asc,
            });
        }
        public static List<Forming> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter()
            {
                Sort1 = sort,
                SortAsc1 = asc,
                DateFrom = from,
                DateTo = to,
            });
        }
        public static List<Forming> GetList(SearchFilter sf)
        {
            List<Forming> list = new List<Forming>();
            //در اینجا کد جهت اجرای دستور آزاد sqlی و قرار دادن رکوردها در لیست نوشته می شود
            Utils.OpenConnection();
            // The Class_title column comes from a subquery on Class, because Get(reader) needs it
            // to build ClassInfo. WHERE_AND_DATE is not valid SQL by itself; this text only runs
            // after Utils.GetDateCmd receives it along with the a.Date column and the date range.
            string sql = @"SELECT
a.Forming_id ,
a.Title ,
a.Class_id , (SELECT Name FROM Class WHERE ClassID=a.Class_id) AS Class_title,
a.[Date] ,
a.[Desc] ,
a.Deleted ,
a.RegTime ,
a.EditTime ,
a.User_id
FROM Forming a WHERE a.Forming_id IN (SELECT a.Forming_id FROM Forming a WHERE_AND_DATE)";
            // This condition is added after the subquery's closing bracket, so it filters the
            // outer rows. For example, ClassID 5 appends " AND a.Class_id=5", and a null ClassID
            // appends nothing.
            sql += sf.ClassID.HasValue ? string.Format(@" AND a.Class_id={0}", sf.ClassID) : "";
            // a.[Date] and false are passed as the default column and direction. Any Sort1 or
            // SortAsc1 set by the overloads travels inside sf.
            sql += AcademyDataService.BuildSortClause("a.[Date]", false, sf);
            OleDbCommand Cmd = Utils.GetDateCmd(sql, "a.Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = Cmd.ExecuteReader();
            while (dr.Read())
            {
                //باید یک آبجکت از این کلاس ایجاد شود
                //و به لیست موردنظر اضافه شود
                list.Add(Get(dr));
            }
            // The reader is closed before the shared connection, so the next caller finds
            // MainConnection free.
            dr.Close();
            DataAccess.MainConnection.Close();
            return list;
        }
        #endregion
        #region Single operation methods
        /// <summary>
        /// Returns null when no row has this id. Because id is an int, only digits are joined into
        /// the SQL text.
        /// </summary>
        public static Forming Get(int id)
        {
            Forming item = null;
            //در اینجا کد جهت خواندن یک رکورد و تبدیل آن به آبجکت و بازگرداندن نوشته می شود
            Utils.OpenConnection();
            string sql = @"SELECT a.*, (SELECT Name FROM Class WHERE ClassID=a.Class_id) AS Class_title FROM Forming a
WHERE Forming_id=" + id.ToString();
            OleDbCommand Cmd = new OleDbCommand(sql, DataAccess.MainConnection);
            OleDbDataReader dr = Cmd.ExecuteReader();
            if (dr.Read())
            {
                item = Get(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }
        /// <summary>
        /// GetFields supplies Forming_id, Class_id, Date, Desc, EditTime and User_id; the value
        /// returned is the id that DataAccess.InsertWithNewId gives back.
        /// </summary>
        public static int Insert(Forming item)
        {
            int id = DataAccess.InsertWithNewId(GetFields(item, false), "Forming");
            return id;
        }
        public static void InsertPartial(Forming item)
        {
            DataAccess.InsertRecord(GetFields(item, false), "Forming");
        }
        public static int Update(Forming item)
        {
            int result = DataAccess.UpdateRecord(GetFields(item,true), "Forming");
            return result;
        }
        public static void UpdatePartial(Forming item)
        {
            DataAccess.UpdateRecordCore(GetFields(item, true), "Forming");
        }
        public static void Delete(int id)
        {
            Delete(id, false);
        }
        /// <summary>
        /// When check is false, CanDelete is skipped and ds stays OK, so both deletes run.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            DeleteStates ds = DeleteStates.OK;
            if (check)
            {
                ds = CanDelete(id);
            }
            if (ds == DeleteStates.OK)
            {
                // Detail rows that point at this Forming are removed first, and the Forming row
                // itself is removed after them.
                DataAccess.ExecuteNonQuery3(@"DELETE FROM FormingDetail WHERE FormingID=" + id.ToString());
                DataAccess.ExecuteNonQuery3(@"DELETE FROM Forming WHERE Forming_id=" + id.ToString());
            }
            DataAccess.MainConnection.Close();
            return ds;
        }
        /// <summary>
        /// The name is trimmed before it is compared with the Title column, so a null name throws
        /// here. The id is passed along with Forming_id.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists("Forming", "Title", name.Trim(), "Forming_id", id);
        }
        #endregion
        #region Utility methods
        /// <summary>
        /// Every cast below throws if its column is DBNull. Class_title is not a column of Forming,
        /// so the query that feeds this reader has to add it, as both queries here do. UserInfo
        /// gets only the id and an empty name.
        /// </summary>
        private static Forming Get(OleDbDataReader dr)
        {
            //بهتر است ابتدا مانند خط زیر یک آبجکت بدون مطالب جزیی ایجاد گردد و بعداً اگر مورد نیاز بود ویژگی های آن تکمیل شود
            Forming item = new Forming((int)dr["Forming_id"], "")
            {
                ClassInfo = new Class((int)dr["Class_id"], dr["Class_title"].ToString()),
                Date = (DateTime)dr["Date"],
                Desc = dr["Desc"].ToString(),
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["User_id"], "")
            };
            return item;
        }
        /// <summary>
        /// ClassInfo must not be null, or reading a.ClassInfo.ID throws. EditTime is always stamped
        /// with the current time and User_id with User.CurrentUser, whatever the object holds.
        /// RegTime, Deleted and Name are not part of this list.
        /// </summary>
        private static List<DBQueryField> GetFields(Forming a, bool both)
        {
            List<DBQueryField> list = new List<DBQueryField>()
            {
                new DBQueryField("Forming_id", a.ID, DBDataType.Integer),
                new DBQueryField("Class_id", a.ClassInfo.ID, DBDataType.Integer),
                new DBQueryField("Date", a.Date, DBDataType.Date),
                new DBQueryField("Desc", a.Desc, DBDataType.String),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("User_id", User.CurrentUser.ID, DBDataType.Integer),
            };
            return list;
        }
        #endregion

        /// <summary>
        /// بررسی وضعیت حذف اطلاعات
        /// </summary>
        /// <param name="id">شماره</param>
        /// <returns>وضعیت عملکرد</returns>
        public static DeleteStates CanDelete(int id)
        {
            // As written, every id gets OK, so Delete(id, true) deletes the same rows as
            // Delete(id, false).
            DeleteStates states = DeleteStates.OK;
            return states;
        }

        /// <summary>
        /// Each entry pairs a column expression with a display caption. Class_title works as a sort
        /// key only because GetList selects it under that alias.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem("RegTime", "تاریخ ثبت", false),
            new SortItem("a.[Date]", "تاریخ جلسه", true),
            new SortItem("Class_title", "موضوع", true),
            new SortItem("a.[Desc]", "توضیحات", true),
        };
    }
}
