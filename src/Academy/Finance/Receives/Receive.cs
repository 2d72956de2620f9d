/*
 * Loads, saves, deletes and reports on receive (payment) records, each tied to a person and
 * optionally a bank, in an OleDb database, and builds SMS texts for them. Reads go through GetList
 * and Get, which add WHERE pieces to a base query and turn each reader row into a Receive with
 * Create. Writes go through Pack, which lists the columns to store. The bulk paths, InsertGroup
 * and the Excel import, open one connection, take MAX(ID)+1 as the first new key and give out keys
 * one by one. Delete can first run CanDelete, whose dependency checks depend on the selected
 * software.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using ZalteZo.Tools;
using AccountingData;
using AcademyDataAccess;
using Branding;
using Formatting;
using Tools;

namespace ZalteZo
{
    public partial class Receive : IEntity 
    {
        #region Properties

        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private DateTime _Date;
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        private PersonGroup _PersonGroupInfo;
        public PersonGroup PersonGroupInfo 
        {
            get { return _PersonGroupInfo; }
            set { _PersonGroupInfo = value; }
        }

        private Person _PersonInfo;
        public Person PersonInfo
        {
            get { return _PersonInfo; }
            set { _PersonInfo = value; }
        }

        private double _Price;
        public double Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        private string _Desc;
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }

        private int _Type;
        public int Type 
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private Bank _BankInfo;
        public Bank BankInfo 
        {
            get { return _BankInfo; }
            set { _BankInfo = value; }
        }

        private DateTime _RegTime;
        public DateTime RegTime
        {
            get { return _RegTime; }
            set { _RegTime = value; }
        }

        private DateTime _EditTime;
        public DateTime EditTime
        {
            get { return _EditTime; }
            set { _EditTime = value; }
        }

        /// <summary>
        /// Create fills only the user's ID and leaves the name empty; Pack writes the current user,
        /// not this value.
        /// </summary>
        private User _UserInfo;
        public User UserInfo
        {
            get { return _UserInfo; }
            set { _UserInfo = value; }
        }

        /// <summary>
        /// Read from the row's deleted flag column in Create; Pack never writes it back.
        /// </summary>
        private bool _Deleted;
        public bool Deleted
        {
            get { return _Deleted; }
            set { _Deleted = value; }
        }

        #endregion

        #region Constructors

        public Receive() { }
        /// <summary>
        /// Create always passes an empty name, so ToString on a loaded record returns "" unless
        /// Name is set later.
        /// </summary>
        public Receive(int id, string name)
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

        #region List

        public static List<Receive> GetList()
        {
            return GetList(new SearchFilter());
        }
        public static List<Receive> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter { DateFrom = from, DateTo = to });
        }
        public static List<Receive> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc });
        }
        public static List<Receive> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to });
        }
        /// <summary>
        /// Each non-null ID in the filter appends one WHERE fragment, in the order person, bank,
        /// group, and the deleted fragment is always added after them. The sort clause comes last
        /// and is built with the date field as its default. The date range goes to
        /// Utils.GetDateCmd, which builds the command from the finished text. The method closes
        /// MainConnection itself, so callers need not have it open and will find it closed
        /// afterwards.
        /// </summary>
        public static List<Receive> GetList(SearchFilter sf)
        {
            List<Receive> L = new List<Receive>();
            Utils.OpenConnection();

            string q = QUERY_SELECT;
            q += (sf.PersonID == null) ? "" : string.Format(QUERY_WHERE_PERSON, sf.PersonID);
            q += (sf.BankID == null) ? "" : string.Format(QUERY_WHERE_BANKID, sf.BankID);
            q += (sf.PersonGroupID == null) ? "" : string.Format(QUERY_WHERE_PERSONGROUP, sf.PersonGroupID);
            q += QUERY_WHERE_DELETED;
            q += AcademyDataService.BuildSortClause(QUERY_DATE.Field, false, sf);
            OleDbCommand cmd = Utils.GetDateCmd(q, QUERY_DATE.Field, sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                L.Add(Create(dr));
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return L;
        }

        #endregion

        #region Get

        /// <summary>
        /// Returns null when no row matches the id. Only the first row is read.
        /// </summary>
        public static Receive Get(int id)
        {
            Receive r = null;
            Utils.OpenConnection();

            string q = QUERY_SELECT_ID + id.ToString();
            OleDbCommand cmd = new OleDbCommand(q, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if(dr.Read())
            {
                r = Create(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();

            return r;
        }

        #endregion

        #region Insert

        /// <summary>
        /// Returns the new key from InsertWithNewId. InsertPartial instead writes the ID already
        /// held in the item, and the bulk paths call it while they hold their own open connection.
        /// </summary>
        public static int Insert(Receive item)
        {
            return DataAccess.InsertWithNewId(Pack(item, false), QUERY_INSERT);
        }
        public static void InsertPartial(Receive item)
        {
            DataAccess.InsertRecord(Pack(item, false), QUERY_INSERT);
        }
        /// <summary>
        /// One Receive object is reused for every person: only PersonInfo and ID change on each
        /// pass. After the call it holds the last person and the last ID given out. Keys start at
        /// MAX(ID)+1. If the scalar cannot be cast to int, as when the table is empty and MAX gives
        /// DBNull, the empty catch keeps 1. Example: MAX is 41 and three people are passed, so rows
        /// 42, 43 and 44 are inserted. One SMS is built per person from the Receive section's
        /// pattern, and the sending dialog opens only when that section has AutoSend set.
        /// </summary>
        public static void InsertGroup(List<Person> people, Receive receive)
        {
            List<SMSMessage> ls = new List<SMSMessage>();
            // Array.Find returns null when no section has the Receive ID, and S is dereferenced in
            // the loop below.
            SMSSection S = Array.Find<SMSSection>(LauncherSettings.SmsSections, s => s.ID == (int)SMS.SMSSections.Receive);
            Utils.OpenConnection();
            int id = 1;
            try { id = (1 + (int)DataAccess.ExecuteScalar3("SELECT MAX(" + ID_FIELD + ") FROM " + TABLE_NAME)); }
            catch { }
            foreach(Person p in people)
            {
                receive.PersonInfo = p;
                receive.ID = id;
                id++;
                 
                Receive.InsertPartial(receive);
                string msg = Receive.CreateSMS(receive, S.Text);
                ls.Add(new SMSMessage(p.Name, p.Mobile, msg));
            }
            DataAccess.MainConnection.Close();
            if (S.AutoSend)
            {
                SMSSendingForm f = new SMSSendingForm(ls);
                f.ShowDialog();
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Pack stamps EditTime with DateTime.Now and the user with User.CurrentUser on every
        /// update, whatever the item holds.
        /// </summary>
        public static int Update(Receive item)
        {
            return DataAccess.UpdateRecord(Pack(item, true), QUERY_UPDATE);
        }
        public static void UpdatePartial(Receive item)
        {
            DataAccess.UpdateRecordCore(Pack(item, true), QUERY_UPDATE);
        }

        #endregion

        #region Delete

        public static void Delete(int id)
        {
            Delete(id, false);
        }
        /// <summary>
        /// With check false, the row is deleted without any dependency test and OK is returned.
        /// With check true, the delete runs only if CanDelete returns exactly OK. Any flag it ORs
        /// in makes the state differ from OK, so the row stays and the caller gets the flags.
        /// </summary>
        public static ReceiveDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();
            ReceiveDeleteState state = ReceiveDeleteState.OK;
            if (check)
            {
                state = CanDelete(id);
            }
            if (state == ReceiveDeleteState.OK)
            {
                DataAccess.ExecuteNonQuery3(DELETE_QUERY + id.ToString());
            }
            DataAccess.MainConnection.Close();
            return state;
        }

        /// <summary>
        /// The name is trimmed before the lookup, so a name that differs only by outer spaces
        /// counts as a match. A null name throws here.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DataAccess.RecordExists(TABLE_NAME, "" + NAME_FIELD, name.Trim(), ID_FIELD, id);
        }

        #endregion

        #region Create

        /// <summary>
        /// Columns are read by the names in the field arrays, and direct casts throw if a column is
        /// DBNull. The only exception is the bank: a null bank ID becomes Bank(-1, ""), so readers
        /// can test for -1 instead of null.
        /// </summary>
        private static Receive Create(OleDbDataReader dr)
        {
            Receive r = new Receive((int)dr[ID_FIELD], "");
            r.PersonGroupInfo = new PersonGroup((int)dr[GROUP_FIELDS[0]], dr[GROUP_FIELDS[1]].ToString());
            r.PersonInfo = new Person((int)dr[PERSON_FIELDS[0]], dr[PERSON_FIELDS[1]].ToString(), dr[PERSON_FIELDS[2]].ToString(), dr[PERSON_FIELDS[3]].ToString(), dr[PERSON_FIELDS[4]].ToString(), dr[PERSON_FIELDS[5]].ToString());
            r.PersonInfo.Sex = dr[PERSON_FIELDS[6]].ToString();
            r.PersonInfo.Father = dr[PERSON_FIELDS[7]].ToString();
            r.PersonInfo.ShSh = dr[PERSON_FIELDS[8]].ToString();
            r.PersonInfo.Tel = dr[PERSON_FIELDS[9]].ToString();
            r.PersonInfo.Mobile = dr[PERSON_FIELDS[10]].ToString();
            r.PersonInfo.Fax = dr[PERSON_FIELDS[11]].ToString();
            r.PersonInfo.Email = dr[PERSON_FIELDS[12]].ToString();
            r.PersonInfo.PostalCode = dr[PERSON_FIELDS[13]].ToString();
            r.PersonInfo.Address = dr[PERSON_FIELDS[14]].ToString();
            r.PersonInfo.Desc = dr[PERSON_FIELDS[15]].ToString();
            r.Date = (DateTime)dr[FIELDS[1]];
            r.Price = (double)dr[FIELDS[2]];
            r.Desc = dr[FIELDS[3]].ToString();
            r.Type = (int)dr[FIELDS[4]];
            r.BankInfo = (dr[BANK_FIELDS[0]] == DBNull.Value) ? new Bank(-1, "") : new Bank((int)dr[BANK_FIELDS[0]], dr[BANK_FIELDS[1]].ToString());
            r.Deleted = (bool)dr[QUERY_DELETED.Field];
            r.RegTime = (DateTime)dr[FIELDS[6]];
            r.EditTime = (DateTime)dr[FIELDS[7]];
            r.UserInfo = new User((int)dr[FIELDS[8]], "");
            return r;
        }
        /// <summary>
        /// Both PersonInfo and BankInfo must be non-null or this throws. No registration time
        /// column and no deleted flag is listed, so inserts rely on whatever the insert query or
        /// table supplies for them. The ForUpdate argument does not change the list.
        /// </summary>
        private static List<DBQueryField> Pack(Receive a, bool ForUpdate)
        {
            List<DBQueryField> ls = new List<DBQueryField> 
            {
                new DBQueryField (ID_FIELD, a.ID, DBDataType.Integer),
                new DBQueryField (FIELDS[0], a.PersonInfo.ID, DBDataType.Integer),
                new DBQueryField(FIELDS[1], a.Date, DBDataType.Date),
                new DBQueryField(FIELDS[2], a.Price, DBDataType.Double),
                new DBQueryField(FIELDS[4], a.Type, DBDataType.Integer),
                new DBQueryField(FIELDS[5], a.BankInfo.ID, DBDataType.Integer),
                new DBQueryField(FIELDS[3], a.Desc, DBDataType.String),
                new DBQueryField(FIELDS[7], DateTime.Now, DBDataType.Now),
                new DBQueryField(FIELDS[8], User.CurrentUser.ID, DBDataType.Integer)
            };
            return ls;
        }

        #endregion

        #region Delete

        /// <summary>
        /// The returned state is built by OR-ing flags. Club, Academy and Fitness check linked
        /// services and person-class details, GameClub checks factors, and any other software
        /// returns OK with no checks. The flag from EnsureConnectionOpen is passed back to
        /// CloseConnectionIfOpened, so a connection the caller already opened, as Delete does, is
        /// left for the caller.
        /// </summary>
        public static ReceiveDeleteState CanDelete(int id)
        {
            bool state = AppHelpers.EnsureConnectionOpen();
            ReceiveDeleteState ds = ReceiveDeleteState.OK;
            switch (LauncherSettings.SelectedSoftware)
            {
                case ValdaLor.Classes.Constants.Softwares.Club:
                case ValdaLor.Classes.Constants.Softwares.Academy:
                case ValdaLor.Classes.Constants.Softwares.Fitness:
                    ds |= HasService(id) ? ReceiveDeleteState.HasService : 0;
                    ds |= HasPersonClassDetail(id) ? ReceiveDeleteState.HasPersonClassDetail : 0;
                    break;
                case ValdaLor.Classes.Constants.Softwares.GameClub:
                    ds |= HasFactor(id) ? ReceiveDeleteState.HasFactor : 0;
                    break;
            }
            AppHelpers.CloseConnectionIfOpened(state);
            return ds;
        }

        /// <summary>
        /// All three checks use CheckFactorExists, each with a different table and the column that
        /// holds the receive ID.
        /// </summary>
        public static bool HasFactor(int id)
        {
            return DataAccess.CheckFactorExists(V1.FACTOR_TABLE, FACTOR_FIELDS[2], id);
        }
        public static bool HasService(int id)
        {
            return DataAccess.CheckFactorExists(SERVICE_PERSON_TABLE, SERVICE_PERSON_FIELDS[4], id);
        }
        public static bool HasPersonClassDetail(int id)
        {
            return DataAccess.CheckFactorExists(V1.PERSON_CLASS_DETAIL_TABLE, V1.PERSON_CLASS_DETAIL_FIELDS[8], id);
        }

        #endregion

        #region SMS

        /// <summary>
        /// Fills the template's two slots with the sex title and the id, then sends it with the
        /// symbol list for replacement. auto picks the automatic send path, whose out message is
        /// dropped.
        /// </summary>
        public static bool SendSMS(int id, bool auto)
        {
            string[] symbols = { Settings.CenterName, SMSConsts.SEX, Constants.SMSReceive, SMSConsts.ID, "|" };
            string text = Constants.SMSRECEIVE;
            text = string.Format(text, Person.GetSexTitleDB(), id.ToString());
            if (auto)
            {
                string msg;
                return SMS.SendAutoSectionSMS((int)SMS.SMSSections.Receive, text, symbols, out msg);
            }
            return SMS.SendSectionSMS((int)SMS.SMSSections.Receive, text, symbols);
        }
        public static bool SendSMS(string mobile, string text, bool auto)
        {
            if (auto)
            {
                string msg;
                return SMS.SendAutoSectionSMS((int)SMS.SMSSections.Receive, mobile, text, out msg);
            }
            return SMS.SendSectionSMS((int)SMS.SMSSections.Receive, mobile, text);
        }

        /// <summary>
        /// Sends on a new thread and returns at once. The bool result of SendSMS is dropped, so the
        /// caller cannot learn whether sending worked.
        /// </summary>
        public static void SendSMSAsync(string mobile, string text, bool auto)
        {
            var th = new System.Threading.Thread(() => Receive.SendSMS(mobile, text, auto));
            th.Start();
        }

        /// <summary>
        /// Looks up the Receive section's pattern the same way as InsertGroup, then fills it
        /// through the two-argument overload.
        /// </summary>
        public static string CreateSMS(Receive receive)
        {
            SMSSection S = Array.Find<SMSSection>(LauncherSettings.SmsSections, s => s.ID == (int)SMS.SMSSections.Receive);
            return CreateSMS(receive, S.Text);
        }
        /// <summary>
        /// Price and date placeholders are always replaced. Sex, first-name and last-name
        /// placeholders are replaced only when PersonInfo is set, otherwise they stay in the text
        /// as written. The price is formatted by Utils.ToNumberString, for example 12000 in a
        /// pattern holding the price placeholder, and the date uses the Persian numeric format.
        /// </summary>
        public static string CreateSMS(Receive receive, string pattern)
        {
            string text = pattern.Replace(SMSConsts.PRICE, Utils.ToNumberString(receive.Price, true));
            text = text.Replace(SMSConsts.DATE, PersianDateHelper.FormatPersianDateNumeric(receive.Date));
            if (receive.PersonInfo != null)
            {
                text = text.Replace(SMSConsts.SEX, Person.GetSexTitle(receive.PersonInfo.Sex));
                text = text.Replace(SMSConsts.FIRST, receive.PersonInfo.FirstName);
                text = text.Replace(SMSConsts.LAST, receive.PersonInfo.LastName);
            }
            return text;
        }

        #endregion

        #region Excel Import

        /// <summary>
        /// For Club, Fitness and Academy, the first column title is switched to the second Persian
        /// label. ImportFromExcel uses the same software test to match that column against LastName
        /// instead of Name. Field order here sets item.Values in ImportFromExcel: 0 name, 1 date, 2
        /// price, 3 bank, 4 payment type, 5 description.
        /// </summary>
        public static void ImportExcel()
        {
            string strNam = "نام";
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Club || LauncherSettings.SelectedSoftware == Constants.Softwares.Fitness || LauncherSettings.SelectedSoftware == Constants.Softwares.Academy)
            {
                strNam = "نام خانوادگی";
            }
            string[,] titles = {
              {strNam, "تاریخ", "مبلغ (تومان)", "بت", "نوع پرداخت", "توضیحات"},
              {"Person name", "Bank name", "Type", "Date", "Price (Toman)", ""},
              {"String", "Date", "Double", "String", "String", ""}
            };

            ExcelData ed = new ExcelData(titles, ImportFromExcel)
            {
                Fields = 
                {
                    new ExcelField(strNam, false, "", null, ExcelDataType.String, ""),
                    new ExcelField("تاریخ", false,"1391/11/22", null, ExcelDataType.Date, DateTime.Today),
                    new ExcelField("مبلغ (تومان)", false, "12000", null, ExcelDataType.Double, ""),
                    new ExcelField("بت", true, "ملت - صیاد", null, ExcelDataType.String, ""),
                    new ExcelField("نوع پرداخت", true, "اقساطی", null, ExcelDataType.String, ""),
                    new ExcelField("توضیحات", true, "", null, ExcelDataType.String, "")
                }
            };
            ExcelImportWizardForm f = new ExcelImportWizardForm(ed, false);
            f.ShowDialog();
        }
        /// <summary>
        /// Banks and people are loaded once into memory. Each valid row is matched by exact trimmed
        /// text, and FindIndex takes the first match when names repeat. Rows that fail a lookup,
        /// have an unknown payment type, or throw during casting or insert are marked Fail with a
        /// reason and do not use up a key. Only inserted rows advance id. Example: MAX is 10 and
        /// rows A (good), B (unknown bank) and C (good) give A 11 and C 12. Rows with IsValid false
        /// are skipped untouched, and the method always returns true.
        /// </summary>
        private static bool ImportFromExcel(List<ExcelRow> rows, bool ovrwrt)
        {
            List<Bank> banks = Bank.GetList();
            List<Person> people = Person.GetList();
            Utils.OpenConnection();
            
            int id = 1;
            // Same MAX+1 seeding as InsertGroup, falling back to 1 when the cast fails.
            try { id = (1 + (int)DataAccess.ExecuteScalar3("SELECT MAX(" + ID_FIELD + ") FROM " + TABLE_NAME)); }
            catch { }

            
            foreach (var item in rows.Where(t => t.IsValid))
            {
                try
                {
                    string code = item.Values[0].ToString().Trim();

                    bool byLastName = LauncherSettings.SelectedSoftware == Constants.Softwares.Club || LauncherSettings.SelectedSoftware == Constants.Softwares.Fitness || LauncherSettings.SelectedSoftware == Constants.Softwares.Academy;
                    // byLastName is worked out again on every row, though it gives the same result
                    // each time.
                    var peopleIndex = people.FindIndex(p => (byLastName ? p.LastName : p.Name) == code);
                    if (peopleIndex == -1)
                    {
                        item.AddResult = AddDBResult.Fail;
                        item.Desc = "شماره‌تماس وجود ندارد";
                        continue;
                    }

                    int type; int bankId = -1;
                    string bankName = item.Values[3].ToString().Trim();
                    // The first case stores type 1 with bank ID 0 and sets bankName, so the bank
                    // column is ignored. The second case stores type 2 and needs an exact
                    // bank-name match. Any other text fails the row. A continue inside the switch
                    // moves on to the next row.
                    switch (item.Values[4].ToString().Trim())
                    {
                        case "نقدی":
                            type = 1; bankId = 0;
                            bankName = "-1";
                            break;
                        case "اقساطی":
                            type = 2;
                            int bankIndex = banks.FindIndex(b => b.Name == bankName);
                            if (bankIndex == -1)
                            {
                                item.AddResult = AddDBResult.Fail;
                                item.Desc = "بانک وجود ندارد";
                                continue;
                            }
                            bankId = banks[bankIndex].ID;
                            break;
                        default:
                            item.AddResult = AddDBResult.Fail;
                            item.Desc = "نوع پرداخت مشخص نشده است";
                            continue;
                    }

                    // The person gets only its ID, which is all Pack writes. The casts of
                    // Values[1] and Values[2] throw if the wizard did not convert them, and the
                    // catch turns that into a Fail result.
                    Receive rec = new Receive(0, "")
                    {
                        PersonInfo = new Person(people[peopleIndex].ID, ""),
                        Date = (DateTime)item.Values[1],
                        Price = (double)item.Values[2],
                        Desc = item.Values[5].ToString(),
                        Type = type,
                        BankInfo = new Bank(bankId, bankName),
                        ID = id
                    };
                    Receive.InsertPartial(rec);
                    ++id;
                    item.AddResult = AddDBResult.Insert;
                }
                catch
                {
                    item.AddResult = AddDBResult.Fail;
                    item.Desc = "خطا در مقدار وارد شده";
                }
            }
            DataAccess.MainConnection.Close();
            return true;
        }

        #endregion

        #region Report

        /// <summary>
        /// Sort choices for the detail report, each pairing a key with a display name and a flag.
        /// GetList passes the filter's Sort1 to BuildSortClause, which turns it into the ORDER BY.
        /// </summary>
        public static SortItem[] SortItems = new[] 
        { 
            new SortItem(SortKeys.REGTIME, DBNames.REGTIME, false),
            new SortItem(SortKeys.ID, DBNames.ID, false),
            new SortItem(SortKeys.DATE, DBNames.DATE, true),
            new SortItem(SortKeys.PERSONGROUP, DBNames.PERSONGROUP, true),
            new SortItem(SortKeys.FIRSTNAME, DBNames.FIRSTNAME, false),
            new SortItem(SortKeys.CODE, DBNames.CODE, false),
            new SortItem(SortKeys.FATHER, DBNames.FATHER, false),
            new SortItem(SortKeys.SEX, DBNames.SEX, false),
            new SortItem(SortKeys.LASTNAME, DBNames.LASTNAME, false),
            new SortItem(SortKeys.SHSH, DBNames.SHSH, false),
            new SortItem(SortKeys.MOBILE, DBNames.MOBILE, false),
            new SortItem(SortKeys.TEL, DBNames.TEL, false),
            new SortItem(SortKeys.FAX, DBNames.FAX, false),
            new SortItem(SortKeys.EMAIL, DBNames.EMAIL, false),
            new SortItem(SortKeys.POSTALCODE, DBNames.POSTALCODE, false),
            new SortItem(SortKeys.NAME, DBNames.NAME, false),
            new SortItem(SortKeys.DESC_PERSON, DBNames.DESC_PERSON, false),
            new SortItem(SortKeys.TYPE, DBNames.TYPE, true),
            new SortItem(SortKeys.BANK, DBNames.BANK, true),
            new SortItem(SortKeys.DESC_RECEIVE, DBNames.DESC_RECEIVE, true),
            new SortItem(SortKeys.PRICE, DBNames.PRICE, true)
        };

        /// <summary>
        /// The first key here is a plain column name, FullName, not a SortKeys constant.
        /// </summary>
        public static SortItem[] SortItemsPersonSum = new[] {
            new SortItem("FullName", DBNames.NAME, true),
            new SortItem(SortKeys.TOTALSUM, DBNames.TOTALSUM, true)
        };

        /// <summary>
        /// The keys are raw SQL expressions that use the aliases B and D, so they only work in a
        /// query that defines those aliases and groups by bank.
        /// </summary>
        public static SortItem[] SortItemsBankSum = new[] {
            new SortItem("B.NAME", DBNames.BANK, true),
            new SortItem("SUM(D.AMOUNT)", DBNames.TOTALSUM, true)
        };

        #endregion
        #endregion
    }
}
