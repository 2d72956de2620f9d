/*
 * Reads rows of the vwPersonClassDetail view into PersonClassDetail objects, writes them back to
 * the PersonClassDetail table, deletes them and sends SMS messages built from them. Every read
 * funnels through initItem, which maps one reader row, and every write funnels through getPs,
 * which turns one object into the field list handed to DataAccess. The queries share
 * DataAccess.MainConnection. Most methods open it and close it themselves, while GetList closes it
 * only when it opened it. The GetList overloads only fill a SearchFilter and forward to the
 * overload that takes the filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Classes;
using AccountingData;
using AcademyDataAccess;
using Tools;

namespace ZalteZo
{
    /// <summary>
    /// One row of the view, combining a registration detail with the member, coach, class, receipt,
    /// bank and user it points to.
    /// </summary>
    public class PersonClassDetail : IEntity
    {
        public int ID { get; set; }
        /// <summary>
        /// Not read from or written to the database; initItem sets it to an empty string, so
        /// ToString returns "" for loaded items.
        /// </summary>
        public string Name { get; set; }
        public Class ClassInfo { get; set; }
        public int PersonClassID { get; set; }
        public Person PersonInfo { get; set; }
        public Person CoachInfo { get; set; }
        /// <summary>
        /// Holds the coach's family name, or "" when the row has no coach.
        /// </summary>
        public string CoachName { get; set; }
        public double Sessions { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? FinishDate { get; set; }
        public double Price { get; set; }
        public double TaxPrice { get; set; }
        public double DiscountPrice { get; set; }
        /// <summary>
        /// Stored in and loaded from the ItemPrice column rather than a MainPrice column.
        /// </summary>
        public double MainPrice { get; set; }
        public Receive ReceiveInfo { get; set; }
        public Bank BankInfo { get; set; }
        public string Desc { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User UserInfo { get; set; }
        public bool Deleted { get; set; }

        public PersonClassDetail() { }

        public PersonClassDetail(int id, string name) { ID = id; Name = name; }

        public override string ToString() { return Name; }

        public static List<PersonClassDetail> GetList() { return GetList(new SearchFilter()); }

        public static List<PersonClassDetail> GetList(int classID) { return GetList(new SearchFilter{ ClassID = classID }); }

        public static List<PersonClassDetail> GetList(DateTime? from, DateTime? to) { return GetList(new SearchFilter{ DateFrom = from, DateTo = to }); }

        public static List<PersonClassDetail> GetList(string sort, bool asc) { return GetList(new SearchFilter{ Sort1 = sort, SortAsc1 = asc }); }

        public static List<PersonClassDetail> GetList(string sort, bool asc, DateTime? from, DateTime? to) { return GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to }); }

        public static List<PersonClassDetail> GetList(DateTime? from, DateTime? to, int? classID, int? memberID, int? coachID) { return GetList(new SearchFilter { DateFrom = from, DateTo = to, ClassID = classID, MemberID = memberID, CoachID = coachID }); }

        public static List<PersonClassDetail> GetList(SearchFilter sf)
        {
            var res = new List<PersonClassDetail>();

            // The returned flag tells CloseConnectionIfOpened whether this call opened the
            // connection, so a connection the caller already opened stays open.
            var connOpened = AppHelpers.EnsureConnectionOpen();

            // The "where 1=1" lets each optional filter start with "and". A null filter value adds
            // no condition, and a CoachID of -1 selects rows with no coach instead of a coach id;
            // for example, CoachID = 5 adds " and CoachID = 5".
            var cmdStr = "select * from vwPersonClassDetail PDC where 1=1 " +
            (!sf.ClassID.HasValue ? "" : String.Format(" and PersonClassID in (select ID from PersonClass where ClassID = {0})", sf.ClassID)) +
            (!sf.MemberID.HasValue ? "" : String.Format(" and PersonClassID in (select ID from PersonClass where PersonID = {0})", sf.MemberID)) +
            (!sf.CoachID.HasValue ? "" : sf.CoachID == -1 ? " and CoachID is null" : String.Format(" and CoachID = {0}", sf.CoachID));
            // WHERE_AND_DATE is literal text here, and Utils.GetDateCmd receives this string
            // together with the RegTime column and the DateFrom/DateTo bounds to produce the
            // command.
            cmdStr += " and ID in (select ID from PersonClassDetail WHERE_AND_DATE)";
            // The sort clause comes from sf, with PDC.ID and false given to BuildSortClause as its
            // defaults.
            cmdStr += AcademyDataService.BuildSortClause("PDC.ID", false, sf);
            var cmd = Utils.GetDateCmd(cmdStr, "RegTime", sf.DateFrom, sf.DateTo);
            var dr = cmd.ExecuteReader();
            while (dr.Read()) res.Add(initItem(dr));
            dr.Close();

            AppHelpers.CloseConnectionIfOpened(connOpened);

            return res;
        }

        /// <summary>
        /// Counts the detail rows that belong to one PersonClass; Delete uses the count to decide
        /// whether removing this row should remove the whole PersonClass.
        /// </summary>
        public static int GetRegisterCount(int pcID)
        {
            Utils.OpenConnection();
            var res = (int)DataAccess.ExecuteScalar3("select count(*) from PersonClassDetail where PersonClassID = " + pcID.ToString());
            // Closes the main connection even if it was open before the call.
            DataAccess.MainConnection.Close();

            return res;
        }

        /// <summary>
        /// Returns null when no view row has the id.
        /// </summary>
        public static PersonClassDetail Get(int id)
        {
            PersonClassDetail item = null;

            Utils.OpenConnection();
            var sqlStr = "select * from vwPersonClassDetail where ID = " + id.ToString();
            var cmd = new OleDbCommand(sqlStr, DataAccess.MainConnection);
            var dr = cmd.ExecuteReader();
            if (dr.Read()) item = initItem(dr);
            dr.Close();
            DataAccess.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// Picks the detail with the latest StartDate for the PersonClass, or null when it has
        /// none.
        /// </summary>
        public static PersonClassDetail GetLast(int pcID)
        {
            PersonClassDetail item = null;

            Utils.OpenConnection();
            var sqlStr = "select top 1 * from vwPersonClassDetail where PersonClassID = " + pcID.ToString() + " order by StartDate desc";
            var cmd = new OleDbCommand(sqlStr, DataAccess.MainConnection);
            var dr = cmd.ExecuteReader();
            if (dr.Read()) item = initItem(dr);
            dr.Close();
            DataAccess.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// Returns the id that DataAccess.InsertWithNewId reports for the new row.
        /// </summary>
        public static int Insert(PersonClassDetail item)
        {
            // getPs dereferences ReceiveInfo, BankInfo and User.CurrentUser, so all three must be
            // set before any insert or update.
            var res = DataAccess.InsertWithNewId(getPs(item, false), "PersonClassDetail");

            return res;
        }

        public static void InsertPartial(PersonClassDetail item)
        {
            DataAccess.InsertRecord(getPs(item, false), "PersonClassDetail");        
        }

        public static int Update(PersonClassDetail item)
        {
            var res = DataAccess.UpdateRecord(getPs(item, true), "PersonClassDetail");

            return res;
        }

        public static int UpdatePartial(PersonClassDetail item)
        {
            return DataAccess.UpdateRecordCore(getPs(item, true), "PersonClassDetail");
        }

        public static DeleteStates Delete(int id) { return Delete(id, true); }

        /// <summary>
        /// When check is true, CanDelete must return OK or its state is returned with nothing
        /// deleted.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            var res = DeleteStates.OK;

            if (check) res = CanDelete(id);
            if (res != DeleteStates.OK) return res;

            // Get and GetRegisterCount each open and close the main connection themselves, which
            // is why the else branch opens it again.
            var item = Get(id);
            var roc = GetRegisterCount(item.PersonClassID);
            // With a count of 1 this row is the last detail of its PersonClass, so
            // PersonClass.DeleteCascade removes the parent. For example, a count of 3 instead
            // takes the else branch and deletes only this row and its receipt.
            if (roc == 1) PersonClass.DeleteCascade(item.PersonClassID);
            else
            {
                Utils.OpenConnection();

                // The receipt row is deleted before the detail row that refers to it.
                if (item.ReceiveInfo != null) DataAccess.ExecuteNonQuery3("delete from Receive where ID = " + item.ReceiveInfo.ID.ToString());

                // A detail with a finish date leaves a record in Expired holding the member id,
                // the text "Class" and that date, filled positionally through the unnamed OleDb
                // parameters.
                if (item.FinishDate.HasValue)
                {
                    var str = "insert into Expired values (?, ?, ?)";
                    var cmd = new OleDbCommand(str, DataAccess.MainConnection);
                    cmd.Parameters.AddWithValue("", item.PersonInfo.ID);
                    cmd.Parameters.AddWithValue("", "Class");
                    cmd.Parameters.AddWithValue("", item.FinishDate.Value);
                    cmd.ExecuteNonQuery();
                }

                DataAccess.ExecuteNonQuery3("delete from PersonClassDetail where ID = " + id.ToString());

                DataAccess.MainConnection.Close();
            }
            return res;
        }

        /// <summary>
        /// Expects a reader positioned on a vwPersonClassDetail row. The direct casts assume ID,
        /// PersonClassID, PersonID, ClassID, prices, dates other than FinishDate, ReceiveID,
        /// BankID, Deleted and UserID are never DBNull, since a DBNull would throw. CoachID and
        /// FinishDate are the columns checked for DBNull here. A BankID of -1 produces a Bank with
        /// id -1 and an empty name without reading BankName. ReceiveInfo is always created, even
        /// though Delete tests it for null.
        /// </summary>
        private static PersonClassDetail initItem(OleDbDataReader dr)
        {
            var item = new PersonClassDetail(
                (int)dr["ID"],
                "")
            {
                PersonClassID = (int)dr["PersonClassID"],
                PersonInfo = new Person((int)dr["PersonID"], dr["PName"].ToString(), dr["PFamily"].ToString(), "", "", dr["PIDCard"].ToString()),
                CoachInfo = dr["CoachID"] == DBNull.Value ? null : new Person((int)dr["CoachID"], dr["CFName"].ToString(), dr["CFamily"].ToString()),
                CoachName = dr["CoachID"] == DBNull.Value ? "": dr["CFamily"].ToString(),
                ClassInfo = new Class((int)dr["ClassID"], dr["CName"].ToString()){ ClassType = (int)dr["ClassType"], CreditType = dr["CreditType"].ToString(), Sex = dr["CSex"].ToString(), MaxCapacity = (int)dr["CMaxCapacity"] },
                StartDate = (DateTime)dr["StartDate"],
                FinishDate = dr["FinishDate"] == DBNull.Value ? (DateTime?)null : (DateTime?)dr["FinishDate"],
                Sessions = (double)dr["Sessions"],
                Desc = dr["Desc"].ToString(),
                Price = (double)dr["Price"], 
                TaxPrice = (double)dr["TaxPrice"], 
                DiscountPrice = (double)dr["DiscountPrice"],
                MainPrice = (double)dr["ItemPrice"], 
                ReceiveInfo = new Receive{ ID = (int)dr["ReceiveID"], Type = (int)dr["ReceiveType"], Desc = dr["ReceiveDesc"].ToString() },
                BankInfo = (int)dr["BankID"] == -1 ? new Bank(-1, "") : new Bank((int)dr["BankID"], dr["BankName"].ToString()),
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], "")
            };

            return item;
        }

        /// <summary>
        /// Both inserts and updates send the same field list, including ID. A null coach or finish
        /// date becomes DBNull. EditTime is always the current time and UserID is the current user,
        /// so each save stamps who changed the row and when. RegTime and Deleted are not sent.
        /// </summary>
        private static List<DBQueryField> getPs(PersonClassDetail item, bool partial)
        {
            var res = new List<DBQueryField>
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("PersonClassID", item.PersonClassID, DBDataType.Integer),
                new DBQueryField("CoachID", item.CoachInfo == null ? DBNull.Value : (object)item.CoachInfo.ID, DBDataType.Integer),
                new DBQueryField("Sessions", item.Sessions, DBDataType.Double),
                new DBQueryField("StartDate", item.StartDate, DBDataType.Date),
                new DBQueryField("FinishDate", !item.FinishDate.HasValue ? DBNull.Value : (object)item.FinishDate, DBDataType.Date),
                new DBQueryField("Price", item.Price, DBDataType.Double),
                new DBQueryField("TaxPrice", item.TaxPrice, DBDataType.Double),
                new DBQueryField("DiscountPrice", item.DiscountPrice, DBDataType.Double),
                new DBQueryField("ItemPrice", item.MainPrice, DBDataType.Double),
                new DBQueryField("Desc", item.Desc, DBDataType.String),
                new DBQueryField("ReceiveID", item.ReceiveInfo.ID, DBDataType.Integer),
                new DBQueryField("ReceiveType", item.ReceiveInfo.Type, DBDataType.Integer),
                new DBQueryField("BankID", item.BankInfo.ID, DBDataType.Integer),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };

            return res;
        }

        public static DeleteStates CanDelete(int id)
        {
            var res = DeleteStates.OK;

            return res;
        }

        /// <summary>
        /// Builds a single-row query for detail id, selecting the member's mobile plus columns
        /// aliased with exactly the names listed in nos, and hands the query and the names to the
        /// SMS sender for the Register section.
        /// </summary>
        public static void SendSMS(int id, bool auto)
        {
            var nos = new string[] {"NO", "CLSS_NAME", "CLSS_CRDT", "CLSS_HALL", "TIME_LNCH", "LNCH_DUR", "HW_CPCT"};
            var text = "SELECT P.Mobile, {0} AS [NO], P.FirstName AS CLSS_NAME, P.LastName AS CLSS_CRDT, (SELECT Name FROM Class WHERE ClassID=PC.ClassID) AS CLSS_HALL, D.Price AS TIME_LNCH, D.StartDate AS LNCH_DUR, 0 AS HW_CPCT FROM (PersonClassDetail D INNER JOIN PersonClass PC ON D.PersonClassID=PC.ID) INNER JOIN Person P ON PC.PersonID=P.ID WHERE D.ID={1}";
            // Fills {0} with the SQL expression that Person.GetSexTitleDB returns for the NO
            // column and {1} with the detail id.
            text = String.Format(text, Person.GetSexTitleDB(), id.ToString());

            // auto picks SendAutoSectionSMS, which reports errors through an out string, and
            // otherwise SendSectionSMS.
            if (auto)
            {
                var errMsg = "";
                SMS.SendAutoSectionSMS(SMSSection.Register, text, nos, out errMsg);
            }
            else SMS.SendSectionSMS(SMSSection.Register, text, nos);

        }

        /// <summary>
        /// Each entry pairs a PDC-qualified view column, usable in the sort clause GetList builds,
        /// with a display label and a flag. Desc is bracketed because it is also a SQL keyword.
        /// </summary>
        public static SortItem[] SortItems = {  
                                                   new SortItem("PDC.RegTime", "تاریخ ثبت", false),
                                                   new SortItem("PDC.CName", "کلاس", true),
                                                   new SortItem("PDC.PIDCard", "کد عضویت", false),
                                                   new SortItem("PDC.PName", "نام", true),
                                                   new SortItem("PDC.PFamily", "نام خانوادگی", true),
                                                   new SortItem("PDC.CFamily", "مربی", true),
                                                   new SortItem("PDC.ClassType", "نوع کلاس", true),
                                                   new SortItem("PDC.CreditType", "نوع اعتبار", false),
                                                   new SortItem("PDC.StartDate", "تاریخ شروع", true),
                                                   new SortItem("PDC.FinishDate", "تاریخ پایان", true),
                                                   new SortItem("PDC.Sessions", "جلسات", true),
                                                   new SortItem("PDC.ReceiveType", "نوع دریافت", false),
                                                   new SortItem("PDC.BankName", "بانک", false),
                                                   new SortItem("PDC.[Desc]", "توضیحات", true),
                                                   new SortItem("PDC.ItemPrice", "مبلغ", true),
                                                   new SortItem("PDC.DiscountPrice", "تخفیف", true),
                                                   new SortItem("PDC.TaxPrice", "مالیات", true),
                                                   new SortItem("PDC.Price", "مبلغ نهایی", true)
                                               };
    }
}
