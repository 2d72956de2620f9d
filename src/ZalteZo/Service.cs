/*
 * Represents one service record charged to a person, and moves it between objects and an OleDb
 * database. Reads run a single query that joins Service with ServiceTypes, TBL_BANK, Person,
 * personsgroup and USERS, and CreateEntity turns each row into an object by column position.
 * Writes build a list of DBQueryField values that the DataAccess helpers turn into statements.
 * Each database method opens the shared DataAccess.MainConnection through Utils.OpenConnection and
 * closes it before returning. The SMS members fill a text pattern's placeholders from a service
 * and its person, and the static SortItem arrays list the expressions callers can sort by.
 */
using System.Collections.Generic;
using System;
using System.Data.OleDb;
using System.Data.Common;
using ValdaLor.Classes;
using ValdaLor.Code;
using AccountingData;
using Branding;
using Formatting;
using AcademyDataAccess;

namespace ZalteZo
{
    public class Service : IEntity
    {
        /// <summary>
        /// Primary key of the Service row. CreateEntity fills it from column 0, and InsertGroup
        /// assigns it from a running MAX(ID)+1 counter.
        /// </summary>
        private int id;
        private string name;
        private ServiceType serviceTypeInfo;
        private PersonGroup personGroupInfo;
        private Person personInfo;
        private DateTime date;
        private double price;
        private string detail;
        /// <summary>
        /// Stays null when the column is DBNull. GetDBValues writes null back as DBNull, and
        /// CreateSMS replaces %Exp% with an empty string for it.
        /// </summary>
        private DateTime? validate;
        private string desc;
        /// <summary>
        /// Links to a Receive row. CreateEntity sets -1 when the column is null, and InsertGroup
        /// sets 0 when no receive is inserted.
        /// </summary>
        private int receiveID;
        private int receiveType;
        /// <summary>
        /// When the LEFT JOIN finds no bank, CreateEntity stores Bank(-1, ""). GetDBValues writes
        /// BankInfo.ID, so that -1 is saved back into Bankid.
        /// </summary>
        private Bank bankInfo;
        /// <summary>
        /// Only ever read from the database. GetDBValues does not send RegTime.
        /// </summary>
        private DateTime regTime;
        /// <summary>
        /// Loaded from the row, but GetDBValues writes DateTime.Now for EditTime instead of this
        /// value.
        /// </summary>
        private DateTime editTime;
        /// <summary>
        /// CreateEntity fills only the ID. Writes store User.CurrentUser.ID, not this field.
        /// </summary>
        private User userInfo;
        /// <summary>
        /// Every read query filters on S.Deleted=false, so loaded objects hold false here.
        /// GetDBValues does not write this column.
        /// </summary>
        private bool deleted;

        public int ID
        {
            set { id = value; }
            get { return id; }
        }

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public ServiceType ServiceTypeInfo
        {
            set { serviceTypeInfo = value; }
            get { return serviceTypeInfo; }
        }

        public PersonGroup PersonGroupInfo
        {
            set { personGroupInfo = value; }
            get { return personGroupInfo; }
        }

        public Person PersonInfo
        {
            set { personInfo = value; }
            get { return personInfo; }
        }

        public DateTime Date
        {
            set { date = value; }
            get { return date; }
        }

        public double Price
        {
            set { price = value; }
            get { return price; }
        }

        public string Detail
        {
            set { detail = value; }
            get { return detail; }
        }

        public DateTime? Validate
        {
            set { validate = value; }
            get { return validate; }
        }

        public string Desc
        {
            set { desc = value; }
            get { return desc; }
        }

        public int ReceiveID
        {
            set { receiveID = value; }
            get { return receiveID; }
        }

        public int ReceiveType
        {
            set { receiveType = value; }
            get { return receiveType; }
        }

        public Bank BankInfo
        {
            set { bankInfo = value; }
            get { return bankInfo; }
        }

        public DateTime RegTime
        {
            set { regTime = value; }
            get { return regTime; }
        }

        public DateTime EditTime
        {
            set { editTime = value; }
            get { return editTime; }
        }

        public User UserInfo
        {
            set { userInfo = value; }
            get { return userInfo; }
        }

        public bool Deleted
        {
            get { return deleted; }
            set { deleted = value; }
        }

        public Service()
        {
        }

