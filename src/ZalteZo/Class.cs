/*
 * Loads, saves, deletes and messages sport classes stored in the Class table, which is joined with
 * Sport and with an optional coach Person. Reads build SQL text, run it on the shared
 * DataAccess.MainConnection and turn each row into an object through Read or ReadBasic. Writes
 * hand the column list from QueryFields to DataAccess helpers. The list, delete and status methods
 * open the connection through Utils.OpenConnection and close it when done, while Get pairs
 * EnsureConnectionOpen with CloseConnectionIfOpened. DeleteCascade removes a class's enrollment
 * data before the class row, and SendGroupSMS turns a message template into one message per
 * enrolled member.
 */
namespace ZalteZo
{
    using AcademyDataAccess;
    using AccountingData;
    using Branding;
    using ValdaLor.Classes;
    using ValdaLor.Code;
    using ValdaLor.Controls;
    using StringTable;
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;

    /// <summary>
    /// One class record. Every property is a plain field-backed value with no validation, so
    /// callers must fill whatever QueryFields and the database expect before saving.
    /// </summary>
    public class Class : IEntity
    {
        private bool _deleted;
        private Person _coachInfo;
        private string _schedule;
        private DateTime _startDate;
        private string _creditType;
        private string _desc;
        private int _id;
        private bool _fullTime;
        private double _sessions;
        private bool _status;
        /// <summary>
        /// Backs Salon, which is read from and written to the Headquarter column.
        /// </summary>
        private string _salon;
        private double _fixedFee;
        private int _maxCapacity;
        private string _name;
        private Sport _sportInfo;
        private int _formingCount;
        /// <summary>
        /// Backs ClassType; GetTypeText gives a label for the values 1 to 3.
        /// </summary>
        private int _classType;
        private ValdaLor.Classes.User _userInfo;
        private DateTime _regTime;
        private DateTime _editTime;
        /// <summary>
        /// Null means the class has no finish date; Read maps a DBNull column to null.
        /// </summary>
        private DateTime? _finishDate;
        private string _sex;
        /// <summary>
        /// Coach first and last name joined by a space in SQL; kept apart from CoachInfo so it is
        /// an empty string rather than null when there is no coach.
        /// </summary>
        private string _coachName;
        /// <summary>
        /// Set only from the counting subqueries in the read methods; QueryFields never writes it
        /// back.
        /// </summary>
        private int _memberCount;

        public Class()
        {
        }

        /// <summary>
        /// Used by Read and ReadBasic to start each object from the ClassID and Name columns.
        /// </summary>
        public Class(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        /// <summary>
        /// Returns Name, so lists and combo boxes bound to Class objects show the class name; the
        /// result is null if Name was never set.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Returns OK for every id, so Delete(id, true) currently deletes just as Delete(id, false)
        /// does.
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        /// <summary>
        /// The flip happens in SQL with NOT, so no read is needed first and two calls restore the
        /// original value.
        /// </summary>
        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3(@"UPDATE Class
                                    SET Status = NOT Status WHERE ClassID=" + id.ToString());
            DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// The name is trimmed first, so " Yoga " and "Yoga" are looked up as the same name; how
        /// the id argument is used is up to DataAccess.RecordExists.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists(@"Class", @"Name", name.Trim(), @"ClassID", id);
        }

        /// <summary>
        /// Filled by Read and ReadBasic; an empty string when the class has no coach.
        /// </summary>
        public string CoachName
        {
            get
            {
                return _coachName;
            }
            set
            {
                _coachName = value;
            }
        }

        public bool Deleted
        {
            get
            {
                return this._deleted;
            }
            set
            {
                this._deleted = value;
            }
        }

        /// <summary>
        /// Null when the class has no coach, because the coach comes from a LEFT JOIN; QueryFields
        /// then writes DBNull to CoachID.
        /// </summary>
        public Person CoachInfo
        {
            get
            {
                return this._coachInfo;
            }
            set
            {
                this._coachInfo = value;
            }
        }

        /// <summary>
        /// Must be set before Insert, InsertPartial or Update, because QueryFields reads
        /// SportInfo.ID without a null check.
        /// </summary>
        public Sport SportInfo
        {
            get
            {
                return this._sportInfo;
            }
            set
            {
                this._sportInfo = value;
            }
        }

        public string Desc
        {
            get
            {
                return this._desc;
            }
            set
            {
                this._desc = value;
            }
        }

        /// <summary>
        /// Deletes without running CanDelete and ignores the result.
        /// </summary>
        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// Only the Class row is removed; enrollments, sessions and payments that point at it stay
        /// in place, so use DeleteCascade to remove those too. The connection is closed whether or
        /// not the delete ran.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            var result = DeleteStates.OK;

            if (check)
                result = CanDelete(id);
            if (result == DeleteStates.OK)
                DataAccess.ExecuteNonQuery3(@"DELETE FROM Class WHERE ClassID=" + id.ToString());

            DataAccess.MainConnection.Close();
            return result;
        }

