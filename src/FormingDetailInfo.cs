/*
 * Reads and writes rows of the FormingDetail table, each linking one Forming session to one Person
 * with an IsPresent flag, the user who last edited it and timestamps. Every static data method
 * opens the shared DataAccess.MainConnection through Utils.OpenConnection, runs its SQL, and
 * closes that same connection itself before returning. The list readers hand their query text,
 * which still holds a WHERE_AND_DATE marker, to Utils.GetDateCmd along with Forming.Date and the
 * filter's date range. Writes go through GetQueryFields, so the same six columns are sent on
 * insert and on update. The SortItems arrays name the columns that the two list queries can sort
 * on.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Classes;
using AccountingData;
using AcademyDataAccess;

namespace ZalteZo
{
    public class FormingDetail : IEntity
    {
        #region Memebers

        int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Only its ID is written back by GetQueryFields, so it must be non-null before Insert,
        /// InsertPartial or Update.
        /// </summary>
        Forming formingInfo;
        public Forming FormingInfo
        {
            get { return formingInfo; }
            set { formingInfo = value; }
        }

        Person personInfo;
        public Person PersonInfo
        {
            get { return personInfo; }
            set { personInfo = value; }
        }

        Class classInfo;
        public Class ClassInfo
        {
            get { return classInfo; }
            set { classInfo = value; }
        }

        bool isPresent;
        public bool IsPresent
        {
            get { return isPresent; }
            set { isPresent = value; }
        }

        DateTime regTime;
        public DateTime RegTime
        {
            get { return regTime; }
            set { regTime = value; }
        }

        DateTime editTime;
        public DateTime EditTime
        {
            get { return editTime; }
            set { editTime = value; }
        }

        User userInfo;
        public User UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }

        //---------------------------------------Additional Info
        int sumPresent;
        public int SumPresent
        {
            get { return sumPresent; }
            set { sumPresent = value; }
        }

        /// <summary>
        /// Filled only by GetPresentList, with one of two fixed labels chosen by IsPresent.
        /// </summary>
        string state;
        public string State
        {
            get { return state; }
            set { state = value; }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Left with null FormingInfo and PersonInfo, so an instance from here must have both set
        /// before it is passed to a write method.
        /// </summary>
        public FormingDetail() { }

        public FormingDetail(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public override string ToString()
        {
            return this.Name;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Each GetList overload only builds a SearchFilter from its arguments and delegates to
        /// GetList(SearchFilter).
        /// </summary>
        public static List<FormingDetail> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<FormingDetail> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc });
        }

        public static List<FormingDetail> GetList(int? formingID, int? personID)
        {
            return GetList(new SearchFilter { FormingID = formingID, PersonID = personID });
        }

        public static List<FormingDetail> GetList(string sort, bool asc, int? formingID, int? personID)
        {
            return GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc, FormingID = formingID, PersonID = personID });
        }

        /// <summary>
        /// Each row becomes a full FormingDetail through MapItem, ordered by FormingDetail.ID
        /// unless the filter names a sort.
        /// </summary>
        public static List<FormingDetail> GetList(SearchFilter sf)
        {
            List<FormingDetail> items = new List<FormingDetail>();
            Utils.OpenConnection();

            // WHERE 1=1 lets every optional filter start with AND. The filter values are nullable
            // ints formatted straight into the text, so FormingID = 5 adds " AND
            // Forming.Forming_id=5", and a null value adds nothing. The column list must supply
            // every field MapItem reads. UserName is selected but not mapped.
            string sqlComm = 
@"SELECT FormingDetail.*,
Forming.Title, Forming.Class_id AS ClassID,
Forming.Date,
Class.Name AS ClassName,
Person.FirstName, 
Person.LastName,
Person.Code AS PersonalNo,
USERS.first_name AS UserName
FROM                  
((((FormingDetail 
INNER JOIN Forming
ON FormingDetail.FormingID=Forming.Forming_id)
INNER JOIN Class
ON Forming.Class_id=Class.ClassID) 
INNER JOIN Person
ON FormingDetail.PersonID=Person.ID) 
INNER JOIN USERS
ON FormingDetail.UserID=USERS.id)
WHERE 1=1" + 
(!(sf.FormingID.HasValue)? "": string.Format(" AND Forming.Forming_id={0}", sf.FormingID)) +
(!(sf.PersonID.HasValue)? "": string.Format(" AND Person.ID={0}", sf.PersonID)) +
(!(sf.ClassID.HasValue)? "": string.Format(" AND Class.ClassID={0}", sf.ClassID)) +
" AND Forming.Forming_id IN (SELECT Forming_id FROM Forming WHERE_AND_DATE)" + AcademyDataService.BuildSortClause("FormingDetail.ID", false, sf);            

            // The marker in the subquery is not valid SQL on its own, so the text has to go
            // through GetDateCmd rather than a plain OleDbCommand.
            OleDbCommand cmd = Utils.GetDateCmd(sqlComm, "Forming.Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                items.Add(MapItem(reader));
            }
            reader.Close();
            DataAccess.MainConnection.Close();

            return items;
        }

        /// <summary>
        /// One row comes back per person and class pair, and only Person and ClassInfo are filled.
        /// FormingID in the filter is ignored here.
        /// </summary>
        public static List<FormingDetail> GetListSum(SearchFilter sf)
        {
            List<FormingDetail> items = new List<FormingDetail>();
            Utils.OpenConnection();


            // SumIsPresent counts the present rows. For example, a person with three rows in one
            // class, two of them marked present, gets 2. The GROUP BY has to list every
            // non-aggregated column in the select list, or Access rejects the query.
            string sqlComm =
@"SELECT 
Person.ID,
Person.FirstName,
Person.LastName,
Person.Code AS PersonalNo,
Class.ClassID AS ClassID,
Class.Name AS ClassName, 
SUM(IIF(FormingDetail.IsPresent=TRUE,1,0)) AS SumIsPresent      
FROM                  
(
	(FormingDetail 
	INNER JOIN Forming ON FormingDetail.FormingID=Forming.Forming_id) 
	INNER JOIN Class ON Forming.Class_id=Class.ClassID) 
	INNER JOIN Person ON FormingDetail.PersonID=Person.ID
WHERE 1=1 " +
(!(sf.PersonID.HasValue) ? "" : string.Format(" AND Person.ID={0}", sf.PersonID)) +
(!(sf.ClassID.HasValue) ? "" : string.Format(" AND Class.ClassID={0}", sf.ClassID)) +
" AND Forming.Forming_id IN (SELECT Forming_id FROM Forming WHERE_AND_DATE) GROUP BY Person.ID, Person.FirstName, Person.LastName, Person.Code, Class.ClassID, Class.Name" + AcademyDataService.BuildSortClause("Person.ID", false, sf);

            OleDbCommand cmd = Utils.GetDateCmd(sqlComm, "Forming.Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // The Person is built with empty strings for its two unused text arguments, and
                // the item's own ID and Name stay 0 and "".
                FormingDetail item = new FormingDetail(0,"")
                {
                    PersonInfo = new Person((int)reader["ID"], reader["FirstName"].ToString(), reader["LastName"].ToString(), "", "", reader["PersonalNo"].ToString()),
                    ClassInfo = new Class((int)reader["ClassID"], reader["ClassName"].ToString()),
                    SumPresent = (int)reader["SumIsPresent"]
                };
                items.Add(item);
            }
            DataAccess.MainConnection.Close();

            return items;
        }

        /// <summary>
        /// Unlike the list readers, this query passes the session id as an OleDb parameter and
        /// applies no date range.
        /// </summary>
        public static List<FormingDetail> GetPresentList(int formingID)
        {
            List<FormingDetail> items = new List<FormingDetail>();
            Utils.OpenConnection();

            string sqlComm = 
@"SELECT FormingDetail.PersonID, Person.*, Person.Code AS PersonalNo, IIF(IsPresent=TRUE,'حاضر','غایب') AS State
FROM   
FormingDetail INNER JOIN Person
ON FormingDetail.PersonID=Person.ID
WHERE FormingDetail.FormingID=@formingID";
            OleDbCommand cmd = new OleDbCommand(sqlComm, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("@formingID", formingID);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // The Person ID is set to 0 even though PersonID is selected, so callers get only
                // names, PersonalNo and the State label.
                FormingDetail item = new FormingDetail()
                {
                    PersonInfo = new Person(0, reader["FirstName"].ToString(), reader["LastName"].ToString(), "", "", reader["PersonalNo"].ToString()),
                    State = reader["State"].ToString(),
                };
                items.Add(item);
            }
            reader.Close();
            DataAccess.MainConnection.Close();

            return items;
        }

        /// <summary>
        /// Returns null when no row has the given id. The query omits the USERS join, which MapItem
        /// does not need.
        /// </summary>
        public static FormingDetail Get(int id)
        {
            FormingDetail item = null;
            Utils.OpenConnection();

            string sqlComm = "SELECT FormingDetail.*, Forming.Date, Forming.Class_id AS ClassID, Class.Name AS ClassName, Person.FirstName, Person.LastName, Person.Code AS PersonalNo FROM ((FormingDetail INNER JOIN Forming ON FormingDetail.FormingID=Forming.Forming_id) INNER JOIN Class ON Forming.Class_id=Class.ClassID) INNER JOIN Person ON FormingDetail.PersonID=Person.ID WHERE FormingDetail.ID=" + id.ToString();
            OleDbCommand cmd = new OleDbCommand(sqlComm, DataAccess.MainConnection);
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                item = MapItem(reader);
            }
            reader.Close();
            DataAccess.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// Returns whatever InsertWithNewId reports, while InsertPartial discards any result.
        /// </summary>
        public static int Insert(FormingDetail item)
        {
            int result = DataAccess.InsertWithNewId(GetQueryFields(item, false), "FormingDetail");
            return result;
        }

        public static void InsertPartial(FormingDetail item)
        {
            DataAccess.InsertRecord(GetQueryFields(item, false), "FormingDetail");
        }

        /// <summary>
        /// EditTime and UserID are overwritten with the current time and the current user. RegTime
        /// is not among the fields, so an update never changes it.
        /// </summary>
        public static int Update(FormingDetail item)
        {
            int result = DataAccess.UpdateRecord(GetQueryFields(item, true), "FormingDetail");
            return result;
        }

        public static DeleteStates Delete(int id)
        {
            return Delete(id, true);
        }

        /// <summary>
        /// With check false the row is deleted without asking CanDelete. The result is returned so
        /// callers can tell whether the delete ran.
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
                DataAccess.ExecuteNonQuery3("DELETE FROM FormingDetail WHERE ID=" + id.ToString());
            }
            DataAccess.MainConnection.Close();

            return result;
        }

        /// <summary>
        /// Adds one absent row per person id for the given session, numbering ids on from the
        /// current maximum. For example, with MAX(ID) = 40 and three people, the rows get 41, 42
        /// and 43.
        /// </summary>
        public static void InsertGroup(int formingID, List<int> people)
        {
            Utils.OpenConnection();

            int id = 1;
            try
            {
                // If the scalar query or the int cast throws, for example on an empty table, the
                // exception is swallowed and numbering starts at 1.
                id = (int)DataAccess.ExecuteScalar3("SELECT MAX(ID) FROM FormingDetail") + 1; 
            }
            catch { }
            // One instance is reused for all rows and changed before each insert. This works
            // because GetQueryFields reads the values at call time.
            FormingDetail fd = new FormingDetail(id, "") { FormingInfo = new Forming(formingID, ""), PersonInfo = new Person(0, ""), IsPresent = false };
            foreach (int pID in people)
            {
                fd.PersonInfo.ID = pID;
                fd.ID = id;
                ++id;
                InsertPartial(fd);               
            }
            DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// Removes every attendance row of one session in a single statement, with no CanDelete
        /// check.
        /// </summary>
        public static void DeleteGroup(int formingID)
        {
            Utils.OpenConnection();

            DataAccess.ExecuteNonQuery3("DELETE FROM FormingDetail WHERE FormingID=" + formingID.ToString());
            DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// Calls name.Trim(), so a null name throws before any database access.
        /// </summary>
        public static bool CheckDuplicate(int id, string name) 
        {
            return DataAccess.RecordExists("FormingDetail", "", name.Trim(), "Name", id);
        }

        #endregion

        #region Map & Fields

        /// <summary>
        /// Casts each column directly, so a DBNull in any of the read columns throws
        /// InvalidCastException. Name is always left empty.
        /// </summary>
        private static FormingDetail MapItem(OleDbDataReader reader)
        {
            FormingDetail item = new FormingDetail((int)reader["ID"], "")
            {
                FormingInfo = new Forming((int)reader["FormingID"], "")
                {
                    Date = (DateTime)reader["Date"]
                },
                PersonInfo = new Person((int)reader["PersonID"], reader["FirstName"].ToString(), reader["LastName"].ToString(), "", "", reader["PersonalNo"].ToString()),
                ClassInfo = new Class((int)reader["ClassID"], reader["ClassName"].ToString()),
                IsPresent = (bool)reader["IsPresent"],

                RegTime = (DateTime)reader["RegTime"],
                EditTime = (DateTime)reader["EditTime"],
                UserInfo = new User((int)reader["UserID"], "")                
            };
            return item;
        }

        /// <summary>
        /// The ID is always sent, so callers must supply it. InsertGroup does this from MAX(ID).
        /// EditTime is stamped with the current time and UserID with User.CurrentUser, which must
        /// be set first.
        /// </summary>
        private static List<DBQueryField> GetQueryFields(FormingDetail item, bool forEdit)
        {
            List<DBQueryField> list = new List<DBQueryField>{
				new DBQueryField("ID", item.ID, DBDataType.Integer),
				new DBQueryField("FormingID", item.FormingInfo.ID, DBDataType.Integer),
				new DBQueryField("PersonID", item.PersonInfo.ID, DBDataType.Integer),
				new DBQueryField("IsPresent", item.IsPresent, DBDataType.Boolean),
                new DBQueryField("EditTime", System.DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };
            return list;
        }

        /// <summary>
        /// Returns OK for every id, so Delete(id) currently deletes unconditionally.
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            DeleteStates result = DeleteStates.OK;

            return result;
        }

        #endregion

        #region Sort

        /// <summary>
        /// The column expressions must exist in the GetList query, because the sort clause is
        /// appended to it.
        /// </summary>
        public static SortItem[] SortItems = 
        {
            new SortItem("Forming.Date","تاریخ کلاس",false),
            new SortItem("Forming.Title","کلاس",true),
            new SortItem("Person.LastName", "فراگیر", false),
            new SortItem("Class.Name", "کلاس آموزشی",true),
            new SortItem("FormingDetail.EditTime", "زمان ویرایش", true)
        };

        /// <summary>
        /// SumIsPresent is the aggregate's alias in GetListSum, and the other columns are grouped
        /// there, so these items only fit that query.
        /// </summary>
        public static SortItem[] SortItemsSum = 
        {
            new SortItem("Person.Code","کد فراگیر",true),
            new SortItem("Person.LastName", "فراگیر", false),
            new SortItem("Class.Name", "کلاس آموزشی",true),
			new SortItem("SumIsPresent", "تعداد حضور", true)
        };
        #endregion
    }
}