        /// <summary>
        /// CreateEntity passes an empty name because the select list has no Name column, so
        /// ToString on a loaded service returns "".
        /// </summary>
        public Service(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Each of these overloads only fills a SearchFilter and delegates to
        /// GetList(SearchFilter).
        /// </summary>
        public static List<Service> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<Service> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter {DateFrom = from, DateTo = to});
        }

        public static List<Service> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter {Sort1 = sort, SortAsc1 = asc});
        }

        public static List<Service> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter {Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to});
        }

        /// <summary>
        /// Builds the joined query and appends a condition for each non-null filter ID. It executes
        /// the query through Utils.GetDateCmd and maps every row with CreateEntity. The INNER JOINs
        /// leave out services whose type, person or user row is missing.
        /// </summary>
        public static List<Service> GetList(SearchFilter sf)
        {
            var items = new List<Service>();
            Utils.OpenConnection();
            string s = @"select S.ID, ST.serviceTypeID, ST.serviceTypeName, PG.ID, PG.Name, P.ID, P.FirstName, P.LastName, P.Sex, P.Father, P.ShSh, P.Tel, P.Mobile, P.Fax,
            P.Email, P.PostalCode, P.Address, P.Desc, S.Date, S.Price, S.Detail, S.Validate, S.[Desc], S.ReceiveID, S.ReceiveType, BK.ID, BK.Name, S.RegTime, S.EditTime, U.ID, 
            S.Deleted, P.NationalCode, P.Code from ((((Service S INNER JOIN ServiceTypes ST ON S.ServiceType=ST.serviceTypeID) LEFT JOIN TBL_BANK BK ON S.Bankid=BK.ID) 
            INNER JOIN Person P ON S.PersonID=P.ID) LEFT JOIN personsgroup PG ON P.GroupID=PG.ID) INNER JOIN USERS U ON S.UserID=U.ID where S.Deleted=false ";
            // The IDs are formatted straight into the SQL text. A null ID adds no condition, so an
            // empty SearchFilter returns every non-deleted service.
            if (sf.ServiceTypeID != null)
                s += string.Format(" and S.ServiceType={0}", sf.ServiceTypeID);
            if (sf.PersonID != null)
                s += string.Format(" and S.PersonID={0}", sf.PersonID);
            if (sf.BankID != null)
                s += string.Format(" and S.BankID={0}", sf.BankID);
            if (sf.PersonGroupID != null)
                s += string.Format(" and P.GroupID={0}", sf.PersonGroupID);
            // The WHERE_AND_DATE marker is left inside this subquery. GetDateCmd receives it
            // together with the [Date] column and the DateFrom/DateTo range.
            s += " and S.ID IN (SELECT ID FROM Service WHERE_AND_DATE)";
            // S.Date with false is the default handed to BuildSortClause; the filter's Sort1 and
            // SortAsc1 are passed with it.
            s += AcademyDataService.BuildSortClause("S.Date", false, sf);
            OleDbCommand cmd = Utils.GetDateCmd(s, "[Date]", sf.DateFrom, sf.DateTo);
            // The rows are read one at a time. The reader is closed before the shared connection
            // so the connection can be reused by the next call.
            OleDbDataReader dt = cmd.ExecuteReader();
            while (dt.Read())
                items.Add(CreateEntity(dt));
            dt.Close();
            DataAccess.MainConnection.Close();
            return items;
        }

        /// <summary>
        /// Returns null when no row matches, when the row is marked deleted, or when an INNER JOIN
        /// partner is missing.
        /// </summary>
        public static Service Get(int id)
        {
            Service item = null;
            Utils.OpenConnection();
            string s = @"select S.ID, ST.serviceTypeID, ST.serviceTypeName, PG.ID, PG.Name, P.ID, P.FirstName, P.LastName, P.Sex, P.Father, P.ShSh, P.Tel, P.Mobile, P.Fax,
            P.Email, P.PostalCode, P.Address, P.Desc, S.Date, S.Price, S.Detail, S.Validate, S.[Desc], S.ReceiveID, S.ReceiveType, BK.ID, BK.Name, S.RegTime, S.EditTime, U.ID, 
            S.Deleted, P.NationalCode, P.Code from ((((Service S INNER JOIN ServiceTypes ST ON S.ServiceType=ST.serviceTypeID) LEFT JOIN TBL_BANK BK ON S.Bankid=BK.ID) 
            INNER JOIN Person P ON S.PersonID=P.ID) LEFT JOIN personsgroup PG ON P.GroupID=PG.ID) INNER JOIN USERS U ON S.UserID=U.ID where S.Deleted=false and S.ID = " + id.ToString();
            OleDbCommand cmd = new OleDbCommand(s, DataAccess.MainConnection);
            OleDbDataReader dt = cmd.ExecuteReader();
            if (dt.Read())
                item = CreateEntity(dt);
            dt.Close();
            DataAccess.MainConnection.Close();
            return item;
        }

        /// <summary>
        /// Only the first row is used. The query has no ORDER BY, so with several matching rows the
        /// one returned depends on the database's row order.
        /// </summary>
        public static Service Get(int serviceTypeID, int personID)
        {
            Service item = null;
            Utils.OpenConnection();
            string s = @"select S.ID, ST.serviceTypeID, ST.serviceTypeName, PG.ID, PG.Name, P.ID, P.FirstName, P.LastName, P.Sex, P.Father, P.ShSh, P.Tel, P.Mobile, P.Fax, 
            P.Email, P.PostalCode, P.Address, P.Desc, S.Date, S.Price, S.Detail, S.Validate, S.[Desc], S.ReceiveID, S.ReceiveType, BK.ID, BK.Name, S.RegTime, S.EditTime, U.ID,
            S.Deleted, P.NationalCode, P.Code from ((((Service S INNER JOIN ServiceTypes ST ON S.ServiceType=ST.serviceTypeID) LEFT JOIN TBL_BANK BK ON S.Bankid=BK.ID) 
            INNER JOIN Person P ON S.PersonID=P.ID) LEFT JOIN personsgroup PG ON P.GroupID=PG.ID) INNER JOIN USERS U ON S.UserID=U.ID where S.Deleted=false and S.ServiceType = " +
            serviceTypeID.ToString() + @" and S.PersonID = " + personID.ToString();
            OleDbCommand cmd = new OleDbCommand(s, DataAccess.MainConnection);
            OleDbDataReader dt = cmd.ExecuteReader();
            if (dt.Read())
                item = CreateEntity(dt);
            dt.Close();
            DataAccess.MainConnection.Close();
            return item;
        }

        /// <summary>
        /// Returns the ID reported by InsertWithNewId. InsertPartial sends the same fields without
        /// returning an ID.
        /// </summary>
        public static int Insert(Service item)
        {
            return DataAccess.InsertWithNewId(GetDBValues(item, false), "Service");
        }

        public static void InsertPartial(Service item)
        {
            DataAccess.InsertRecord(GetDBValues(item, false), "Service");
        }

        /// <summary>
        /// Inserts one service per person, plus an optional receive and reminder for each, over a
        /// single open connection. It then collects one SMS per person. The same service, rem and
        /// rec objects are changed and reinserted on every pass, so afterwards they hold the values
        /// of the last person.
        /// </summary>
        public static void InsertGroup(List<Person> people, Service service, Reminder rem, Receive rec)
        {
            var smss = new List<SMSMessage>();
            // The Service section supplies both the SMS pattern used in the loop and the AutoSend
            // switch checked after it.
            SMSSection section = Array.Find(LauncherSettings.SmsSections, delegate(SMSSection s) { return s.ID == (int)SMS.SMSSections.Service; });
            // Captured before the loop because rem.Name is overwritten on each pass. Reading it
            // inside the loop would keep adding names to one another.
            string remdesc = rem == null ? "" : rem.Name;
            Utils.OpenConnection();
            // Each counter starts at the table's MAX(ID)+1. If the query or the int cast throws,
            // for example on an empty table, the catch keeps the counter at 1. With MAX(ID)=41,
            // the first person gets 42 and the second gets 43.
            int sid = 1;
            try
            {
                sid = (int)DataAccess.ExecuteScalar3("select MAX(ID) from Service") + 1;
            }
            catch
            {
            }
            int rid = 1;
            try
            {
                rid = (int)DataAccess.ExecuteScalar3("select MAX(ID) from Receive") + 1;
            }
            catch
            {
            }
            int remid = 1;
            try
            {
                remid = (int)DataAccess.ExecuteScalar3("select MAX(ID) from Reminders") + 1;
            }
            catch
            {
            }
            foreach (var person in people)
            {
                service.PersonInfo = person;
                // The receive row and the service share the same rid value, which links the two.
                // Without a receive, ReceiveID is set to 0 so an earlier person's link is not
                // carried over.
                if (rec != null)
                {
                    rec.PersonInfo = person;
                    rec.ID = service.ReceiveID = rid;
                    rid++;
                    Receive.InsertPartial(rec);
                }
                else
                    service.ReceiveID = 0;
                if (rem != null)
                {
                    // The reminder name is the captured prefix followed by the person's name. Its
                    // ID comes from its own counter.
                    rem.PersonInfo = person;
                    rem.ID = remid;
                    rem.Name = remdesc + person.Name;
                    remid++;
                    Reminder.InsertPartial(rem);
                }
                // The service is inserted last with the next sid, and its SMS text is built from
                // the pattern with this person's values.
                service.ID = sid;
                sid++;
                Service.InsertPartial(service);
                string sms = CreateSMS(service, section.Text);
                smss.Add(new SMSMessage(person.Name, person.Mobile, sms));
            }
            // The connection is closed before the sending form is shown. The messages are only
            // offered when the section has AutoSend set.
            DataAccess.MainConnection.Close();
            if (section.AutoSend)
            {
                var frm = new Tools.SMSSendingForm(smss);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Both update paths send the same field list, including ID. Update returns the result of
        /// UpdateRecord, while UpdatePartial calls UpdateRecordCore.
        /// </summary>
        public static int Update(Service item)
        {
            return DataAccess.UpdateRecord(GetDBValues(item, true), "Service");
        }

        public static void UpdatePartial(Service item)
        {
            DataAccess.UpdateRecordCore(GetDBValues(item, true), "Service");
        }

        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// When check is true the status comes from CanDelete. When the status is OK, the row is
        /// removed with a DELETE statement instead of having its Deleted flag set.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            var status = DeleteStates.OK;
            if (check)
                status = CanDelete(id);
            if (status == DeleteStates.OK)
                DataAccess.ExecuteNonQuery3("delete from Service where ID = " + id.ToString());
            DataAccess.MainConnection.Close();
            return status;
        }

        /// <summary>
        /// Trims the name and asks RecordExists about the Name column of Service, passing id along
        /// with it.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists("Service", "", name.Trim(), "Name", id);
        }

        /// <summary>
        /// Maps a row by column position, so these indexes must match the select lists in GetList
        /// and both Get overloads. Adding or reordering a column there shifts every index after it.
        /// Mobile (column 12) is passed to the Person constructor and is also set again as a
        /// property.
        /// </summary>
        private static Service CreateEntity(OleDbDataReader dt)
        {
            var item = new Service((int) dt[0], "")
                       {ServiceTypeInfo = new ServiceType((int) dt[1], dt[2].ToString()),
                        PersonGroupInfo = new PersonGroup((int)dt[3], dt[4].ToString())};
            item.PersonInfo = new Person((int) dt[5], dt[6].ToString(), dt[7].ToString(), dt[12].ToString(),
                                         dt[31].ToString(), dt[32].ToString()){Sex = dt[8].ToString(),
                                         Father = dt[9].ToString(), ShSh = dt[10].ToString(), Tel = dt[11].ToString(),
                                         Mobile = dt[12].ToString(), Fax = dt[13].ToString(), Email = dt[14].ToString(),
                                         PostalCode = dt[15].ToString(), Address = dt[16].ToString(), Desc = dt[17].ToString()};
            item.Date = (DateTime) dt[18];
            item.Price = (double) dt[19];
            item.Detail = dt[20].ToString();
            // Nullable date: DBNull becomes null, and any other value is cast to DateTime.
            item.Validate = dt[21] != DBNull.Value ? (DateTime?) dt[21] : null;
            item.Desc = dt[22].ToString();
            // A missing receive type reads as 0, a missing receive link as -1, and a missing bank
            // as Bank(-1, "").
            item.ReceiveType = dt[24] == DBNull.Value ? 0 : (int) dt[24];
            item.BankInfo = dt[25] == DBNull.Value ? new Bank(-1, "") : new Bank((int)dt[25], dt[26].ToString());
            item.ReceiveID = dt[23] == DBNull.Value ? -1 : (int)dt[23];
            item.Deleted = (bool) dt[30];
            item.RegTime = (DateTime) dt[27];
            item.EditTime = (DateTime) dt[28];
            item.UserInfo = new User((int) dt[29], "");
            return item;
        }

        /// <summary>
        /// Builds the column/value list used by every insert and update. RegTime and Deleted are
        /// absent, so both keep whatever the database already holds. EditTime is always the current
        /// time and UserID is always the current user.
        /// </summary>
        private static List<DBQueryField> GetDBValues(Service a, bool upd)
        {
            var res = new List<DBQueryField>
                      {new DBQueryField("ID", a.ID, DBDataType.Integer),
                       new DBQueryField("ServiceType", a.ServiceTypeInfo.ID, DBDataType.Integer),
                       new DBQueryField("PersonID", a.PersonInfo.ID, DBDataType.Integer),
                       new DBQueryField("Date", a.Date, DBDataType.Date),
                       new DBQueryField("Price", a.Price, DBDataType.Double),
                       new DBQueryField("Detail", a.Detail, DBDataType.String),
                       new DBQueryField("Validate", a.Validate != null ? (object) a.Validate : DBNull.Value, DBDataType.Date),
                       new DBQueryField("Desc", a.Desc, DBDataType.String),
                       new DBQueryField("ReceiveID", a.ReceiveID, DBDataType.Integer),
                       new DBQueryField("ReceiveType", a.ReceiveType, DBDataType.Integer),
                       new DBQueryField("Bankid", a.BankInfo.ID, DBDataType.Integer),
                       new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                       new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)};
            return res;
        }

        /// <summary>
        /// Returns OK for every ID, so Delete(id, true) deletes just as Delete(id) does.
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        /// <summary>
        /// Selects the person's mobile and aliases each value column with its placeholder name, so
        /// pat lines up with those columns for the SMS helper. The {0} slot takes the SQL
        /// expression from Person.GetSexTitleDB. The auto flag chooses between the interactive and
        /// the automatic sender, and the automatic sender's state output is discarded.
        /// </summary>
        public static bool SendSMS(int id, bool auto)
        {
            string[] pat = new string[] {"%ServiceType%", "%Price%", "%NowDate%", "%Exp%", "%Sex%", "%FirstName%", "%LastName%"};
            string s = "SELECT P.Mobile, ST.serviceTypeName AS [%ServiceType%], S.Price AS [%Price%], S.[Date] AS [%NowDate%], S.Validate AS [%Exp%], {0} AS [%Sex%], P.FirstName AS [%FirstName%], P.LastName AS [%LastName%] FROM (Service S INNER JOIN ServiceTypes ST ON S.ServiceType=ST.serviceTypeID) INNER JOIN Person P ON S.PersonID=P.ID WHERE S.ID={1}";
            s = string.Format(s, Person.GetSexTitleDB(), id.ToString());
            if (!auto)
                return SMS.SendSectionSMS((int)SMS.SMSSections.Service, s, pat);
            string state;
            return SMS.SendAutoSectionSMS((int)SMS.SMSSections.Service, s, pat, out state);
        }

        /// <summary>
        /// Sends a text that is already built to one number. The state output of the automatic
        /// sender is not returned.
        /// </summary>
        public static bool SendSMS(string mobile, string text, bool auto)
        {
            string state = "";
            if (!auto)
                return SMS.SendSectionSMS((int)SMS.SMSSections.Service, mobile, text);
            else
                return SMS.SendAutoSectionSMS((int)SMS.SMSSections.Service, mobile, text, out state);
        }

        /// <summary>
        /// Runs SendSMS on a new thread and returns immediately, so the caller never sees its
        /// result.
        /// </summary>
        public static void SendSMSAsync(string mobile, string text, bool auto)
        {
            var thread = new System.Threading.Thread(() => SendSMS(mobile, text, auto));
            thread.Start();
        }

        /// <summary>
        /// Uses the configured Service section text as the pattern.
        /// </summary>
        public static string CreateSMS(Service service)
        {
            SMSSection section = Array.Find(LauncherSettings.SmsSections, delegate(SMSSection s) { return s.ID == (int)SMS.SMSSections.Service; });
            return CreateSMS(service, section.Text);
        }

        /// <summary>
        /// Replaces the placeholders one after another. For example, a pattern containing
        /// "%FirstName% %Price%" gets the person's first name and Utils.ToNumberString(Price, true)
        /// in those places. Dates are written with FormatPersianDateNumeric. When PersonInfo is
        /// null, %Sex%, %FirstName% and %LastName% stay in the text unchanged.
        /// </summary>
        public static string CreateSMS(Service service, string pattern)
        {
            string sms = pattern.Replace("%ServiceType%", service.ServiceTypeInfo.Name);
            sms = sms.Replace("%Price%", Utils.ToNumberString(service.Price, true));
            sms = sms.Replace("%NowDate%", PersianDateHelper.FormatPersianDateNumeric(service.Date));
            sms = sms.Replace("%Exp%", service.Validate == null ? "" : PersianDateHelper.FormatPersianDateNumeric(service.Validate.Value));
            if (service.PersonInfo != null)
            {
                sms = sms.Replace("%Sex%", Person.GetSexTitle(service.PersonInfo.Sex));
                sms = sms.Replace("%FirstName%", service.PersonInfo.FirstName);
                sms = sms.Replace("%LastName%", service.PersonInfo.LastName);
            }
            return sms;
        }

        /// <summary>
        /// The first argument of each entry is a SQL expression written with the S, ST, PG, P and
        /// BK aliases of the GetList query. That expression becomes part of the ORDER BY text, so
        /// it must match those aliases.
        /// </summary>
        public static SortItem[] SortItems = new[]
		                                     {
                                                new SortItem("S.RegTime", "تاریخ ثبت", false),
                                                new SortItem("S.ID", "شماره", false),
                                                new SortItem("ST.serviceTypeName", "نوع خدمت", true),
                                                new SortItem("S.Date", "تاریخ", true),
                                                new SortItem("PG.Name", "گروه", true),
                                                new SortItem("P.Code", "کد عضویت", false),
                                                new SortItem("P.LastName", "نام و نام خانوادگی", true),
                                                new SortItem("P.Father", "نام پدر", false),
                                                new SortItem("P.Sex", "جنسیت", false),
                                                new SortItem("P.NationalCode", "کد ملی", false),
                                                new SortItem("P.ShSh", "شماره شناسنامه", false),
                                                new SortItem("P.Mobile", "موبایل", false),
                                                new SortItem("P.Tel", "تلفن", false),
                                                new SortItem("P.Fax", "فاکس", false),
                                                new SortItem("P.Email", "ایمیل", false),
                                                new SortItem("P.PostalCode", "کد پستی", false),
                                                new SortItem("P.Address", "آدرس", false),
                                                new SortItem("P.[Desc]", "شرح شخص", false),
                                                new SortItem("S.Detail", "جزئیات", true),
                                                new SortItem("S.Validate", "انقضا", true),
                                                new SortItem("S.ReceiveType", "نوع پرداخت", true),
                                                new SortItem("BK.Name", "بانک", true),
                                                new SortItem("S.[Desc]", "شرح خدمت", true),
                                                new SortItem("S.Price", "مبلغ", true)
		                                     };
        /// <summary>
        /// Uses full table names and a Sum over Service.Price, so it fits a grouped query rather
        /// than the aliased GetList query.
        /// </summary>
        public static SortItem[] SortItemsTypeSum = new[]
                                                     {
                                                        new SortItem("ServiceTypes.serviceTypeName", "نوع خدمت", true),
                                                        new SortItem("Sum(Service.Price)", "جمع مبلغ", true)
                                                     };
        /// <summary>
        /// Refers to a FullName column and Sum(S.Price), neither of which appears in this file's
        /// queries.
        /// </summary>
        public static SortItem[] SortItemsPersonSum = new[]
                                                     {
                                                         new SortItem("FullName", "نام شخص", true),
                                                         new SortItem("Sum(S.Price)", "جمع مبلغ", true)
                                                     };
        /// <summary>
        /// Uses B and D aliases and an AMOUNT column that this file's queries do not define.
        /// </summary>
        public static SortItem[] SortItemsBankSum = new[]
                                                     {
                                                        new SortItem("B.NAME", "بانک", true),
                                                        new SortItem("SUM(D.AMOUNT)", "جمع مبلغ", true)
                                                     };
    }
}
