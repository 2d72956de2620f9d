/*
 * Maps rows of the PersonClass table, which links a person to a class and stores session counts,
 * dates and price totals, to PersonClass objects and back. Reads build a SELECT that joins
 * PersonClass with Class and Person, and LoadFromReader turns each row into an object. Writes turn
 * an object into a DBQueryField list for the DataAccess insert and update helpers. GetValidateType
 * picks the credit kind (ValidateTypes) from the class type and credit type, and that kind then
 * drives the status text, the credit checks and the recomputation of session totals in
 * ComputeAndUpdateMember. Connections are handled in two ways: most methods pair
 * AppHelpers.EnsureConnectionOpen with CloseConnectionIfOpened, while a few call
 * Utils.OpenConnection and close DataAccess.MainConnection directly at the end.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Classes;
using ValdaLor.Code;
using AccountingData;
using AcademyDataAccess;
using Formatting;
using Tools;
namespace ZalteZo
{
    /// <summary>
    /// Holds one person-to-class link. The Sum* members are stored totals, not values computed on
    /// access, and ComputeAndUpdateMember refreshes them.
    /// </summary>
    public class PersonClass :  ValdaLor.Classes.IEntity 
    {
		private int _iD;
		private string _name;
		private Person _personInfo;
		private Class _classInfo;
		private double _sumPrice;
		private DateTime _firstStartDate;
		private DateTime _lastStartDate;
		private DateTime? _lastFinishDate;
		private double _sumSessions;
		private double _sumUsedSessions;
		private double _sumRemainSessions;
		private double _sumTaxPrice;
		private double _sumDiscountPrice;
		private double _sumMainPrice;
		/// <summary>
		/// Stored as an integer column and cast straight to ValidateTypes on load, so the enum's
		/// underlying numbers must match the stored values. This is separate from the 1 to 7 rank
		/// that PackValidateType produces.
		/// </summary>
		private ValidateTypes _validateType;
		/// <summary>
		/// Not part of the Insert or Update field lists; in this file SetScore is what writes it to
		/// the table.
		/// </summary>
		private string _score;
		private DateTime _regTime;
		private DateTime _editTime;
		private User _userInfo;
		private bool _deleted;
		/// <summary>
		/// LoadFromReader overwrites the stored value with PackValidateType's rank, so objects from
		/// Get and GetList carry the credit-kind rank, not the column value.
		/// </summary>
		private int _displayOrder;

		#region Properties
		
		public int ID
		{
			get { return _iD; }
			set { _iD = value; }
		}
		
		public string  Name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		public Person  PersonInfo
		{
			get { return _personInfo; }
			set { _personInfo = value; }
		}
		
		public Class  ClassInfo
		{
			get { return _classInfo; }
			set { _classInfo = value; }
		}
		
		public double  SumPrice
		{
			get { return _sumPrice; }
			set { _sumPrice = value; }
		}
		
		public DateTime  FirstStartDate
		{
			get { return _firstStartDate; }
			set { _firstStartDate = value; }
		}
		
		public DateTime  LastStartDate
		{
			get { return _lastStartDate; }
			set { _lastStartDate = value; }
		}
		
		public DateTime?  LastFinishDate
		{
			get { return _lastFinishDate; }
			set { _lastFinishDate = value; }
		}
		
		public double  SumSessions
		{
			get { return _sumSessions; }
			set { _sumSessions = value; }
		}
		
		public double  SumUsedSessions
		{
			get { return _sumUsedSessions; }
			set { _sumUsedSessions = value; }
		}
		
		public double  SumRemainSessions
		{
			get { return _sumRemainSessions; }
			set { _sumRemainSessions = value; }
		}
		
		public double  SumTaxPrice
		{
			get { return _sumTaxPrice; }
			set { _sumTaxPrice = value; }
		}
		
		public double  SumDiscountPrice
		{
			get { return _sumDiscountPrice; }
			set { _sumDiscountPrice = value; }
		}
		
		public double  SumMainPrice
		{
			get { return _sumMainPrice; }
			set { _sumMainPrice = value; }
		}
		
		public ValidateTypes  ValidateType
		{
			get { return _validateType; }
			set { _validateType = value; }
		}
		
		public string  Score
		{
			get { return _score; }
			set { _score = value; }
		}
		
		public DateTime  RegTime
		{
			get { return _regTime; }
			set { _regTime = value; }
		}
		
		public DateTime  EditTime
		{
			get { return _editTime; }
			set { _editTime = value; }
		}
		
		public User UserInfo
		{
			get { return _userInfo; }
			set { _userInfo = value; }
		}

		public bool  Deleted
		{
			get { return _deleted; }
			set { _deleted = value; }
		}
		
		public int  DisplayOrder
		{
			get { return _displayOrder; }
			set { _displayOrder = value; }
		}

		#endregion
		#region Constructors
        public PersonClass()
        {
		}
        
        /// <summary>
        /// The loaders call this with an empty name. PersonInfo, ClassInfo and UserInfo stay null
        /// until they are assigned.
        /// </summary>
        public PersonClass(int id, string name)
        {
            ID = id;
            Name = name;
        }

		#endregion
        
        #region ToString

         /// <summary>
         /// Relies on ClassInfo being set. An object built by either constructor without assigning
         /// ClassInfo throws NullReferenceException here.
         /// </summary>
         public override string  ToString()
        {
            return ClassInfo.Name;
        }

        #endregion

        #region GetList

        public static List<PersonClass> GetList()
        {
            // Every overload builds a SearchFilter with only the given members set and funnels
            // into GetList(SearchFilter), so filtering, the date range and the sort rules live in
            // one place.
            return GetList(new SearchFilter());
        }

        //کلاس علمی دوره
        public static List<PersonClass> GetList(int classID)
        {
            return GetList(new SearchFilter() { ClassID = classID });
        }

        //تعدادی از ردیف های جدول را بر می گرداند که در بازه تاریخ ثبت نام ارائه شده باشد
        public static List<PersonClass> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to });
        }

        public static List<PersonClass> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter()
            {
                Sort1 = sort,
                SortAsc1 = asc
            });
        }

        public static List<PersonClass> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to });
        }

        //تعدادی از ردیف های جدول را بر می گرداند که ثبت نام آنها در یک بازه زمانی ارائه شده باشد
        public static List<PersonClass> GetList(DateTime? from, DateTime? to, int? classID, int? memberID)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to, ClassID = classID, MemberID = memberID });
        }


        //لیست اصلی که سایر متدهای لیست از آن استفاده می کنند
        public static List<PersonClass> GetList(SearchFilter sf)
        {
            List<PersonClass> list = new List<PersonClass>();

            // The flag returned here is passed back to CloseConnectionIfOpened at the end, pairing
            // the two calls. The reader is closed before that point so the connection is no longer
            // in use by it.
            bool connAvailable = AppHelpers.EnsureConnectionOpen();

            // The WHERE_AND_DATE token inside the class subquery is left in the text for
            // Utils.GetDateCmd, which receives it along with the B.[StartDate] column and the
            // filter's dates. The ClassID clause relies on the trailing space of the preceding
            // fragment, while the MemberID clause supplies its own leading space; a null filter
            // member adds nothing. SumSessions2 sums SumSessions over all non-deleted rows for the
            // same class and person. A.[ID] and false are passed to BuildSortClause together with
            // the filter.
            string cmd = "SELECT A.*, B.Name, B.[ClassType], B.[CreditType], B.[Sessions], B.[FinishDate] [ClassFinishDate], B.[StartDate] [ClassStartDate], C.[FirstName], C.[LastName] AS [Family], C.[Father] AS [FatherName], C.[NationalCode], C.[Code], C.[ShSh], C.[Tel], C.[Mobile], C.[Fax], C.[Email], C.[Sex], C.[PostalCode], C.[Address], C.[Desc], (SELECT sum(SumSessions) from [PersonClass] M WHERE M.[Deleted] = False AND M.[ClassID] = A.[ClassID] AND M.[PersonID] = A.[PersonID]) [SumSessions2] "
                        + "FROM [PersonClass] A "
                        + "INNER JOIN [Class] B ON A.[ClassID] = B.[ClassID] " + "INNER JOIN [Person] C ON A.[PersonID] = C.[ID] "
                        + "WHERE A.[Deleted] = False AND A.[ClassID] IN (SELECT ClassID FROM [Class] B WHERE_AND_DATE) "
                        + (sf.ClassID == null ? "" : string.Format("AND A.[ClassID] = {0}", sf.ClassID))
		                + (sf.MemberID == null ? "" : string.Format(" AND A.[PersonID] = {0}", sf.MemberID))
                        + " "
            			+ AcademyDataService.BuildSortClause("A.[ID]", false, sf);

            OleDbCommand ocmd = Utils.GetDateCmd(cmd, "B.[StartDate]", sf.DateFrom, sf.DateTo);
            
            // Each row becomes one object through LoadFromReader. When no rows match, the method
            // returns an empty list rather than null.
            OleDbDataReader reader = ocmd.ExecuteReader();
            while (reader.Read())
            {
                list.Add(LoadFromReader(reader));
            }
            reader.Close();

            AppHelpers.CloseConnectionIfOpened(connAvailable);
            return list;
        }
        #endregion
        
        #region Get, Insert, Update, Delete

        /// <summary>
        /// ClassType 1, 2 and 3 select the Limited, Permanent and Private families. Within each
        /// family, a CreditType equal to the fixed literal selects the Time variant and any other
        /// text selects the Count variant. Example: ClassType 3 with a different credit type gives
        /// PrivateCount. Any other ClassType, including 0, falls back to PermanentTime.
        /// </summary>
        public static ValidateTypes GetValidateType(Class clas)
        {
            switch (clas.ClassType)
            {
                case 1:
                    if (clas.CreditType == "شمارشی")
                        return ValidateTypes.LimitedTime;
                    else
                        return ValidateTypes.LimitedCount;

                case 2:
                    if (clas.CreditType == "شمارشی")
                        return ValidateTypes.PermanentTime;
                    else
                        return ValidateTypes.PermanentCount;

                case 3:
                    if (clas.CreditType == "شمارشی")
                        return ValidateTypes.PrivateTime;
                    else
                        return ValidateTypes.PrivateCount;
                default:
                    return ValidateTypes.PermanentTime;
            }                
        }

        /// <summary>
        /// Returns an empty string when the class or member is null, the member ID is not positive,
        /// or no non-deleted link joins them. Otherwise the text depends on the link's stored
        /// ValidateType, not on the class's current type.
        /// </summary>
        public static string GetStatus(Class clas, Person member)
        {
            if (clas == null || member == null || member.ID <= 0)
            {
                return "";
            }

            var pc = Get(clas.ID, member.ID);
            if (pc == null) {
                return "";
            }

            switch (pc.ValidateType)
            {
                case ValidateTypes.LimitedTime:
                    // Subtracts the current tick count from the class finish date and keeps whole
                    // days. A finish 10 days and 5 hours ahead shows 10, and anything less than a
                    // day ahead counts as finished. clas.FinishDate must be set, because casting a
                    // null DateTime? throws InvalidOperationException.
                    int days = TimeSpan.FromTicks(((DateTime)clas.FinishDate).Ticks).Subtract(TimeSpan.FromTicks(DateTime.Now.Ticks)).Days;
                    if (days <= 0)
                    {
                        return "به پایان رسیده";
                    }
                    else
                    {
                        return "مدت زمان باقیمانده: " + days.ToString() + " (روز)";
                    }

                case ValidateTypes.LimitedCount:
                    // When used sessions exceed the class's session count, the remainder shows as
                    // 0; otherwise the stored remainder is truncated to int. Example: Sessions 10,
                    // used 4, remain 6 shows 6; Sessions 10 with 12 used shows 0.
                    int remain = clas.Sessions < pc.SumUsedSessions ? 0 : (int)pc.SumRemainSessions;
                    return string.Format("کارکرد: {0} جلسه،‌ مونده: {1} جلسه", pc.SumUsedSessions, remain);
                
                case ValidateTypes.PermanentCount:
                case ValidateTypes.PrivateCount:
                    // Shows the stored totals as they are, so a negative remainder is displayed
                    // unchanged.
                    return string.Format("حق دوره: {0} جلسه،‌ کارکرد: {1} جلسه، مونده: {2} جلسه", pc.SumSessions, pc.SumUsedSessions, pc.SumRemainSessions);

                case ValidateTypes.PermanentTime:
                case ValidateTypes.PrivateTime:
                    if (pc.LastFinishDate != null)
                    {
                        return "آخرین پایان: " + PersianDateHelper.FormatPersianDateNumeric((DateTime)pc.LastFinishDate);
                    }
                    else
                    {
                        return "";
                    }
                default:
                    return "";
            }
        }

        //موقعیت مشخصی از کلاس مربوط به یک دوره
        public static int GetPersonClassID(int classID, int memberID)
        {
            Utils.OpenConnection();

            var id = 0;
            // The scalar result is cast to int. Any exception from the query or the cast is
            // swallowed and the method returns 0, so 0 covers both "no link" and "query failed".
            // MainConnection is then closed whatever state it was in before the call.
            try
            {
                id = (int)DataAccess.ExecuteScalar3(string.Format("SELECT * FROM [PersonClass] WHERE [Deleted] = False AND [ClassID] = {0} AND [PersonID] = {1}", classID, memberID));
            }
            catch { }

            DataAccess.MainConnection.Close();

            return id;
        }

        /// <summary>
        /// Runs the same join as GetList but without the date filter or SumSessions2. Returns null
        /// when no non-deleted row has this ID.
        /// </summary>
        public static PersonClass Get(int id)
        {
			PersonClass personClass = null;

            bool connAvailable = AppHelpers.EnsureConnectionOpen();

            string cmd = "SELECT A.*, B.Name, B.[ClassType], B.[CreditType], B.[Sessions], B.[FinishDate] [ClassFinishDate], B.[StartDate] [ClassStartDate], C.[FirstName], C.[LastName] AS [Family], C.[Father] AS [FatherName], C.[NationalCode], C.[Code], C.[ShSh], C.[Tel], C.[Mobile], C.[Fax], C.[Email], C.[Sex], C.[PostalCode], C.[Address], C.[Desc] "
                            + "FROM [PersonClass] A "
                            + "INNER JOIN [Class] B ON A.[ClassID] = B.[ClassID] "
                            + "INNER JOIN [Person] C ON A.[PersonID] = C.[ID] "
                            + "WHERE A.[Deleted] = False AND A.[ID] = " + id.ToString();

            OleDbCommand ocmd = new OleDbCommand(cmd, DataAccess.MainConnection);
            OleDbDataReader reader = ocmd.ExecuteReader();
            if (reader.Read())
            {
                personClass = LoadFromReader(reader);
            }
            reader.Close();

            AppHelpers.CloseConnectionIfOpened(connAvailable);

            return personClass;
        }

        /// <summary>
        /// Finds the link by class and person instead of row ID. If several non-deleted rows match,
        /// the first one the reader returns is used; if none match, the result is null.
        /// </summary>
        public static PersonClass Get(int classID, int memberID)
        {
			PersonClass personClass = null;

            bool connAvailable = AppHelpers.EnsureConnectionOpen();

			
			string cmd = "SELECT A.*, B.Name, B.[ClassType], B.[CreditType], B.[Sessions], B.[FinishDate] [ClassFinishDate], B.[StartDate] [ClassStartDate], C.[FirstName], C.[LastName] AS [Family], C.[Father] AS [FatherName], C.[NationalCode], C.[Code], C.[ShSh], C.[Tel], C.[Mobile], C.[Fax], C.[Email], C.[Sex], C.[PostalCode], C.[Address], C.[Desc] ";
			cmd += "FROM [PersonClass] A ";
			cmd += "INNER JOIN [Class] B ON A.[ClassID] = B.[ClassID] ";
			cmd += "INNER JOIN [Person] C ON A.[PersonID] = C.[ID] ";
			cmd += "WHERE A.[Deleted] = False AND A.[ClassID] = " + classID.ToString() + " AND A.[PersonID] = " + memberID.ToString();

            OleDbCommand ocmd = new OleDbCommand(cmd, DataAccess.MainConnection);
            OleDbDataReader reader = ocmd.ExecuteReader();
            if (reader.Read())
            {
                personClass = LoadFromReader(reader);
            }
            reader.Close();

            AppHelpers.CloseConnectionIfOpened(connAvailable);

            return personClass;
        }

        /// <summary>
        /// OleDb binds positional "?" parameters by order, so the score must be added before the
        /// ID. A null score is stored as an empty string. The row is updated whatever its Deleted
        /// flag, and the shared connection is closed directly afterwards.
        /// </summary>
        public static void SetScore(int id, string score)
        {
			Utils.OpenConnection();
			var cmdScore = new OleDbCommand("UPDATE [PersonClass] SET [Score] = ? WHERE [ID] = ?", DataAccess.MainConnection);
			cmdScore.Parameters.AddWithValue("?", score ?? "");
			cmdScore.Parameters.AddWithValue("?", id);
			cmdScore.ExecuteNonQuery();
            DataAccess.MainConnection.Close();
        }

		
		/// <summary>
		/// Returns the int given by DataAccess.InsertWithNewId. InsertPartial sends the same fields
		/// through InsertRecord and returns nothing.
		/// </summary>
		public static int Insert(PersonClass item)
        {
			return DataAccess.InsertWithNewId(GetDataFields(item, false), "PersonClass");
        }
		
		public static void InsertPartial(PersonClass item)
        {
			DataAccess.InsertRecord(GetDataFields(item, false), "PersonClass");
        }

		
        /// <summary>
        /// Update goes through UpdateRecord and UpdatePartial through UpdateRecordCore, both with
        /// the full GetDataFields list. ComputeAndUpdateMember instead writes through
        /// UpdateRecordCore with the narrower GetSessionFields list.
        /// </summary>
        public static int Update(PersonClass item)
        {
            return DataAccess.UpdateRecord(GetDataFields(item, true), "PersonClass");
        }

        public static int UpdatePartial(PersonClass item)
        {
            return DataAccess.UpdateRecordCore(GetDataFields(item, true), "PersonClass");
        }

        /// <summary>
        /// Checks credit as of dateEntry, which defaults to today, and sets status even when it
        /// returns true. A kind outside both groups falls through with an empty status and returns
        /// true.
        /// </summary>
        public static bool HasCredit(PersonClass pc, DateTime? dateEntry, out string status)
        {
            status = "";
            DateTime entryDate = dateEntry ?? DateTime.Today;

            switch (pc.ValidateType)
            {
                case ValidateTypes.PermanentTime:
                case ValidateTypes.LimitedTime:
                case ValidateTypes.PrivateTime:
                    // Time-based kinds require LastFinishDate, because .Value on a null one throws
                    // InvalidOperationException. The entry date is valid up to and including the
                    // finish date. Example: a finish on the 20th with entry on the 17th gives 3
                    // days left, while entry on the 21st returns false.
                    if (entryDate > pc.LastFinishDate.Value)
                    {
                        status = "اعتبار زمانی به پایان رسیده";
                        return false;
                    }
                    int daysLeft = (int)(pc.LastFinishDate.Value - entryDate).TotalDays;
                    status = "مدت زمان باقیمانده: " + daysLeft.ToString() + " (روز)";
                    break;

                case ValidateTypes.PermanentCount:
                case ValidateTypes.LimitedCount:
                case ValidateTypes.PrivateCount:
                    // Count-based kinds fail once the stored remainder is zero or negative. The
                    // remainder shown in the status is the stored double as is.
                    if (pc.SumRemainSessions <= 0)
                    {
                        status = "جلسات به پایان رسیده";
                        return false;
                    }
                    status = "جلسات باقیمانده: " + pc.SumRemainSessions.ToString() + " جلسه";
                    break;
            }

            return true;
        }
        
        /// <summary>
        /// Deletes dependent rows first and the link last: activities that reference the link
        /// through either column, family rows when the kind is PermanentTime, the link's invoices,
        /// fund rows for the same class and person, and finally the PersonClass row. All of these
        /// are removed outright, not flagged Deleted. Get loads the link first, so pcID must name a
        /// non-deleted row; otherwise pc is null and the first pc.ID access throws
        /// NullReferenceException.
        /// </summary>
        public static void DeleteCascade(int pcID)
        {
            var pc = Get(pcID);

            bool connAvailable = AppHelpers.EnsureConnectionOpen();

            DataAccess.ExecuteNonQuery3("DELETE FROM [PersonClassActivity] WHERE PersonClassID = " + pc.ID.ToString() + " ");
            DataAccess.ExecuteNonQuery3("DELETE FROM [PersonClassActivity] WHERE PersonClass2ID = " + pc.ID.ToString());

            //if personClass is permanentTime, remove all family members from the list
            if (pc.ValidateType == ValidateTypes.PermanentTime)
            {
                // Family rows are those in the same class whose FatherID holds this link's ID. The
                // class ID is bound to the positional parameter as a string.
                string queryFamily = "DELETE FROM [PersonClass] WHERE FatherID = " + pc.ID.ToString() + " AND ClassID = ?";
                var cmdFamily = new OleDbCommand(queryFamily, DataAccess.MainConnection);
                cmdFamily.Parameters.AddWithValue("?", pc.ClassInfo.ID.ToString());
                cmdFamily.ExecuteNonQuery();
            }

            DataAccess.ExecuteNonQuery3("DELETE FROM [PersonInvoice] WHERE PersonClassID = " + pc.ID.ToString());
            // Fund rows are matched by class and person rather than by link ID, so every fund row
            // for that pair is removed.
            DataAccess.ExecuteNonQuery3("DELETE FROM [Fund] WHERE ClassID = " + pc.ClassInfo.ID.ToString() + " AND PersonID = " + pc.PersonInfo.ID.ToString());
            DataAccess.ExecuteNonQuery3("DELETE FROM [PersonClass] WHERE ID = " + pcID.ToString());
            AppHelpers.CloseConnectionIfOpened(connAvailable);
        }

        //this function deletes personClasses without any detail
        public static void DeletePCWithoutDetail()
        {
            Utils.OpenConnection();
            // For each non-deleted link, counts the non-deleted activities that reference it
            // through either column. Links with a count of 0 are collected for deletion.
            var query = "SELECT A.ID, A.PersonID, (SELECT COUNT(*) FROM PersonClassActivity B WHERE B.Deleted = False AND (B.PersonClassID = A.ID OR B.PersonClass2ID = A.ID)) Cnt FROM PersonClass A WHERE A.Deleted = False ORDER BY Cnt";

            var pcIDs = new List<int>();
            var memberIDs = new List<int>();

            OleDbCommand cmdSel = new OleDbCommand(query, DataAccess.MainConnection);
            OleDbDataReader readerSel = cmdSel.ExecuteReader();

            while (readerSel.Read())
            {
                if ((int)readerSel["Cnt"] == 0)
                {
                    pcIDs.Add((int)readerSel["ID"]);
                    memberIDs.Add((int)readerSel["PersonID"]);
                }
            }
            // The reader is drained and closed before the deletes run, because the deletes use the
            // same connection.
            readerSel.Close();

            // For each collected link, deletes the row itself, its invoices and any activities
            // keyed by PersonClassID.
            for (int i = 0; i < pcIDs.Count; i++)
            {
                DataAccess.ExecuteNonQuery3("DELETE FROM [PersonClass] WHERE [ID] = " + pcIDs[i].ToString());
                DataAccess.ExecuteNonQuery3("DELETE FROM [PersonInvoice] WHERE [PersonClassID] = " + pcIDs[i].ToString() + " ");
                DataAccess.ExecuteNonQuery3("DELETE FROM [PersonClassActivity] WHERE [PersonClassID] = " + pcIDs[i].ToString());
            }

            DataAccess.MainConnection.Close();
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Gives each credit kind a rank that is independent of the enum's numbering. The permanent
        /// and private count kinds come first, then their time kinds, then LimitedTime and
        /// LimitedCount; any other value ranks 7.
        /// </summary>
        private static int PackValidateType(ValidateTypes vt)
        {
            switch (vt)
            {
                case ValidateTypes.PermanentCount:
                    return 1;

                case ValidateTypes.PrivateCount:
                    return 2;

                case ValidateTypes.PermanentTime:
                    return 3;

                case ValidateTypes.PrivateTime:
                    return 4;

                case ValidateTypes.LimitedTime:
                    return 5;

                case ValidateTypes.LimitedCount:
                    return 6;

                default:
                    return 7;
            }
        }


        /// <summary>
        /// Expects the column set of the Get and GetList SELECT, including the aliases Family,
        /// FatherName, ClassFinishDate and ClassStartDate. The direct casts throw
        /// InvalidCastException if a non-nullable column, such as FirstStartDate or a price, holds
        /// DBNull. Name is left as an empty string and UserInfo carries only the user ID.
        /// </summary>
        private static PersonClass LoadFromReader(OleDbDataReader reader)
        {
			// LastFinishDate is converted through its string form and DateTime.Parse, both of
			// which use the current culture, while the class finish date is cast directly.
			var q = new PersonClass((int)reader["ID"], "")
			{
				PersonInfo = new Person((int)reader["PersonID"], reader["FirstName"].ToString(), reader["Family"].ToString(), reader["Mobile"].ToString(), reader["NationalCode"].ToString(), reader["Code"].ToString()){Sex = reader["Sex"].ToString(), Father = reader["FatherName"].ToString(), ShSh = reader["ShSh"].ToString(), Tel = reader["Tel"].ToString(), Mobile = reader["Mobile"].ToString(), Fax = reader["Fax"].ToString(), Email = reader["Email"].ToString(), PostalCode = reader["PostalCode"].ToString(), Address = reader["Address"].ToString(), Desc = reader["Desc"].ToString()}, 
				ClassInfo = new Class((int)reader["ClassID"], reader["Name"].ToString()){CreditType = reader["CreditType"].ToString(), ClassType = (int)reader["ClassType"], StartDate = (DateTime)reader["ClassStartDate"], FinishDate = (reader["ClassFinishDate"] == DBNull.Value ? (DateTime?)null : (DateTime?)((DateTime)reader["ClassFinishDate"])), Sessions = (double)reader["Sessions"]}, 
				FirstStartDate = (DateTime)reader["FirstStartDate"],
				LastStartDate = (DateTime)reader["LastStartDate"],
				LastFinishDate = (reader["LastFinishDate"] == DBNull.Value ? (DateTime?)null : (DateTime?) DateTime.Parse(reader["LastFinishDate"].ToString())),
				SumPrice = (double)reader["SumPrice"],
				SumTaxPrice = (double)reader["SumTaxPrice"],
				SumDiscountPrice = (double)reader["SumDiscountPrice"],
				SumMainPrice = (double)reader["SumMainPrice"],
				ValidateType = (ValidateTypes)((int) reader["ValidateType"]),
				Score = reader["Score"].ToString(),
				DisplayOrder = (int)reader["DisplayOrder"],
				SumSessions = (double)reader["SumSessions"],
				SumUsedSessions = (double)reader["SumUsedSessions"],
				SumRemainSessions = (double)reader["SumRemainSessions"],
				Deleted = (bool)reader["Deleted"],
				RegTime = (DateTime)reader["RegTime"],
				EditTime = (DateTime)reader["EditTime"],
				UserInfo = new User((int)reader["UserID"], ""),
			};
			
			// When the person's father field is exactly "db", all three session totals are zeroed
			// on the loaded object only; the stored row is not touched.
			if (reader["FatherName"].ToString() == "db")
			{
				q.SumSessions = q.SumUsedSessions = q.SumRemainSessions = 0;
			}

			// Replaces whatever DisplayOrder the row held with the credit-kind rank; for example,
			// a LimitedTime link gets 5.
			q.DisplayOrder = PackValidateType(q.ValidateType);


			return q;

        }


        /// <summary>
        /// EditTime is stamped with DateTime.Now, and UserID comes from User.CurrentUser rather
        /// than item.UserInfo, so a current user must exist before saving. Score, Deleted, RegTime
        /// and DisplayOrder are not in the list, and LastFinishDate is passed as the nullable value
        /// unchanged.
        /// </summary>
        private static List<DBQueryField> GetDataFields(PersonClass item, bool forUpdate)
        {
			var s = new List<DBQueryField>()
				{
				new DBQueryField("ID", item.ID, DBDataType.Integer),
				new DBQueryField("PersonID", item.PersonInfo.ID, DBDataType.Integer),
				new DBQueryField("ClassID", item.ClassInfo.ID, DBDataType.Integer),
				new DBQueryField("ValidateType", item.ValidateType, DBDataType.Integer),
				new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
				new DBQueryField("FirstStartDate", item.FirstStartDate, DBDataType.Date),
				new DBQueryField("LastStartDate", item.LastStartDate, DBDataType.Date),
				new DBQueryField("LastFinishDate", item.LastFinishDate, DBDataType.Date),
				new DBQueryField("SumSessions", item.SumSessions, DBDataType.Double),
				new DBQueryField("SumUsedSessions", item.SumUsedSessions, DBDataType.Double),
				new DBQueryField("SumRemainSessions", item.SumRemainSessions, DBDataType.Double),
				new DBQueryField("SumPrice", item.SumPrice, DBDataType.Double),
				new DBQueryField("SumTaxPrice", item.SumTaxPrice, DBDataType.Double),
				new DBQueryField("SumDiscountPrice", item.SumDiscountPrice, DBDataType.Double),
				new DBQueryField("SumMainPrice", item.SumMainPrice, DBDataType.Double),
				new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)};

			return s;
        }

        #endregion
		
		/// <summary>
		/// The join with PersonInvoice on class and person means a link appears once per matching
		/// invoice, and a link with no invoice is left out. SessionPrice comes from the class
		/// session dated on the link's LastStartDate. The row shape differs from GetList's
		/// (unaliased class dates, Person aliased P, no contact fields), which is why
		/// LoadClassMemberFromReader reads it instead of LoadFromReader.
		/// </summary>
		public static List<PersonClass> ListByClassId(int classID)
        {
            var list = new List<PersonClass>();

            bool connAvailable = AppHelpers.EnsureConnectionOpen();


            string cmd = "SELECT A.*, B.[Name], B.[CreditType], B.[ClassType], B.[StartDate], B.[FinishDate], B.[Sessions], P.[FirstName], P.[LastName] AS [Family], P.[Code], C.[Price], (SELECT SessionPrice from ClassSessions M WHERE M.[Deleted] = False AND M.ClassID = A.ClassID AND M.SessionDate = A.LastStartDate) SessionPrice "
                        + "FROM [PersonClass] A "
                        + "INNER JOIN [Class] B ON A.[ClassID] = B.[ClassID] " + "INNER JOIN [Person] P ON A.[PersonID] = P.[ID] "
                        + "INNER JOIN [PersonInvoice] C ON A.[ClassID] = C.[ClassID] AND A.[PersonID] = C.[PersonID] "
                        + "WHERE A.[Deleted] = False AND A.[ClassID] = " + classID.ToString()
                        + " ";

            OleDbCommand ocmd = Utils.GetDateCmd(cmd, "B.[StartDate]", null, null);

            OleDbDataReader reader = ocmd.ExecuteReader();
            while (reader.Read())
            {
                list.Add(LoadClassMemberFromReader(reader));
            }
            reader.Close();

            AppHelpers.CloseConnectionIfOpened(connAvailable);

            return list;
        }

        /// <summary>
        /// Writes only the fields from GetSessionFields, with forUpdate true so that RegTime is
        /// left out.
        /// </summary>
        public static int UpdateRecordFields(PersonClass item)
        {
            return DataAccess.UpdateRecordCore(GetSessionFields(item, true), "PersonClass");
        }

        /// <summary>
        /// Keeps the connection open across the loop, so each member's own EnsureConnectionOpen and
        /// CloseConnectionIfOpened pair runs inside it. Because the list can hold a link once per
        /// invoice, a link may be recomputed several times from the same inputs.
        /// </summary>
        public static void ComputeAndUpdateClassMembers(int clasID)
        {
            var pcs = ListByClassId(clasID);
            bool connAvailable = AppHelpers.EnsureConnectionOpen();
            foreach (var pc in pcs)
            {
                ComputeAndUpdateMember(pc);
            }
            AppHelpers.CloseConnectionIfOpened(connAvailable);
        }

        /// <summary>
        /// Recomputes a link's dates and session totals from its stored ValidateType and writes
        /// them back through UpdateRecordFields. The class's session count and the stored dates are
        /// re-read by pc.ID, so pc.ID must name an existing row; reading columns after a Read that
        /// found no row throws InvalidOperationException.
        /// </summary>
        public static void ComputeAndUpdateMember(PersonClass pc)
        {
            bool connAvailable = AppHelpers.EnsureConnectionOpen();

            string cmd = "SELECT B.Sessions, A.FirstStartDate, A.LastStartDate, A.LastFinishDate " 
                        + "FROM PersonClass A "
						+ "INNER JOIN Class B ON A.ClassID = B.ClassID "
                        + "WHERE A.ID = " + pc.ID.ToString();

            OleDbCommand ocmd = new OleDbCommand(cmd, DataAccess.MainConnection);
            OleDbDataReader reader = ocmd.ExecuteReader();
            reader.Read();

            double sessions = (double)reader["Sessions"];
            DateTime firstStartDate = (DateTime)reader["FirstStartDate"];
            DateTime lastStartDate = (DateTime)reader["LastStartDate"];
            DateTime? lastFinishDate = (reader["LastFinishDate"] == DBNull.Value ? (DateTime?)null : (DateTime?)((DateTime)reader["LastFinishDate"]));
            reader.Close();

            switch (pc.ValidateType)
            {
                // Time-based permanent and private kinds keep the dates just read and carry no
                // session counts.
                case ValidateTypes.PermanentTime:
                case ValidateTypes.PrivateTime:
                    pc.FirstStartDate = firstStartDate;
                    pc.LastStartDate = lastStartDate;
                    pc.LastFinishDate = lastFinishDate;
                    pc.SumSessions = 0;
                    pc.SumUsedSessions = 0;
                    pc.SumRemainSessions = 0;
                    break;

                case ValidateTypes.PermanentCount:
                case ValidateTypes.PrivateCount:
                    string used = "";
                    try
                    {
                        // Counts non-deleted activities whose PersonClassID is this link; for
                        // these kinds, activities that reference the link only through
                        // PersonClass2ID are not counted. If the query throws, used stays empty
                        // and counts as 0.
                        used = DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM [PersonClassActivity] A INNER JOIN [PersonClass] B ON A.PersonClassID = B.ID WHERE A.Deleted = False AND [A].[PersonClassID] = " + pc.ID.ToString()).ToString();
                    }
                    catch { }

                    var usedNum = string.IsNullOrEmpty(used) ? 0 : double.Parse(used);
                    pc.FirstStartDate = firstStartDate;
                    pc.LastStartDate = lastStartDate;
                    pc.LastFinishDate = lastFinishDate;
                    pc.SumSessions = sessions;
                    pc.SumUsedSessions = usedNum;
                    // The remainder is the class's sessions minus used and can go negative: 12
                    // sessions with 5 used gives 7, and with 14 used gives -2.
                    pc.SumRemainSessions = sessions - usedNum;
                    break;

                case ValidateTypes.LimitedTime:
                    // LimitedTime takes its dates from the in-memory ClassInfo, not from the
                    // values just read, so pc.ClassInfo must be filled in, as both loaders do.
                    pc.FirstStartDate = pc.LastStartDate = pc.ClassInfo.StartDate;
                    pc.LastFinishDate = pc.ClassInfo.FinishDate;
                    pc.SumSessions = 0;
                    pc.SumUsedSessions = 0;
                    pc.SumRemainSessions = 0;
                    break;

                case ValidateTypes.LimitedCount:
                    string used2 = "";
                    try
                    {
						
						// Counts activities that reference the link through either column, and a
						// row matching both columns counts once. Example: a class of 10 sessions
						// with 3 activities as PersonClassID and 2 as PersonClass2ID gives 5 used
						// and 5 remaining.
						used2 = DataAccess.ExecuteScalar3(string.Format(@"SELECT COUNT(*) 
                                                        FROM [PersonClassActivity] 
                                                        WHERE [Deleted] = False AND ( [PersonClassID] = {0} OR [PersonClass2ID] = {0} )", pc.ID)).ToString();
                    }
                    catch { }

                    var usedNum2 = string.IsNullOrEmpty(used2) ? 0 : double.Parse(used2);
                    double sessions2 = pc.ClassInfo.Sessions;
                    pc.FirstStartDate = pc.LastStartDate = pc.ClassInfo.StartDate;
                    // LimitedCount keeps no finish date, so LastFinishDate is cleared and
                    // GetSessionFields sends DBNull for it.
                    pc.LastFinishDate = null;
                    pc.SumSessions = sessions2;
                    pc.SumUsedSessions = usedNum2;
                    pc.SumRemainSessions = sessions2 - usedNum2;
                    break;
            }
			
			
            // A ValidateType outside the listed cases reaches this point with no fields changed
            // and is still written back.
            UpdateRecordFields(pc);


            AppHelpers.CloseConnectionIfOpened(connAvailable);
        }


        /// <summary>
        /// Reads the ListByClassId row shape. Mobile and national code are passed as empty strings,
        /// and Score, Deleted, EditTime, DisplayOrder and UserInfo keep their defaults. Unlike
        /// LoadFromReader, it casts LastFinishDate directly and applies neither the DisplayOrder
        /// rank nor the session zeroing.
        /// </summary>
        private static PersonClass LoadClassMemberFromReader(OleDbDataReader reader)
        {
            var q = new PersonClass((int)reader["ID"], "")
            {
                PersonInfo = new Person((int)reader["PersonID"], reader["FirstName"].ToString(), reader["Family"].ToString(), "", "", reader["Code"].ToString()),
                ClassInfo = new Class((int)reader["ClassID"], reader["Name"].ToString())
                {
                    CreditType = reader["CreditType"].ToString(),
                    ClassType = (int)reader["ClassType"],
                    StartDate = (DateTime)reader["StartDate"],
                    FinishDate = (reader["FinishDate"] == DBNull.Value ? (DateTime?)null : (DateTime?)((DateTime)reader["FinishDate"])),
                    Sessions = (double)reader["Sessions"],
                },
                
                FirstStartDate = (DateTime)reader["FirstStartDate"],
                LastStartDate = (DateTime)reader["LastStartDate"],
                LastFinishDate = (reader["LastFinishDate"] == DBNull.Value ? (DateTime?)null : (DateTime?)((DateTime)reader["LastFinishDate"])),

                SumPrice = (double)reader["SumPrice"],
                SumTaxPrice = (double)reader["SumTaxPrice"],
                SumDiscountPrice = (double)reader["SumDiscountPrice"],
                SumMainPrice = (double)reader["SumMainPrice"],
                
                ValidateType = (ValidateTypes)((int)reader["ValidateType"]),

                SumSessions = (double)reader["SumSessions"],
                SumUsedSessions = (double)reader["SumUsedSessions"],
                SumRemainSessions = (double)reader["SumRemainSessions"],

                RegTime = (DateTime)reader["RegTime"],
            };

            return q;

        }


        /// <summary>
        /// Carries only the identity columns, the three session totals, ValidateType and
        /// LastFinishDate; start dates, prices, EditTime and the user are not in this set. A null
        /// LastFinishDate is sent as DBNull.Value explicitly, and RegTime is added only when
        /// forUpdate is false.
        /// </summary>
        private static List<DBQueryField> GetSessionFields(PersonClass item, bool forUpdate)
        {
            var s = new List<DBQueryField>  
                { 
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("PersonID", item.PersonInfo.ID, DBDataType.Integer),
                new DBQueryField("ClassID", item.ClassInfo.ID, DBDataType.Integer),

                new DBQueryField("SumSessions", item.SumSessions, DBDataType.Double),
                new DBQueryField("SumUsedSessions", item.SumUsedSessions, DBDataType.Double),
                new DBQueryField("SumRemainSessions", item.SumRemainSessions, DBDataType.Double),
                new DBQueryField("ValidateType", item.ValidateType, DBDataType.Integer),
                new DBQueryField("LastFinishDate", item.LastFinishDate == null ? DBNull.Value : (object)item.LastFinishDate, DBDataType.Date)
            };

            if (!forUpdate)
            {
                s.Add(new DBQueryField("RegTime", DateTime.Now, DBDataType.Now));
            }

            return s;
        }

        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        /// <summary>
        /// Each entry pairs a sort expression with a display label and a flag. The expressions use
        /// the column names and aliases of GetList's SELECT: Family and FatherName are aliases
        /// there, and C.[Sex] and C.[Desc] are qualified because C is the Person alias in that
        /// query.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem("A.[RegTime]", "زمان ثبت", false),
            new SortItem("Name", "نام دوره", true),
            new SortItem("Code", "کد عضویت", false),
            new SortItem("FirstName", "نام", true),
            new SortItem("Family", "نام خانوادگی", true),
            new SortItem("FatherName", "نام پدر", false),
            new SortItem("C.[Sex]", "جنسیت", false),
            new SortItem("NationalCode", "کد ملی", false),
            new SortItem("ShSh", "شماره شناسنامه", false),
            new SortItem("Mobile", "موبایل", false),
            new SortItem("Tel", "تلفن", false),
            new SortItem("Fax", "فکس", false),
            new SortItem("Email", "ایمیل", false),
            new SortItem("PostalCode", "کد پستی", false),
            new SortItem("Address", "آدرس", false),
            new SortItem("C.[Desc]", "توضیحات", false),
            new SortItem("ClassType", "نوع کلاس", true),
            new SortItem("CreditType", "نوع اعتبار", true),
            new SortItem("FirstStartDate", "تاریخ اولین شروع", true),
            new SortItem("LastStartDate", "تاریخ آخرین شروع", true),
            new SortItem("LastFinishDate", "تاریخ آخرین پایان", true),
            new SortItem("SumSessions", "تعداد جلسات", true),
            new SortItem("SumUsedSessions", "جلسات استفاده شده", true),
            new SortItem("SumRemainSessions", "جلسات باقیمانده", true),
            new SortItem("SumMainPrice", "مبلغ اصلی", true),
            new SortItem("SumDiscountPrice", "تخفیف", true),
            new SortItem("SumTaxPrice", "مالیات", true),
            new SortItem("SumPrice", "مبلغ", true)
        };

    }
}
