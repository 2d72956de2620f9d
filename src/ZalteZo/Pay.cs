/*
 * Stores and reads payment records in the Pay table and vwPay view over a shared OleDb connection,
 * and sends payment SMS messages. Reads open the shared connection through Utils.OpenConnection,
 * map each row with RowToObject and close DataAccess.MainConnection when done. Writes go through
 * GetQueryFields, so inserts and updates send the same column set. Bulk paths (InsertGroup and the
 * Excel import) read MAX(PayID) once and hand out consecutive IDs themselves before calling
 * InsertPartial. Deletion is soft: it only sets the Deleted flag, which GetList filters out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using ValdaLor.Classes;
using ValdaLor.Code;
using System.Threading;
using AccountingData;
using AcademyDataAccess;
using Branding;
using Formatting;
using ZalteZo.Tools;
namespace ZalteZo
{
    public class Pay : IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public PersonGroup PersonGroupInfo { get; set; }
        public Person PersonInfo { get; set; }
        public double Price { get; set; }
        public string Desc { get; set; }
        public int Type { get; set; }
        public Bank BankInfo { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User UserInfo { get; set; }
        public bool Deleted { get; set; }

        public Pay() { }
        public Pay(int id, string name) { ID = id; Name = name; }

        public override string ToString()
        {
            return Name;
        }
        public static List<Pay> GetList()
        {
            return GetList(new SearchFilter());
        }
        public static List<Pay> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }
        public static List<Pay> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to });
        }
        public static List<Pay> GetList(SearchFilter sf)
        {
            List<Pay> list = new List<Pay>();
            Utils.OpenConnection();
            // The inner query keeps the WHERE_AND_DATE token, and the date bounds go separately to
            // Utils.GetDateCmd with the column "Date"; the outer "WHERE 1=1" lets every optional
            // filter below append with a plain " and".
            string sqlPay = "SELECT * FROM (SELECT * FROM vwPay WHERE_AND_DATE) WHERE 1=1";
            sqlPay += sf.PersonID == null ? "" : String.Format(" and PersonID={0}", sf.PersonID);
            sqlPay += sf.BankID == null ? "" : String.Format(" and BankID={0}", sf.BankID);
            sqlPay += sf.PersonGroupID == null ? "" : String.Format(" and PersonGroupID={0}", sf.PersonGroupID);
            // Soft-deleted rows are always excluded here, but Get below does not filter on
            // Deleted, so it can still return them.
            sqlPay += " and [Deleted]=FALSE";
            // The default sort is passed as "Date" and false; sf can supply its own sort.
            sqlPay += AcademyDataService.BuildSortClause("Date", false, sf);
            OleDbCommand cmdPays = Utils.GetDateCmd(sqlPay, "Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader drPays = cmdPays.ExecuteReader();
            while (drPays.Read())
                list.Add(RowToObject(drPays));
            drPays.Close();

            DataAccess.MainConnection.Close();

            return list;
        }
        public static Pay Get(int id)
        {
            Pay item = null;
            Utils.OpenConnection();
            string sql = String.Format("SELECT * FROM {0} Where {1}={2}", "vwPay", "PayID", id);
            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            // Only the first row is read; when no row matches, the method returns null.
            if (dr.Read())
            {
                item = RowToObject(dr);
            }
            dr.Close();
            DataAccess.MainConnection.Close();
            return item;
        }
        public static int Insert(Pay item)
        {
            // The returned int comes from DataAccess.InsertWithNewId, while InsertPartial returns
            // nothing and expects the caller to have set PayID.
            return DataAccess.InsertWithNewId(GetQueryFields(item), "Pay");
        }
        public static void InsertPartial(Pay item)
        {
            DataAccess.InsertRecord(GetQueryFields(item), "Pay");
        }
        /// <summary>
        /// Inserts one copy of the same payment for each person and builds one SMS per person from
        /// the Pay section template. The shared pay object is changed in place, so after the loop
        /// it holds the last person and the last ID used.
        /// </summary>
        public static void InsertGroup(List<Person> people, Pay pay)
        {
            List<SMSMessage> list = new List<SMSMessage>();
            // If no section has the Pay ID, section is null and the later section.Text and
            // section.AutoSend reads throw.
            SMSSection section = Array.Find<SMSSection>(LauncherSettings.SmsSections, s => s.ID == (int)SMS.SMSSections.Pay);
            
            Utils.OpenConnection();
            int id = 1;
            // IDs are handed out here, not by the database. If the scalar query or the int cast
            // throws, numbering starts at 1. Example: MAX(PayID)=41 with three people gives IDs
            // 42, 43 and 44.
            try { id = (int)DataAccess.ExecuteScalar3("SELECT MAX(PayID) FROM Pay") + 1; }
            catch { }
            foreach (Person person in people)
            {
                pay.PersonInfo = person;
                pay.ID = id;
                id++;
                InsertPartial(pay);

                // CreateSMS is called after InsertPartial and before the next loop pass, so each
                // message uses the person just assigned.
                string text = Pay.CreateSMS(pay, section.Text);
                list.Add(new SMSMessage(person.Name, person.Mobile, text));
            }
            DataAccess.MainConnection.Close();
            // Messages are only shown in the sending dialog when the section is marked AutoSend;
            // otherwise the built list is dropped.
            if (section.AutoSend)
            {
                SMSSendingForm form = new SMSSendingForm(list);
                form.ShowDialog();
            }
        }
        public static int Update(Pay item)
        {
            return DataAccess.UpdateRecord(GetQueryFields(item, true), "Pay");
        }
        public static void UpdatePartial(Pay item)
        {
            DataAccess.UpdateRecordCore(GetQueryFields(item, true), "Pay");
        }
        public static void Delete(int id)
        {
            Delete(id, false);
        }
        /// <summary>
        /// With check false the record is flagged at once. With check true it goes through
        /// CanDelete, which always returns OK, so both paths mark the row. Either way the row stays
        /// in the table with [Deleted]=TRUE.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            DeleteStates st = DeleteStates.OK;
            if (check)
                st = CanDelete(id);
            if (st == DeleteStates.OK)
                DataAccess.ExecuteNonQuery3(String.Format("UPDATE {0} SET [Deleted]=TRUE WHERE {1}={2}", "Pay", "PayID", id));
            DataAccess.MainConnection.Close();
            return st;
        }
        public static bool CheckDuplicate(int id, string name)
        {
            // name is trimmed before the lookup, so a null name throws here.
            return DataAccess.RecordExists("Pay", "", name.Trim(), "PayID", id);
        }
        private static Pay RowToObject(OleDbDataReader dr)
        {
            // Name is set to an empty string, so ToString on a loaded payment returns "". UserInfo
            // is also built with an empty name, only carrying the ID.
            Pay item = new Pay((int)dr["PayID"], "")
            {
                PersonGroupInfo = new PersonGroup((int)dr["PersonGroupID"], dr["PersonGroupName"].ToString()),
                PersonInfo = new Person((int)dr["PersonID"], dr["PersonName"].ToString(), dr["PersonLastName"].ToString(), dr["PersonMobile"].ToString(), dr["PersonPrefix"].ToString(), dr["PersonCode"].ToString())
                {
                    Sex = dr["PersonSex"].ToString(),
                    Father = dr["PersonFather"].ToString(),
                    ShSh = dr["PersonShSh"].ToString(),
                    Tel = dr["PersonTel"].ToString(),
                    Mobile = dr["PersonMobile"].ToString(),
                    Fax = dr["PersonFax"].ToString(),
                    Email = dr["PersonEmail"].ToString(),
                    PostalCode = dr["PersonPostalCode"].ToString(),
                    Address = dr["PersonAddress"].ToString(),
                    Desc = dr["PersonDesc"].ToString()
                },
                Date = (DateTime)dr["Date"],
                Price = (double)dr["Price"],
                Desc = dr["Desc"].ToString(),
                Type = (int)dr["Type"],
                BankInfo = dr["BankID"] != DBNull.Value ? new Bank((int)dr["BankID"], dr["BankName"].ToString()) : new Bank(-1, ""),
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], "")
            };
            return item;
        }
        /// <summary>
        /// PayID is always included, so inserts need a.ID set first. PersonInfo and BankInfo must
        /// be non-null. EditTime is always the current time and UserID the current user's, whatever
        /// the item holds.
        /// </summary>
        private static List<DBQueryField> GetQueryFields(Pay a, bool update = false)
        {
            List<DBQueryField> fs = new List<DBQueryField>
            {
                new DBQueryField("PayID", a.ID, DBDataType.Integer),
                new DBQueryField("PersonID", a.PersonInfo.ID, DBDataType.Integer),
                new DBQueryField("Date", a.Date, DBDataType.Date),
                new DBQueryField("Price", a.Price, DBDataType.Double),
                new DBQueryField("Type", a.Type, DBDataType.Integer),
                new DBQueryField("BankID", a.BankInfo.ID, DBDataType.Integer),
                new DBQueryField("Desc", a.Desc, DBDataType.String),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };
            return fs;
        }
        public static ValdaLor.Classes.DeleteStates CanDelete(int id)
        {
            return ValdaLor.Classes.DeleteStates.OK;
        }
        public static bool SendSMS(int id, bool auto)
        {
            string[] prams = new string[] { "gender", "prename", "fullname", "date", "price" };
            // The five selected columns line up by position with the five names in prams, so
            // adding a placeholder means adding a column at the same position.
            string vals = String.Format("select {0},LastName,FirstName+' '+LastName,[Date],Price from vwPay where PayID={1}", Person.GetSexTitleDB(), id);
            if (!auto)
                return SMS.SendSectionSMS((int)SMS.SMSSections.Pay, vals, prams);
            else
            {
                string text;
                // The text produced by the automatic send is discarded; only the success flag is
                // returned.
                return SMS.SendAutoSectionSMS((int)SMS.SMSSections.Pay, vals, prams, out text);
            }
        }
        public static bool SendSMS(string mobile, string text, bool auto)
        {
            if (!auto)
                return SMS.SendSectionSMS((int)SMS.SMSSections.Pay, mobile, text);
            else
            {
                string txt;
                return SMS.SendAutoSectionSMS((int)SMS.SMSSections.Pay, mobile, text, out txt);
            }
        }
        public static void SendSMSAsync(string mobile, string text, bool auto)
        {
            // A new Thread defaults to a foreground thread, so a pending send keeps the process
            // alive until it ends; the bool result is lost.
            Thread th = new Thread(new ThreadStart(() => { Pay.SendSMS(mobile, text, auto); }));
            th.Start();
        }
        /// <summary>
        /// Uses the Pay SMS section's stored template; a missing section throws on section.Text.
        /// </summary>
        public static string CreateSMS(Pay pay)
        {
            SMSSection section = Array.Find<SMSSection>(LauncherSettings.SmsSections, s => s.ID == (int)SMS.SMSSections.Pay);
            return CreateSMS(pay, section.Text);
        }
        public static string CreateSMS(Pay pay, string pattern)
        {
            // Only %price%, %date%, %gender%, %lastname% and %prename% are replaced. The three
            // person tokens stay as literal text when PersonInfo is null. Example: "%prename%
            // %price%" for a person named Ali paying 1500 becomes "Ali " followed by
            // Utils.ToNumberString(1500, true).
            string text = pattern.Replace("%price%", Utils.ToNumberString(pay.Price, true));
            text = text.Replace("%date%", PersianDateHelper.FormatPersianDateNumeric(pay.Date));
            if (pay.PersonInfo != null)
            {
                text = text.Replace("%gender%", Person.GetSexTitle(pay.PersonInfo.Sex));
                text = text.Replace("%lastname%", pay.PersonInfo.LastName);
                text = text.Replace("%prename%", pay.PersonInfo.FirstName);
            }
            return text;
        }
        public static void ImportExcel()
        {
            string person = "کد شخص";
            // The label of the first column changes with the selected software, and the same
            // variable names that column in props and in the first field.
            if (LauncherSettings.SelectedSoftware == Constants.Softwares.Club || LauncherSettings.SelectedSoftware == Constants.Softwares.Fitness || LauncherSettings.SelectedSoftware == Constants.Softwares.Academy)
                person = "کد عضو";

            // Three rows of six columns, one column per field added below and in the same order as
            // the row values AddExcelValues reads.
            string[,] props = new string[,]{ 
                { person, "تاریخ", "مبلغ", "نوع", "بانک", "توضیحات" } ,
                { "string", "date", "double", "حضوری", "string", "" } ,
                { "نمی‌تواند خالی باشد", "", "", "حضوری", "string", "" } };

            // AddExcelValues is the callback the wizard calls with the parsed rows.
            ValdaLor.Forms.ExcelData data = new ValdaLor.Forms.ExcelData(props, new Func<List<ValdaLor.Forms.ExcelRow>, bool, bool>(AddExcelValues));
            // The first three fields are created with false and the last three with true; the date
            // field defaults to today.
            data.Fields.Add(new ValdaLor.Forms.ExcelField(person, false, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            data.Fields.Add(new ValdaLor.Forms.ExcelField("تاریخ", false, "", null, ValdaLor.Forms.ExcelDataType.Date, DateTime.Today));
            data.Fields.Add(new ValdaLor.Forms.ExcelField("مبلغ", false, "", null, ValdaLor.Forms.ExcelDataType.Double, ""));
            data.Fields.Add(new ValdaLor.Forms.ExcelField("نوع", true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            data.Fields.Add(new ValdaLor.Forms.ExcelField("بانک", true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            data.Fields.Add(new ValdaLor.Forms.ExcelField("توضیحات", true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            ValdaLor.Forms.ExcelImportWizardForm form = new ValdaLor.Forms.ExcelImportWizardForm(data, false);
            form.ShowDialog();
        }
        /// <summary>
        /// Row values are read by position: 0 person code, 1 date, 2 amount, 3 type, 4 bank name, 5
        /// description. Each row gets its own result and message, and the method returns true
        /// whatever happens to the rows.
        /// </summary>
        private static bool AddExcelValues(List<ValdaLor.Forms.ExcelRow> rows, bool preview)
        {
            // Banks and people are loaded once before the loop, so each row is matched against
            // these lists in memory instead of querying.
            List<Bank> banks = Bank.GetList();
            List<Person> people = Person.GetList();
            Utils.OpenConnection();
            // Same MAX(PayID)+1 numbering as InsertGroup; if it throws, IDs start at 1.
            int id = 1;
            try { id = (int)DataAccess.ExecuteScalar3("SELECT MAX(PayID) FROM Pay") + 1; }
            catch { }

            foreach (ValdaLor.Forms.ExcelRow row in rows.Where(t => t.IsValid))
            {
                try
                {
                    string code = row.Values[0].ToString().Trim();
                    // The person code must match exactly after trimming the cell; the first match
                    // wins.
                    int index = people.FindIndex(p => p.Code == code);
                    if (index == -1)
                    {
                        row.AddResult = ValdaLor.Forms.AddDBResult.Fail;
                        row.Desc = "شخص یافت نشد";
                        continue;
                    }

                    int type;
                    int bankID = -1;
                    string bnkName = row.Values[4].ToString().Trim();

                    string sType = row.Values[3].ToString().Trim();
                    // The in-person type text gives type 1 with bank ID 0 and replaces the bank
                    // name with that same text. The second recognised text gives type 2 and needs
                    // an exact bank name match. Any other text fails the row.
                    if (sType == "حضوری")
                    {
                        type = 1;
                        bankID = 0;
                        bnkName = "حضوری";
                    }
                    else if (sType == "بانکی")
                    {
                        type = 2;
                        int bankIndex = banks.FindIndex(b => b.Name == bnkName);
                        if (bankIndex == -1)
                        {
                            row.AddResult = ValdaLor.Forms.AddDBResult.Fail;
                            row.Desc = "بانک یافت نشد";
                            continue;
                        }
                        bankID = banks[bankIndex].ID;
                    }
                    else
                    {
                        row.AddResult = ValdaLor.Forms.AddDBResult.Fail;
                        row.Desc = "نوع نامعتبر";
                        continue;
                    }

                    Pay item = new Pay(0, "")
                    {
                        PersonInfo = new Person(people[index].ID, ""),
                        Date = (DateTime)row.Values[1],
                        Price = (double)row.Values[2],
                        Desc = row.Values[5].ToString(),
                        Type = type,
                        BankInfo = new Bank(bankID, bnkName),
                        ID = id
                    };
                    Pay.InsertPartial(item);
                    // id only advances after a successful insert, so rows that fail do not use up
                    // IDs. Example: start 42, rows ok, fail, ok get 42 and 43.
                    id++;
                    row.AddResult = ValdaLor.Forms.AddDBResult.Insert;
                }
                catch
                {
                    row.AddResult = ValdaLor.Forms.AddDBResult.Fail;
                    row.Desc = "خطا داخلی";
                }
            }
            DataAccess.MainConnection.Close();
            return true;
        }
        #region Properties
        /// <summary>
        /// Sort keys are vwPay column names paired with a display label and a flag.
        /// </summary>
        public static ValdaLor.Code.SortItem[] SortItems = new[]{
            new ValdaLor.Code.SortItem("RegTime","زمان ثبت", false),
            new ValdaLor.Code.SortItem("PayID","کد پرداخت", false),
            new ValdaLor.Code.SortItem("Date","تاریخ", true),
            new ValdaLor.Code.SortItem("PersonGroupName","گروه شخص", true),
            new ValdaLor.Code.SortItem("PersonCode","کد عضو", false),
            new ValdaLor.Code.SortItem("PersonLastName","نام خانوادگی", true),
            new ValdaLor.Code.SortItem("PersonFather","نام پدر", false),
            new ValdaLor.Code.SortItem("PersonSex","جنسیت", false),
            new ValdaLor.Code.SortItem("PersonPrefix","عنوان", false),
            new ValdaLor.Code.SortItem("PersonShSh","شماره شناسنامه", false),
            new ValdaLor.Code.SortItem("PersonMobile","تلفن همراه", false),
            new ValdaLor.Code.SortItem("PersonTel","تلفن", false),
            new ValdaLor.Code.SortItem("PersonFax","فکس", false),
            new ValdaLor.Code.SortItem("PersonEmail","پست الکترونیک", false),
            new ValdaLor.Code.SortItem("PersonPostalCode","کد پستی", false),
            new ValdaLor.Code.SortItem("PersonAddress","آدرس", false),
            new ValdaLor.Code.SortItem("PersonDesc","توضیحات شخص", false),
            new ValdaLor.Code.SortItem("Type","نوع", true),
            new ValdaLor.Code.SortItem("BankName","بانک", true),
            new ValdaLor.Code.SortItem("Desc","توضیحات", true),
            new ValdaLor.Code.SortItem("Price","مبلغ", true)};
        /// <summary>
        /// These keys are aggregate expressions, so they can only order a query that groups rows,
        /// not the plain vwPay listing.
        /// </summary>
        public static ValdaLor.Code.SortItem[] SortItemsPersonSum = new[] {
            new ValdaLor.Code.SortItem("CVChar(MIN(PersonPrefix + ' ' + PersonLastName))","نام", true),
            new ValdaLor.Code.SortItem("SUM(Price)","مبلغ", true)
        };
        /// <summary>
        /// These keys name columns through the aliases B and D, so they only fit a query that
        /// defines those aliases.
        /// </summary>
        public static ValdaLor.Code.SortItem[] SortItemsBankSum = new[] {
            new ValdaLor.Code.SortItem("B.NAME","نام بانک", true),
            new ValdaLor.Code.SortItem("SUM(D.AMOUNT)","مبلغ", true)
        };
        #endregion
    }
}
