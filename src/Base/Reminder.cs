/*
 * Maps rows of the Reminders table in an OLE DB database to Reminder objects and back, with static
 * methods to list, look up, insert, update, delete and rename reminders. Every Reminder read from
 * the database is built by GetFromReader, and every insert or update gets its columns from
 * QueryFields, so these two methods define the column mapping in both directions. Most methods
 * open the shared DataAccess.MainConnection through Utils.OpenConnection and close it before
 * returning. HasReminder and Find use AppHelpers instead, so they can run while a caller already
 * holds the connection open. Lists include only rows whose Deleted is not true and whose Status is
 * false, and ChangeStatus takes a reminder out of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdaLor.Classes;
using System.Data.OleDb;
using ValdaLor.Code;
using AccountingData;
using AcademyDataAccess;
using Tools;


namespace ZalteZo
{
    /// <summary>
    /// A single reminder row, carrying the person or referenced record it belongs to, distinguished
    /// by Type, and the user who last wrote it.
    /// </summary>
    public class Reminder : IEntity
    {
        public int ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Mirrors Name for IEntity consumers; the setter discards its value, so Name alone holds
        /// the text.
        /// </summary>
        public string Desc
        {
            get { return Name; }
            private set { }
        }

        public DateTime Date { get; set; }

        public int Number { get; set; }

        public Person PersonInfo { get; set; }

        /// <summary>
        /// Zero means no referenced record: QueryFields stores DBNull for it and GetFromReader maps
        /// DBNull back to zero.
        /// </summary>
        public int RefID { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// False while the reminder is pending; ChangeStatus sets it to true, and the list queries
        /// and HasReminder then skip the row.
        /// </summary>
        public bool Status { get; set; }

        public DateTime RegTime { get; set; }

        public DateTime EditTime { get; set; }

        public User UserInfo { get; set; }

        public bool Deleted { get; set; }

        public Reminder()
        {

        }
        public Reminder(int id, string name)
        {
            this.ID     = id;
            // The chained assignment yields name for Name; the Desc setter stores nothing.
            this.Name   = this.Desc = name;
        }

        public override string ToString()
        {
            return Name;
        }
 

        public static List<Reminder> GetList()
        {
            return GetList(new SearchFilter());
        }
        public static List<Reminder> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }
        public static List<Reminder> GetList(int personID)
        {
            return GetList(new SearchFilter() { PersonID = personID });
        }
        public static List<Reminder> GetList(DateTime? from, DateTime? to, int? personID)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to, PersonID = personID });
        }
        /// <summary>
        /// Builds the query in two layers. The inner select carries the token WHERE_AND_DATE, which
        /// is passed to Utils.GetDateCmd together with the "Date" column and the optional range.
        /// The outer select removes deleted and completed rows and adds a person clause only when
        /// PersonID is set. The shared connection is closed afterwards, so a caller that needs it
        /// open must reopen it.
        /// </summary>
        public static List<Reminder> GetList(SearchFilter sf)
        {
            List<Reminder> list = new List<Reminder>();
            Utils.OpenConnection();
            string commandText = "SELECT * FROM (SELECT * FROM Reminders WHERE_AND_DATE) WHERE (Deleted <> True) And (Status = False)";
            commandText += sf.PersonID==null?"" : string.Format(" And (PersonID = {0})", sf.PersonID);

            // Sorting comes from the filter's sort fields, with "Date" and false as the values
            // passed in beside them.
            commandText += AcademyDataService.BuildSortClause("Date", false, sf);

            OleDbCommand cmd = Utils.GetDateCmd(commandText, "Date", sf.DateFrom, sf.DateTo);

            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetFromReader(dr));
            }
            dr.Close();
            DataAccess.MainConnection.Close();

            return list;
        }
        /// <summary>
        /// Same visibility rule as GetList, but with no person or date filter and a fixed ascending
        /// order by Date.
        /// </summary>
        public static List<Reminder> GetShownList()
        {
            List<Reminder> list = new List<Reminder>();
            Utils.OpenConnection();
            string commandText = "SELECT * FROM Reminders WHERE (Deleted <> True) And (Status = False) Order By Date";
            OleDbCommand cmd = new OleDbCommand(commandText, DataAccess.MainConnection);
             
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetFromReader(dr));
            }
            dr.Close();
            DataAccess.MainConnection.Close();

            return list;
        }
         
        /// <summary>
        /// Returns null when no row has this ID, whatever its Deleted or Status values.
        /// </summary>
        public static Reminder Get(int id)
        {
            Reminder item = null;
            Utils.OpenConnection();
            string commandText = string.Format("SELECT * FROM {0} WHERE {1} = {2}", "Reminders", "ID", id);
            OleDbCommand cmd = new OleDbCommand(commandText, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = GetFromReader(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }
        /// <summary>
        /// OLE DB binds parameters by position, not by name, so the AddWithValue calls must stay in
        /// the same order as the placeholders in the SQL. Only the first matching row is returned,
        /// or null when none matches.
        /// </summary>
        public static Reminder GetByRef(DateTime date, int refID, string type)
        {
            Reminder item = null;
            Utils.OpenConnection();
            string commandText = "SELECT * FROM Reminders WHERE Date = @Date AND RefID = @RefID AND Type = @Type";
            OleDbCommand cmd = new OleDbCommand(commandText, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("Date", date);
            cmd.Parameters.AddWithValue("RefID", refID.ToString());
            cmd.Parameters.AddWithValue("Type", type);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = GetFromReader(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }
        /// <summary>
        /// Looks up the first reminder for a person, date and type, with the same positional
        /// parameter binding as GetByRef; returns null when none matches.
        /// </summary>
        public static Reminder Get(DateTime date, int personID, string type)
        {
            Reminder item = null;
            Utils.OpenConnection();
            string commandText = "SELECT * FROM Reminders WHERE Date = @Date AND PersonID = @PersonID AND Type = @Type";
            OleDbCommand cmd = new OleDbCommand(commandText, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("Date", date);
            cmd.Parameters.AddWithValue("PersonID", personID.ToString());
            cmd.Parameters.AddWithValue("Type", type);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = GetFromReader(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }
        /// <summary>
        /// Ignores the date, so any reminder of this type for the person can be the one returned.
        /// </summary>
        public static Reminder Get(int personID, string type)
        {
            Reminder item = null;
            Utils.OpenConnection();
            string commandText = "SELECT * FROM Reminders WHERE PersonID = @PersonID AND Type = @Type";
            OleDbCommand cmd = new OleDbCommand(commandText, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("PersonID", personID);
            cmd.Parameters.AddWithValue("Type", type);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = GetFromReader(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }
        /// <summary>
        /// Matches on the referenced record rather than the person, returning the first row or
        /// null.
        /// </summary>
        public static Reminder GetRef(int refID, string type)
        {
            Reminder item = null;
            Utils.OpenConnection();
            string commandText = "SELECT * FROM Reminders WHERE RefID = @RefID AND Type = @Type";
            OleDbCommand cmd = new OleDbCommand(commandText, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("RefID", refID);
            cmd.Parameters.AddWithValue("Type", type);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = GetFromReader(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }

        /// <summary>
        /// The flag from EnsureConnectionOpen is handed back to CloseConnectionIfOpened, so this
        /// check can run inside an already open connection.
        /// </summary>
        public static bool HasReminder()
        {
            bool opend = AppHelpers.EnsureConnectionOpen();
            int count = (int)DataAccess.ExecuteScalar3("SELECT Count(*) FROM [Reminders] WHERE ([Deleted] = False) AND ([Status] = False)");
            AppHelpers.CloseConnectionIfOpened(opend);
            return count > 0;
        }

        /// <summary>
        /// Marks the reminder as done; the row stays in the table but drops out of GetList,
        /// GetShownList and HasReminder.
        /// </summary>
        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3("UPDATE [Reminders] SET [Status] = True WHERE [ID] = " + id.ToString());
            DataAccess.MainConnection.Close();
        }


        /// <summary>
        /// Returns the ID that DataAccess assigns to the new row; the other insert variant returns
        /// nothing.
        /// </summary>
        public static int Insert(Reminder item)
        {
            return DataAccess.InsertWithNewId(QueryFields(item, false), "Reminders");
        }
        public static void InsertPartial(Reminder item)
        {
            DataAccess.InsertRecord(QueryFields(item, false), "Reminders");
        }

        /// <summary>
        /// Both update variants take their columns from QueryFields with isUpdate set to true, and
        /// the ID field identifies the row.
        /// </summary>
        public static int Update(Reminder item)
        {
            return DataAccess.UpdateRecord(QueryFields(item, true), "Reminders");
        }
        public static void UpdatePartial(Reminder item)
        {
            DataAccess.UpdateRecordCore(QueryFields(item, true), "Reminders");
        }
        
        public static void Delete(int id)
        {
            Delete(id, false);
        }
        /// <summary>
        /// With check false, state stays OK and the row is removed at once. CanDelete currently
        /// always returns OK, so the row is removed either way. The row is physically deleted
        /// rather than flagged through Deleted.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            DeleteStates state = DeleteStates.OK;
            if (check) { state = CanDelete(id); }
            if (state == DeleteStates.OK)
            {
                DataAccess.ExecuteNonQuery3("Delete From Reminders Where ID=" + id.ToString());
            }
            DataAccess.MainConnection.Close();

            return state;
        }

        /// <summary>
        /// Compares the trimmed name against the Name column of Reminders, passing id along to
        /// DataAccess.RecordExists.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists("Reminders", "", name.Trim(), "Name", id);
        }


        /// <summary>
        /// A null PersonID becomes Person(-1, "") and a null RefID becomes 0, matching what
        /// QueryFields writes for those values. Type falls back to an empty string. PersonName is
        /// read only when PersonID is present. ID, Date, Number, Status, Deleted, RegTime, EditTime
        /// and UserID are cast directly, so a null in any of them makes the cast throw.
        /// </summary>
        private static Reminder GetFromReader(OleDbDataReader dr)
        {
            Reminder item = new Reminder((int)dr["ID"], dr["Name"].ToString())
            {
                Date = (DateTime)dr["Date"],
                Number = (int)dr["Number"],
                PersonInfo = dr["PersonID"] == DBNull.Value ? new Person(-1, "") : new Person((int)dr["PersonID"], dr["PersonName"].ToString()),
                Type = dr["Type"] == DBNull.Value ? "" : dr["Type"].ToString(),
                RefID = dr["RefID"] == DBNull.Value ? 0 : (int)dr["RefID"],
                Status = (bool)dr["Status"],
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], "")
            };
            return item;
        }
        /// <summary>
        /// Name and Type must not be null because both are trimmed. A null person or a negative
        /// person ID stores DBNull with an empty name, so Person(-1, "") round-trips unchanged.
        /// EditTime and UserID are always set to the current time and the current user. Status,
        /// Deleted and RegTime are not in the list.
        /// </summary>
        private static List<DBQueryField> QueryFields(Reminder fo, bool isUpdate)
        {
            List<DBQueryField> list = new List<DBQueryField>() 
            {
                new DBQueryField("ID", fo.ID, DBDataType.Integer),
                new DBQueryField("Name", fo.Name.Trim(), DBDataType.String),
                new DBQueryField("Date", fo.Date, DBDataType.Date),
                new DBQueryField("Number", fo.Number, DBDataType.Integer),
                new DBQueryField("PersonID", fo.PersonInfo == null || fo.PersonInfo.ID < 0 ? DBNull.Value : (object)fo.PersonInfo.ID, DBDataType.Integer),
                new DBQueryField("PersonName", fo.PersonInfo == null || fo.PersonInfo.ID < 0 ? "" : fo.PersonInfo.Name ?? "", DBDataType.String),
                new DBQueryField("Type", fo.Type.Trim(), DBDataType.String),
                new DBQueryField("RefID", fo.RefID == 0? DBNull.Value : (object)fo.RefID, DBDataType.Integer),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.DateTime),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };
            return list;
        }


        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        /// <summary>
        /// Removes every reminder of this type for the person, on any date.
        /// </summary>
        public static void Delete(int personID, string type)
        {
            Utils.OpenConnection();
            string text = "DELETE From [Reminders] WHERE PersonID = @PersonID And Type = @Type";
            OleDbCommand cmd = new OleDbCommand(text, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("PersonID", personID.ToString());
            cmd.Parameters.AddWithValue("Type", type);
            cmd.ExecuteNonQuery();
            DataAccess.MainConnection.Close();
        }
        /// <summary>
        /// A null date returns before any connection is opened, so nothing is deleted.
        /// </summary>
        public static void Delete(DateTime? date, int personID, string type)
        {
            if (date == null) { return; }
            Utils.OpenConnection();
            string text = "DELETE From [Reminders] WHERE [Date] = @Date And PersonID = @PersonID And Type = @Type";
            OleDbCommand cmd = new OleDbCommand(text, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("Date", date);
            cmd.Parameters.AddWithValue("PersonID", personID.ToString());
            cmd.Parameters.AddWithValue("Type", type);
            cmd.ExecuteNonQuery();
            DataAccess.MainConnection.Close();
        }
        /// <summary>
        /// Same as the dated Delete overload but keyed by RefID; a null date again does nothing.
        /// </summary>
        public static void DeleteByRef(DateTime? date, int refID, string type)
        {
            if (date == null) { return; }
            Utils.OpenConnection();
            string text = "DELETE From [Reminders] WHERE [Date] = @Date And RefID = @RefID And Type = @Type";
            OleDbCommand cmd = new OleDbCommand(text, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("Date", date);
            cmd.Parameters.AddWithValue("RefID", refID);
            cmd.Parameters.AddWithValue("Type", type);
            cmd.ExecuteNonQuery();
            DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// Returns the next anniversary of birthday that falls today or later. The day is clamped
        /// to the length of the month in the current year: a 29 February birthday becomes 28
        /// February in a non-leap year. A date already past moves one year on: with today 15 March
        /// 2024 and a birthday on 10 March, 10 March 2024 is earlier, so the result is 10 March
        /// 2025. Today itself counts as upcoming because the comparison is strict.
        /// </summary>
        public static DateTime GetBirthDate(DateTime birthday)
        {
            int day = Math.Min(birthday.Day, DateTime.DaysInMonth(DateTime.Today.Year, birthday.Month));
            DateTime date = new DateTime(DateTime.Today.Year, birthday.Month, day);
            date = date < DateTime.Today ? date.AddYears(1) : date;
            return date;
        }

        /// <summary>
        /// True when Find returns a real ID, since Find returns -1 when no row matches.
        /// </summary>
        public static bool Exist(DateTime date, int personID, string type)
        { 
            return Find(date, personID, type)>-1;
        }
        /// <summary>
        /// Returns the ID of the first reminder with this date, person and type, or -1 when none
        /// exists. It uses the same conditional open and close as HasReminder.
        /// </summary>
        public static int Find(DateTime date, int personID, string type)
        {
            bool opend = AppHelpers.EnsureConnectionOpen();
            string text = "SELECT * FROM [Reminders] WHERE [Date] = @Date And PersonID = @PersonID And Type = @Type";
            OleDbCommand cmd = new OleDbCommand(text, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("Date", date);
            cmd.Parameters.AddWithValue("PersonID", personID);
            cmd.Parameters.AddWithValue("Type", type);
            OleDbDataReader dr = cmd.ExecuteReader();
            int id = -1;
            if (dr.Read())
            {
               id =  (int)dr["ID"];
            }
            dr.Close();
            AppHelpers.CloseConnectionIfOpened(opend);
            return id;
        }
        
        /// <summary>
        /// Equal names return at once without touching the database. All rows are loaded and the
        /// reader is closed before any update runs, because an OleDbConnection cannot execute
        /// another command while a data reader is open on it.
        /// </summary>
        public static void ChangePersonName(int personID, string oldName, string newName)
        {
            if(oldName == newName) return;

            Utils.OpenConnection();
            List<Reminder> list = new List<Reminder>();
            string commandText = "SELECT * FROM Reminders WHERE PersonID = " + personID.ToString();
            OleDbCommand cmd = new OleDbCommand(commandText, DataAccess.MainConnection);

            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetFromReader(dr));
            }
            dr.Close();

            foreach (Reminder item in list)
            {
                commandText = "UPDATE [Reminders] SET [Name] = @Name WHERE [ID] = @ID";
                cmd = new OleDbCommand(commandText, DataAccess.MainConnection);
                // Replace changes every occurrence, even inside longer words: with old "North" and
                // new "South", "North gate" becomes "South gate" and "Northwest" becomes
                // "Southwest".
                cmd.Parameters.AddWithValue("Name", item.Desc.Replace(oldName, newName));
                cmd.Parameters.AddWithValue("ID", item.ID);
                cmd.ExecuteNonQuery();
            }
            DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// Same two-phase read-then-update as ChangePersonName, but it selects the rows by RefID.
        /// </summary>
        public static void ChangeRefName(int refID, string oldName, string newName)
        {
            if (oldName == newName) return;
            Utils.OpenConnection();
            List<Reminder> list = new List<Reminder>();
            string commandText = "SELECT * FROM Reminders WHERE RefID = " + refID.ToString();
            OleDbCommand cmd = new OleDbCommand(commandText, DataAccess.MainConnection);

            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetFromReader(dr));
            }
            dr.Close();

            foreach (Reminder item in list)
            {
                commandText = "UPDATE [Reminders] SET [Name] = @Name WHERE [ID] = @ID";
                cmd = new OleDbCommand(commandText, DataAccess.MainConnection);
                cmd.Parameters.AddWithValue("Name", item.Desc.Replace(oldName, newName));
                cmd.Parameters.AddWithValue("ID", item.ID);
                cmd.ExecuteNonQuery();
            }
            DataAccess.MainConnection.Close();
        }

        /// <summary>
        /// Each entry pairs a Reminders column name with a display label and a boolean flag whose
        /// meaning SortItem defines.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[] 
        {
            new SortItem("Date", "تاریخ", false),
            new SortItem("Name", "نام", false),
            new SortItem("ID", "کد شناسائی", true),
            new SortItem("RegTime", "تاریخ ثبت", true),
            new SortItem("EditTime", "تاریخ ویرایش", true),
            new SortItem("UserID", "کد ثبت کننده", true),
            new SortItem("Number", "تعداد", true)
        };

    }
}