        /// <summary>
        /// The enrollment list is loaded before the connection is opened for the deletes. Within
        /// each enrollment, invoices and activities go before the PersonClass row they reference,
        /// and the class-level rows go before the Class row itself, which is deleted last.
        /// </summary>
        public static void DeleteCascade(int classID)
        {
            var list = PersonClass.GetList(classID);

            Utils.OpenConnection();
            foreach (var item in list)
            {
                DataAccess.ExecuteNonQuery3(@"DELETE FROM PersonInvoice WHERE PersonClassID=" + item.ID.ToString());
                DataAccess.ExecuteNonQuery3(@"DELETE FROM PersonClassActivity WHERE PersonClassID=" + item.ID.ToString());
                // Attendance rows are only cleared for enrollments whose ValidateType is
                // PermanentTime.
                if (item.ValidateType == ValidateTypes.PermanentTime)
                {
                    // This delete is keyed on person and attendance type, not on class, so it
                    // removes every matching attendance row of that person, including rows tied to
                    // other classes.
                    string qu = @"DELETE FROM hm_Attendance WHERE PersonID=@PersonID AND AttendanceType=@AttendanceType";
                    OleDbCommand cmd = new OleDbCommand(qu, DataAccess.MainConnection);

                    // The person id is passed as text rather than as an integer.
                    cmd.Parameters.AddWithValue(@"PersonID", item.PersonInfo.ID.ToString());
                    cmd.Parameters.AddWithValue(@"AttendanceType", StringLookup.Get(1064469112 - 706941484 ^ 357530792));
                    cmd.ExecuteNonQuery();
                }
                DataAccess.ExecuteNonQuery3(@"DELETE FROM PersonClass WHERE ID=" + item.ID.ToString());
            }

            DataAccess.ExecuteNonQuery3(@"DELETE FROM ClassSessions WHERE ClassID=" + classID.ToString());
            DataAccess.ExecuteNonQuery3(@"DELETE FROM hm_Payment WHERE ClassID=" + classID.ToString());
            // One more class-keyed delete, whose statement prefix comes from StringLookup, with
            // the class id appended to it.
            DataAccess.ExecuteNonQuery3(StringLookup.Get(1199729221 ^ 1200075103) + classID.ToString());
            DataAccess.ExecuteNonQuery3(@"DELETE FROM Class WHERE ClassID=" + classID.ToString());
            DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// QueryFields always writes DateTime.Now to EditTime, so the value set here is not what
        /// gets saved.
        /// </summary>
        public DateTime EditTime
        {
            get
            {
                return this._editTime;
            }
            set
            {
                this._editTime = value;
            }
        }

        /// <summary>
        /// Read from the database only; QueryFields never writes it, so changing it has no effect
        /// on save.
        /// </summary>
        public DateTime RegTime
        {
            get
            {
                return this._regTime;
            }
            set
            {
                this._regTime = value;
            }
        }

        /// <summary>
        /// Read and ReadBasic do not fill this the same way: Read builds a User with only the
        /// RegUserID and an empty name, and ReadBasic leaves it null. On save, QueryFields writes
        /// the current user's id instead of this value.
        /// </summary>
        public ValdaLor.Classes.User UserInfo
        {
            get
            {
                return this._userInfo;
            }
            set
            {
                this._userInfo = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return this._startDate;
            }
            set
            {
                this._startDate = value;
            }
        }

        public DateTime? FinishDate
        {
            get
            {
                return this._finishDate;
            }
            set
            {
                this._finishDate = value;
            }
        }

        public double FixedFee
        {
            get
            {
                return this._fixedFee;
            }
            set
            {
                this._fixedFee = value;
            }
        }

        public string CreditType
        {
            get
            {
                return this._creditType;
            }
            set
            {
                this._creditType = value;
            }
        }

        public bool FullTime
        {
            get
            {
                return this._fullTime;
            }
            set
            {
                this._fullTime = value;
            }
        }

        /// <summary>
        /// Stored in the Headquarter column.
        /// </summary>
        public string Salon
        {
            get
            {
                return this._salon;
            }
            set
            {
                this._salon = value;
            }
        }

        public string Schedule
        {
            get
            {
                return this._schedule;
            }
            set
            {
                this._schedule = value;
            }
        }

        public int ID
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// 1, 2 and 3 have labels in GetTypeText; any other value shows as an empty string.
        /// </summary>
        public int ClassType
        {
            get
            {
                return this._classType;
            }
            set
            {
                this._classType = value;
            }
        }

        /// <summary>
        /// Number of PersonClass rows for this class with Status above 0; in GetList and Get only
        /// rows that match a Person count.
        /// </summary>
        public int MemberCount
        {
            get
            {
                return this._memberCount;
            }
            set
            {
                this._memberCount = value;
            }
        }

        /// <summary>
        /// Number of PersonClass rows for this class with Status equal to 0, counted the same way
        /// as MemberCount.
        /// </summary>
        public int FormingCount
        {
            get
            {
                return this._formingCount;
            }
            set
            {
                this._formingCount = value;
            }
        }

        public double Sessions
        {
            get
            {
                return this._sessions;
            }
            set
            {
                this._sessions = value;
            }
        }

        public string Sex
        {
            get
            {
                return this._sex;
            }
            set
            {
                this._sex = value;
            }
        }

        public int MaxCapacity
        {
            get
            {
                return this._maxCapacity;
            }
            set
            {
                this._maxCapacity = value;
            }
        }

        /// <summary>
        /// Toggled in the database by ChangeStatus; most GetList overloads return only classes
        /// where it is true.
        /// </summary>
        public bool Status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// Every overload funnels into GetList(SearchFilter). All except GetList(int?, bool?) force
        /// Status = true, so inactive classes can only be fetched by passing false, or null for no
        /// status filter, to that overload.
        /// </summary>
        public static List<Class> GetList()
        {
            return GetList(new SearchFilter() { Status = true });
        }

        public static List<Class> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to, Status = true });
        }
        public static List<Class> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, Status = true });
        }
        public static List<Class> GetList(int? sportID)
        {
            return GetList(new SearchFilter() { SportID = sportID, Status = true });
        }
        public static List<Class> GetList(int? sportID, bool? status)
        {
            return GetList(new SearchFilter() { SportID = sportID, Status = status });
        }
        public static List<Class> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to, Status = true });
        }
        /// <summary>
        /// Builds the query as base text, then the status filter, the sport filter, a looked-up
        /// fragment and the sort clause, and finally the date range on StartDate. For example,
        /// Status = true and SportID = 4 append " AND cl.Status=True AND sp.SportID=4". Deleted
        /// classes are always left out.
        /// </summary>
        public static List<Class> GetList(SearchFilter sf)
        {
            var list = new List<Class>();
            Utils.OpenConnection();
            var qu = @"SELECT [ClassID],cl.[Name],sp.[SportID],sp.[Name] AS [SportName],ps.[ID] AS [PersonID],ps.[FirstName] & ' ' & ps.[LastName] AS [CoachName]
                              ,[Headquarter],[Schedule],[FixedFee],[CreditType],[Sessions],cl.[Sex],[StartDate] , [FinishDate]
                              ,[Description],[FullTime],[ClassType],[MaxCapacity]
                              ,(SELECT COUNT(1) FROM PersonClass pc INNER JOIN Person pp ON pc.PersonID=pp.ID WHERE pc.ClassID=cl.ClassID AND pc.Status>0) AS [MemberCount]
                              ,(SELECT COUNT(1) FROM PersonClass pc INNER JOIN Person pp ON pc.PersonID=pp.ID WHERE pc.ClassID=cl.ClassID AND pc.Status=0) AS [FormingCount]
                              ,cl.[Status],cl.[Deleted],cl.[RegTime],cl.[RegUserID],cl.[EditTime] 
                            FROM Class cl
                            INNER JOIN Sport sp ON cl.SportID=sp.SportID
                            LEFT JOIN Person ps ON cl.CoachID=ps.ID
                            WHERE cl.Deleted=false";
            // A bool? turns into "True" or "False" when added to the string, and those words go
            // straight into the SQL.
            qu += (sf.Status != null ? @" AND cl.Status=" + sf.Status : "");
            qu += (sf.SportID != null ? string.Format(" AND sp.SportID={0}", sf.SportID) : "");
            // A fixed fragment from StringLookup, added after the filters and before the sort
            // clause.
            qu += StringLookup.Get(-(-1569126387) ^ 1568878693);
            qu += AcademyDataService.BuildSortClause(StringLookup.Get(-444643988 ^ -444952832), false, sf);

            // GetDateCmd gets the finished query, the StartDate column name and the two bounds;
            // either bound may be null.
            var cmd = Utils.GetDateCmd(qu, "StartDate", sf.DateFrom, sf.DateTo);
            var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                list.Add(Read(reader));
            }
            // The reader is closed before the shared connection it reads from.
            reader.Close();
            DataAccess.MainConnection.Close();
            return list;
        }

        /// <summary>
        /// Returns null when no row matches, including when the class exists but is marked Deleted.
        /// The flag from EnsureConnectionOpen is handed back to CloseConnectionIfOpened, so the two
        /// calls must stay paired around the query.
        /// </summary>
        public static Class Get(int id)
        {
            Class ret = null;
            bool closed = global::Tools.AppHelpers.EnsureConnectionOpen();

            var qu = @"SELECT [ClassID],cl.[Name],sp.[SportID],sp.[Name] AS [SportName],ps.[ID] AS [PersonID],ps.[FirstName] & ' ' & ps.[LastName] AS [CoachName]
                              ,[Headquarter],[Schedule],[FixedFee],[CreditType],[Sessions],cl.[Sex],[StartDate],[FinishDate]
                              ,[Description],[FullTime],[ClassType],[MaxCapacity],cl.[Status],cl.[Deleted],cl.[RegTime],cl.[RegUserID],cl.[EditTime] 
                              ,(SELECT COUNT(1) FROM PersonClass pc INNER JOIN Person pp ON pc.PersonID=pp.ID WHERE pc.ClassID=cl.ClassID AND pc.Status>0) AS [MemberCount]
                              ,(SELECT COUNT(1) FROM PersonClass pc INNER JOIN Person pp ON pc.PersonID=pp.ID WHERE pc.ClassID=cl.ClassID AND pc.Status=0) AS [FormingCount]
                            FROM Class cl
                            INNER JOIN Sport sp ON cl.SportID=sp.SportID
                            LEFT JOIN Person ps ON cl.CoachID=ps.ID
                            WHERE cl.Deleted=false
                            AND ClassID=" + id.ToString() + "";
            var cmd = new OleDbCommand(qu, DataAccess.MainConnection);
            var reader = cmd.ExecuteReader();

            if (reader.Read())
            {
                ret = Read(reader);
            }
            reader.Close();
            global::Tools.AppHelpers.CloseConnectionIfOpened(closed);
            return ret;
        }

        /// <summary>
        /// Maps 1 to public, 2 to private and 3 to family, using Persian labels. Any other value,
        /// including 0, gives an empty string.
        /// </summary>
        public static string GetTypeText(int type)
        {
            switch (type)
            {
                case 1:
                    return "عمومی";
                case 2:
                    return "خصوصی";
                case 3:
                    return "خانوادگی";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The field list includes ClassID with item.ID; the int returned by InsertWithNewId is
        /// handed back to the caller.
        /// </summary>
        public static int Insert(Class item)
        {
            return DataAccess.InsertWithNewId(QueryFields(item, false), @"Class");
        }

        /// <summary>
        /// Same field list as Insert, but no new id is returned.
        /// </summary>
        public static void InsertPartial(Class item)
        {
            DataAccess.InsertRecord(QueryFields(item, false), @"Class");
        }

        /// <summary>
        /// QueryFields builds the same list whatever forUpdate is; the table argument comes from
        /// StringLookup, and UpdateRecord's int result is returned as is.
        /// </summary>
        public static int Update(Class item)
        {
            return DataAccess.UpdateRecord(QueryFields(item, true), StringLookup.Get(953047377 ^ 952863327));
        }

        /// <summary>
        /// Expects the column set of GetList and Get. FixedFee, Sessions, StartDate, FullTime,
        /// ClassType, MaxCapacity, Status, Deleted, RegTime, EditTime and RegUserID are cast
        /// directly, so a DBNull in any of them throws InvalidCastException.
        /// </summary>
        private static Class Read(OleDbDataReader reader)
        {
            var post = new Class((int)reader[@"ClassID"], reader[@"Name"].ToString()) { SportInfo = new Sport((int)reader[@"SportID"], reader[@"SportName"].ToString()) };
            // PersonID is null when the LEFT JOIN found no coach, and then CoachInfo stays null.
            post.CoachInfo = reader[@"PersonID"] == DBNull.Value ? null : new Person((int)reader[@"PersonID"], reader[@"CoachName"].ToString());
            post.CoachName = reader[@"CoachName"] == DBNull.Value ? "" : reader[@"CoachName"].ToString();
            post.Salon = reader[@"Headquarter"].ToString();

            post.Schedule = reader[@"Schedule"].ToString();
            post.FixedFee = (double)reader[@"FixedFee"];
            post.CreditType = reader[@"CreditType"].ToString();
            post.Sessions = (double)reader[@"Sessions"];
            post.Sex = reader[@"Sex"].ToString();
            post.StartDate = (DateTime)reader[@"StartDate"];
            post.FinishDate = reader[@"FinishDate"] != DBNull.Value ? (DateTime?)reader[@"FinishDate"] : null;
            post.Desc = reader[@"Description"].ToString();
            post.FullTime = (bool)reader[@"FullTime"];
            post.ClassType = (int)reader[@"ClassType"];
            post.MaxCapacity = (int)reader[@"MaxCapacity"];
            // The counts are parsed from their text form rather than cast, so any numeric type the
            // provider returns for COUNT is accepted; DBNull becomes 0.
            post.MemberCount = reader[@"MemberCount"] == DBNull.Value ? 0 : int.Parse(reader[@"MemberCount"].ToString());
            post.FormingCount = reader[@"FormingCount"] == DBNull.Value ? 0 : int.Parse(reader[@"FormingCount"].ToString());

            post.Status = (bool)reader[@"Status"];
            post.Deleted = (bool)reader[@"Deleted"];
            post.RegTime = (DateTime)reader[@"RegTime"];
            post.EditTime = (DateTime)reader[@"EditTime"];
            // Only the id of the registering user is known here, so the name is left empty.
            post.UserInfo = new ValdaLor.Classes.User((int)reader[@"RegUserID"], "");
            return post;
        }

        /// <summary>
        /// Builds the column and value list shared by Insert, InsertPartial and Update. Status,
        /// Deleted and RegTime are not in it, so saving never writes them from the object.
        /// </summary>
        private static List<DBQueryField> QueryFields(Class item, bool forUpdate)
        {
            var list = new List<DBQueryField>();
            list.Add(new DBQueryField(@"ClassID", item.ID, DBDataType.Integer));
            list.Add(new DBQueryField(@"Name", item.Name, DBDataType.String));
            list.Add(new DBQueryField(@"SportID", item.SportInfo.ID, DBDataType.Integer));
            // The cast to object gives both branches of the ternary a common type, since DBNull
            // and int have none.
            list.Add(new DBQueryField(@"CoachID", item.CoachInfo == null ? DBNull.Value : (object)item.CoachInfo.ID, DBDataType.Integer));
            list.Add(new DBQueryField(@"Headquarter", item.Salon, DBDataType.String));
            list.Add(new DBQueryField(@"Schedule", item.Schedule, DBDataType.String));
            list.Add(new DBQueryField(@"FixedFee", item.FixedFee, DBDataType.Double));
            list.Add(new DBQueryField(@"CreditType", item.CreditType, DBDataType.String));
            list.Add(new DBQueryField(@"Sessions", item.Sessions, DBDataType.Double));
            list.Add(new DBQueryField(@"Sex", item.Sex, DBDataType.String));
            list.Add(new DBQueryField(@"StartDate", item.StartDate, DBDataType.Date));
            list.Add(new DBQueryField(@"FinishDate", item.FinishDate, DBDataType.Date));
            list.Add(new DBQueryField(@"Description", item.Desc, DBDataType.String));
            list.Add(new DBQueryField(@"FullTime", item.FullTime, DBDataType.Boolean));
            list.Add(new DBQueryField(@"ClassType", item.ClassType, DBDataType.Integer));
            list.Add(new DBQueryField(@"MaxCapacity", item.MaxCapacity, DBDataType.Integer));
            // Every save, update included, stamps the current time.
            list.Add(new DBQueryField(@"EditTime", DateTime.Now, DBDataType.Now));
            // Taken from the logged-in user on every save, so after an update it holds the user
            // who saved last rather than the one who registered the class.
            list.Add(new DBQueryField(@"RegUserID", ValdaLor.Classes.User.CurrentUser.ID, DBDataType.Integer));

            return list;
        }
        /// <summary>
        /// Returns every non-deleted class, active or not, with no filter options, ordered by
        /// sport, coach and class name. Its counting subqueries do not join Person, so enrollments
        /// without a matching Person are counted here but not in GetList. The extra Type column
        /// from hm_Payment is selected but ReadBasic does not read it.
        /// </summary>
        public static List<Class> GetBasicList()
        {
            var list = new List<Class>();
            Utils.OpenConnection();
            var qu = @"SELECT [ClassID],cl.[Name],sp.[SportID],sp.[Name] AS [SportName],ps.[ID] AS [PersonID],ps.[FirstName] & ' ' & ps.[LastName] AS [CoachName]
                              ,[Headquarter],[Schedule],[FixedFee],[CreditType],[Sessions],cl.[Sex],[StartDate],[Description],[FullTime],[ClassType],[MaxCapacity]
                              ,cl.[Status],cl.[Deleted],cl.[RegTime],cl.[RegUserID],cl.[EditTime] 
                              ,(SELECT COUNT(1) FROM PersonClass pc WHERE pc.ClassID=cl.ClassID AND pc.Status>0) AS [MemberCount]
                              ,(SELECT COUNT(1) FROM PersonClass pc WHERE pc.ClassID=cl.ClassID AND pc.Status=0) AS [FormingCount]
                              ,FinishDate, (SELECT [Type] FROM hm_Payment WHERE ClassID=cl.ClassID) AS [Type]
                            FROM Class cl
                            INNER JOIN Sport sp ON cl.SportID=sp.SportID
                            LEFT JOIN Person ps ON cl.CoachID=ps.ID
                            WHERE cl.Deleted=false";
            // A fixed fragment from StringLookup, added before the ORDER BY.
            qu += StringLookup.Get(-1544009532 << 3 ^ 533176450);

            qu += @" ORDER BY [SportName],[CoachName], cl.[Name]";

            // Both date bounds are null, so no date range is applied.
            var cmd = Utils.GetDateCmd(qu, StringLookup.Get(536192941 ^ 501957910 ^ 35334359), null, null);
            var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                list.Add(ReadBasic(reader));

            }
            DataAccess.MainConnection.Close();
            return list;
        }

        /// <summary>
        /// Same mapping as Read, but Deleted, EditTime and UserInfo are skipped and keep their
        /// defaults: false, DateTime.MinValue and null.
        /// </summary>
        static Class ReadBasic(OleDbDataReader reader)
        {
            var post = new Class((int)reader[@"ClassID"], reader[@"Name"].ToString()) { SportInfo = new Sport((int)reader[@"SportID"], reader[@"SportName"].ToString()) };
            post.CoachInfo = reader[@"PersonID"] == DBNull.Value ? null : new Person((int)reader[@"PersonID"], reader[@"CoachName"].ToString());
            post.CoachName = reader[@"CoachName"] == DBNull.Value ? "" : reader[@"CoachName"].ToString();
            post.Salon = reader[@"Headquarter"].ToString();

            post.Schedule = reader[@"Schedule"].ToString();
            post.FixedFee = (double)reader[@"FixedFee"];
            post.CreditType = reader[@"CreditType"].ToString();
            post.Sessions = (double)reader[@"Sessions"];
            post.Sex = reader[@"Sex"].ToString();
            post.StartDate = (DateTime)reader[@"StartDate"];
            post.FinishDate = reader[@"FinishDate"] != DBNull.Value ? (DateTime?)reader[@"FinishDate"] : null;
            post.Desc = reader[@"Description"].ToString();
            post.FullTime = (bool)reader[@"FullTime"];
            post.ClassType = (int)reader[@"ClassType"];
            post.MaxCapacity = (int)reader[@"MaxCapacity"];
            post.MemberCount = reader[@"MemberCount"] == DBNull.Value ? 0 : int.Parse(reader[@"MemberCount"].ToString());
            post.FormingCount = reader[@"FormingCount"] == DBNull.Value ? 0 : int.Parse(reader[@"FormingCount"].ToString());

            post.Status = (bool)reader[@"Status"];
            post.RegTime = (DateTime)reader[@"RegTime"];

            return post;
        }

        /// <summary>
        /// Needs a ClassGroup entry in LauncherSettings.SmsSections, because its Text is read for
        /// every row. Only enrollments with Status equal to 2 in this class get a message.
        /// </summary>
        public static void SendGroupSMS(int id)
        {
            var temp = Array.Find(LauncherSettings.SmsSections, s => s.ID == (int)SMS.SMSSections.ClassGroup);
            var list = new List<SMSMessage>();
            Utils.OpenConnection();
            var qu = @"SELECT ps.[FirstName] & ' ' & ps.[LastName] AS [Name], ps.[Mobile] AS [Phone], sp.[Name] AS [SportName] , [FixedFee], [Schedule], [Headquarter]
                            FROM PersonClass pc
                            INNER JOIN Person ps ON pc.PersonID=ps.ID
                            INNER JOIN Class cl ON pc.ClassID=cl.ClassID
                            INNER JOIN Sport sp ON cl.SportID=sp.SportID
                            WHERE pc.Status=2 AND pc.ClassID={1}";
            // string.Format puts the class id into {1} of the query text.
            qu = string.Format(qu, Person.GetSexTitleDB(), id.ToString());
            var cmd = new OleDbCommand(qu, DataAccess.MainConnection);
            var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Each row starts again from the template text, so one member's values never carry
                // over into the next message. For example, "<6>: <5> fee <1>" becomes "A B:
                // Swimming fee 500" for a member named A B in a Swimming class with a fee of 500.
                var message = temp.Text;
                message = message.Replace(@"<6>", reader["Name"].ToString());
                message = message.Replace(@"<5>", reader["SportName"].ToString());
                message = message.Replace(@"<2>", reader["Schedule"].ToString());
                message = message.Replace(@"<1>", reader["FixedFee"].ToString());
                // A fifth placeholder and its source column both come from StringLookup.
                message = message.Replace(StringLookup.Get(1996466438 ^ 1996113266), reader[StringLookup.Get(~82540543 ^ -82750342)].ToString());
                // The recipient label is the name and phone joined by a space and trimmed; the
                // phone column is also passed on its own.
                list.Add(new SMSMessage((reader["Name"]?.ToString() + " " + reader["Phone"]?.ToString()).Trim(), reader["Phone"].ToString(), message));
            }

            reader.Close();
            DataAccess.MainConnection.Close();
            // When no member qualifies, a Persian error box says there is no contact and the form
            // is not opened.
            if (list.Count == 0)
            {
                MessageBoxFa.Show(@"هیچ مخاطبی موجود نمی باشد", @"در جستجوی اطلاعات", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // The send form is shown modally, so this call returns only after the form closes.
            var frm = new Tools.SMSSendingForm(list);
            frm.ShowDialog();
        }

        /// <summary>
        /// Seventeen sort choices, each made of two looked-up strings and a flag; three entries
        /// have the flag false and fourteen have it true.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem(StringLookup.Get(1011280916 - 466092536 ^ 544945176), StringLookup.Get(-444643988 ^ -444816816), false),
            new SortItem(StringLookup.Get(-444643988 ^ -444946040), StringLookup.Get(-1648609020 ^ 1807172435 ^ -167207143), false),
            new SortItem(StringLookup.Get(2002443517 ^ 74796574 ^ 1932151189), StringLookup.Get(594959641 ^ 594918197), true),
            new SortItem(StringLookup.Get(-2147363801 ^ -2147219429), StringLookup.Get(-(732825126) ^ -732812818), true),
            new SortItem(StringLookup.Get(~-687691223 ^ 687376600), StringLookup.Get(2087946958 >> 1 ^ 1044227055), true),
            new SortItem(StringLookup.Get(1991321002 ^ 121552107 ^ 1904887099), StringLookup.Get(-624332347 ^ -951307975 ^ 495003138), false),
            new SortItem(StringLookup.Get(1232452478 ^ 1232102918), StringLookup.Get(-727851723 ^ -728223681), true),
            new SortItem(StringLookup.Get(-90010482 + 1933525012 ^ 1843662956), StringLookup.Get(-1550763025 ^ -1550526735), true),
            new SortItem(StringLookup.Get(830642206 << 5 ^ 810999600), StringLookup.Get(-1490051025 >> 1 ^ -745390815), true),
            new SortItem(StringLookup.Get(1931120630 ^ 1931436728), StringLookup.Get(-1766739633 ^ -1766564825), true),
            new SortItem(StringLookup.Get(-(1473226438) ^ -1472883882), StringLookup.Get(-153911825 ^ -154101543), true),
            new SortItem(StringLookup.Get(~851757534 ^ -851514621), StringLookup.Get(-(-1125924511) ^ 1125765907), true),
            new SortItem(StringLookup.Get(-560434145 ^ -560096839), StringLookup.Get(1451490294 << 3 ^ -1273351758), true),
            new SortItem(StringLookup.Get(-(-1446219904) ^ 1446399024), StringLookup.Get(-1144330031 + 996196857 ^ -147962646), true),
            new SortItem(StringLookup.Get(-90010482 + 1933525012 ^ 1843663148), StringLookup.Get(-1063306445 ^ -1063594625), true),
            new SortItem(StringLookup.Get(-769941800 ^ -769757008), StringLookup.Get(1931120630 ^ 1931436404), true),
            new SortItem(StringLookup.Get(-1558467492 >> 6 ^ -24529931), StringLookup.Get(-1474081986 ^ -1473830910), true)
        };

    }
}
