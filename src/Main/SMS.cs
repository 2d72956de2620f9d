/*
 * Sends text messages through a configurable HTTP SMS panel and keeps the panel list, account
 * settings, message counter and per-section message templates in the adms_sms table. ReadDB loads
 * all of that into static fields, and SaveDB and UpdateSMSCount write it back. A send fills the
 * selected panel's SendPattern with the escaped account values, number and text, requests the
 * resulting address, and passes the response to C# source stored with the panel, which is compiled
 * at run time. Section sends first run a caller's query, then fill the section's #Keyword#
 * template from that row before sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Net;
using Microsoft.CSharp;
using System.Reflection;
using System.CodeDom.Compiler;
using ValdaLor.Controls;
using AccountingData;
using Branding;
using Formatting;
using Tools;

namespace ValdaLor.Code
{
    public class SMS
    {
        /// <summary>
        /// Filled by SetPanelsData and searched by GetPanel, so ReadDB must run before any send can
        /// find a panel.
        /// </summary>
        public static List<SMSPanel> Panels = new List<SMSPanel>();

        /// <summary>
        /// -1 means no panel chosen; SendSMS refuses to send while it is below zero.
        /// </summary>
        public static int PanelID = -1;
        public static string TelNumber = "";
        public static string UserName = "";
        public static string Password = "";
        public static string ApiKey = "";

        public static bool Enable;

        /// <summary>
        /// Running total of sent messages, increased by the count that the panel's result function
        /// reports. LastCountDate is only loaded and saved here, never changed.
        /// </summary>
        public static int SMSCount;
        public static DateTime LastCountDate;

        /// <summary>
        /// Placeholder names, written as #Name# inside a section's text. A section's Keywords hold
        /// indexes into this array.
        /// </summary>
        public static string[] SMSKeywords = { "Title", "Name", "LastName", "Date", "Money", "Mobile",
                                               "Tel", "BirthDate", "EndDate", "Description",
                                               "Comment", "Comments", "RegDate", "RegTime",
                                               "EndRegDate", "EndRegTime", "StartTime", "EndTime",
                                               "FirstDate", "FirstTime", "RealDate", "RealTime",
                                               "Session", "HoseholdNo", "ExpDate", "ExpMoney",
                                               "Num", "Num2", "Num3", "RealMoney", "Reason",
                                               "Duration", "DepositMoney", "Nom", "EntDate",
                                               "OutDate", "EntTime", "OutTime", "Place", "Kharej",
                                               "TelKharej", "Kind", "Kind2", "KarfarmaEn",
                                               "PouyaNo", "FactorNo", "Code", "CodeNo", "CheckNo",
                                               "BankName", "BranchName", "OwnerName", "FehrestName",
                                               "Wage", "Salary", "Cost", "Value"

        };
        /// <summary>
        /// Indexed by the same keyword number j as SMSKeywords in GetSMSText, where it picks how
        /// the column value is formatted before replacing the placeholder.
        /// </summary>
        public static SMSDataType[] SMSDataTypes = { SMSDataType.String, SMSDataType.String, SMSDataType.String, SMSDataType.Date, SMSDataType.Money, SMSDataType.String,
                                                     SMSDataType.String, SMSDataType.Date, SMSDataType.Date, SMSDataType.String,
                                                     SMSDataType.String, SMSDataType.String, SMSDataType.Date, SMSDataType.Time,
                                                     SMSDataType.Date, SMSDataType.Time, SMSDataType.Time, SMSDataType.Time,
                                                     SMSDataType.Date, SMSDataType.Time, SMSDataType.Date, SMSDataType.Time,
                                                     SMSDataType.Time, SMSDataType.String, SMSDataType.String, SMSDataType.Date, SMSDataType.Money,
                                                     SMSDataType.String, SMSDataType.String, SMSDataType.String, SMSDataType.Date, SMSDataType.Time,
                                                     SMSDataType.String, SMSDataType.Money, SMSDataType.String, SMSDataType.String, SMSDataType.Time,
                                                     SMSDataType.String, SMSDataType.String, SMSDataType.String, SMSDataType.String, SMSDataType.String,
                                                     SMSDataType.String, SMSDataType.String, SMSDataType.Date, SMSDataType.String, SMSDataType.String,
                                                     SMSDataType.String, SMSDataType.String, SMSDataType.String, SMSDataType.String, SMSDataType.String,
                                                     SMSDataType.String, SMSDataType.String, SMSDataType.String, SMSDataType.Number, SMSDataType.String,
                                                     SMSDataType.Date, SMSDataType.Date, SMSDataType.Date, SMSDataType.Money, SMSDataType.String, SMSDataType.Money, SMSDataType.String, SMSDataType.String, SMSDataType.String,
                                                     SMSDataType.String, SMSDataType.Date, SMSDataType.String, SMSDataType.String, SMSDataType.String, SMSDataType.Money, SMSDataType.Money
        };

        /// <summary>
        /// Fixed numbers for the message sections; the send methods here take the section as a
        /// plain int and match it against SMSSection.ID.
        /// </summary>
        public enum SMSSections
        {
            Pay = 1, Receive = 2, Debtor = 3, Birthday = 4, MemberReg = 5, CoachReg = 6, RegDateEnd = 7,
            ClassGroup = 8, ClassReg = 9, ClassDateEnd = 10, ClassSessionsEnd = 11,
            Service = 12, ServiceDateEnd = 13, In = 14, Out = 15, In2 = 16, Out2 = 17, Mission = 18,
            Vacation = 19, Absence = 20, InOutReport = 21, Loan = 22, LoanPay = 23, Salary = 24,
            Entry = 25, Exit = 26, Order = 27, OrderReady = 28, OrderDeliver = 29, Queue = 30, QueueVisit = 31,
            QueueCancel = 32, QueueRem = 33, DischargeDate = 34, Charge = 35, Notify = 36, FactorBuy = 37, FactorSell = 38,
            FactorBack = 39, FactorPrv = 40, CheckPay = 41, CheckReceive = 42, AddCreditor = 43, AddDebtor = 44, Fund = 45,
            Harvest = 46, FactorReturn = 47, InvEntry = 48, InvExit = 49, InvTransfer = 50, InvInBack = 51, InvOutBack = 52, Income = 53,
            OrderEdit = 54, OrderCancel = 55, OrderDelete = 56, LoanUnpay = 57, LoanUnpayExpired = 58, Forming = 59, Wage = 60
        }

        /// <summary>
        /// Returns the first panel with that ID, or null; if IDs repeat, later panels are never
        /// found.
        /// </summary>
        public static SMSPanel GetPanel(int id)
        {
            return Panels.FirstOrDefault(item => item.ID == id);
        }

        /// <summary>
        /// Reads four rows in the order the reader returns them and uses them as panels, settings,
        /// counter and section rules. SaveDB and UpdateSMSCount write these as rows O=1, O=2, O=3
        /// and O=4. Each value is read before the connection closes, and parsing happens
        /// afterwards.
        /// </summary>
        public static void ReadDB()
        {
            Utils.OpenConnection();

            string csql = "SELECT * FROM adms_sms";
            OleDbCommand cmd = new OleDbCommand(csql, DataAccess.MainConnection);
            OleDbDataReader DR = cmd.ExecuteReader();

            DR.Read();
            string data = DR["Description"].ToString();
            DR.Read();
            string s = DR["Description"].ToString();
            string b = DR["Field"].ToString();
            DR.Read();
            string r = DR["Description"].ToString();
            DR.Read();
            string rs = DR["Description"].ToString();

            DR.Close();
            DataAccess.MainConnection.Close();

            SetPanelsData(data);

            // Field holds the value SaveDB wrote with bool.ToString. This parse sits outside any
            // try, so an unreadable value throws out of ReadDB.
            Enable = bool.Parse(b);
            string[] ss = s.Split(Utils.SepCols, StringSplitOptions.None);
            // With fewer than five columns the current settings stay. If PanelID fails to parse,
            // nothing is assigned, because it is the first assignment.
            if (ss.Length >= 5)
            {
                try
                {
                    PanelID = int.Parse(ss[0]);
                    TelNumber = ss[1];
                    UserName = ss[2];
                    Password = ss[3];
                    ApiKey = ss[4];
                }
                catch
                {
                }
            }


            // If the count parses but the date does not, SMSCount is updated and LastCountDate
            // keeps its old value.
            ss = r.Split(Utils.SepCols, StringSplitOptions.None);
            if (ss.Length >= 2)
            {
                try
                {
                    SMSCount = int.Parse(ss[0]);
                    LastCountDate = DateTime.Parse(ss[1]);
                }
                catch
                {
                }
            }

            // Each rule row is id, autoSend, text. If the id parses but a later column is missing
            // or not a bool, the section still gets AutoSend false and an empty text. Sections
            // with no row keep their current values.
            string[] sec = rs.Split(Utils.SepRows, StringSplitOptions.RemoveEmptyEntries);
            foreach (string row in sec)
            {
                ss = row.Split(Utils.SepCols, StringSplitOptions.None);
                int id = -1;
                bool autoSend = false;
                string text = "";
                try
                {
                    id = int.Parse(ss[0]);
                    autoSend = bool.Parse(ss[1]);
                    text = ss[2];
                }
                catch
                {
                }
                if (id > 0)
                {
                    SMSSection s1 = Array.Find(LauncherSettings.SmsSections, (section) => section.ID == id);
                    if (s1 != null)
                    {
                        s1.AutoSend = autoSend;
                        s1.Text = text;
                    }
                }

            }
        }
        /// <summary>
        /// Writes the three config rows back. The values are joined without escaping, so the column
        /// and row separators must not appear inside any field, or ReadDB and SetPanelsData will
        /// split them wrongly.
        /// </summary>
        public static void SaveDB()
        {
            string cols = Utils.SepCols[0];
            Utils.OpenConnection();

            string panels = "";
            foreach (SMSPanel p in Panels)
            {
                // Separators go only between panel rows; the column order matches what
                // SetPanelsData parses (cols 0 to 7).
                if (panels != "")
                {
                    panels += Utils.SepRows[0];
                }
                panels += p.ID.ToString() + cols;
                panels += p.Provider + cols;
                panels += p.RegisterLink + cols;
                panels += p.LogoLink + cols;
                panels += p.Separator + cols;
                panels += p.Type.ToString() + cols;
                panels += p.SendPattern + cols;
                panels += p.ResultFunction;
            }

            // REPLACE creates or overwrites row O=1; row O=2 below is handled the same way.
            string csql = "REPLACE INTO adms_sms(O,Description) VALUES(1,?)";
            OleDbCommand cmd = new OleDbCommand(csql, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("@Decsription", panels);
            cmd.ExecuteNonQuery();


            string set = "";
            set += PanelID.ToString() + cols;
            set += TelNumber + cols;
            set += UserName + cols;
            set += Password + cols;
            set += ApiKey;

            csql = "REPLACE INTO adms_sms(O,Description,Field) VALUES(2,?,?)";
            cmd = new OleDbCommand(csql, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("@Description", set);
            cmd.Parameters.AddWithValue("@Field", Enable.ToString());
            cmd.ExecuteNonQuery();

            // Each rule ends with a row separator, leaving a trailing empty entry that ReadDB
            // drops with RemoveEmptyEntries.
            string rules = "";
            foreach (SMSSection s in LauncherSettings.SmsSections)
            {
                rules += s.ID.ToString() + cols;
                rules += s.AutoSend.ToString() + cols;
                rules += s.Text + Utils.SepRows[0];
            }

            // UPDATE rather than REPLACE, so this changes the rules only if a row O=4 already
            // exists.
            csql = "UPDATE adms_sms SET Description=? WHERE O=4";
            cmd = new OleDbCommand(csql, DataAccess.MainConnection);
            cmd.Parameters.AddWithValue("@Description", rules);
            cmd.ExecuteNonQuery();

            DataAccess.MainConnection.Close();
        }
        /// <summary>
        /// Stores the counter as "count&lt;sep&gt;date" in row O=3, the format ReadDB splits. The
        /// connection is closed only if this call opened it. Both ToShortDateString and
        /// DateTime.Parse follow the current culture.
        /// </summary>
        public static void UpdateSMSCount()
        {
            bool opened = AppHelpers.EnsureConnectionOpen();
            string reg = SMSCount.ToString() + Utils.SepCols[0] + LastCountDate.ToShortDateString();
            DataAccess.ExecuteNonQuery3("UPDATE adms_sms SET Description='" + reg + "' WHERE O=3");
            AppHelpers.CloseConnectionIfOpened(opened);
        }

        /// <summary>
        /// Interactive form: shows the outcome message in a box whether the send succeeded or
        /// failed.
        /// </summary>
        public static bool SendSMS(string to, string msg)
        {
            string msgResult;
            bool ret = SendSMS(to, msg, out msgResult);
            MessageBoxFa.Show(msgResult, LauncherSettings.WindowTitle, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
            return ret;
        }
        /// <summary>
        /// Checks run in order: system enabled, non-empty trimmed number and text, a panel chosen,
        /// and that panel present. Each failure returns false with a message and makes no request.
        /// </summary>
        public static bool SendSMS(string to, string msg, out string msgResult)
        {
            if (!Enable)
            {
                msgResult = "استفاده از سامانه پیامکی غیر فعال است.";
                return false;
            }

            to = to.Trim();
            msg = msg.Trim();

            if (to == "")
            {
                msgResult = "شماره تلفن همراه نامشخص است.";
                return false;
            }
            if (msg == "")
            {
                msgResult = "متن پیام نمی تواند خالی باشد.";
                return false;
            }

            if (PanelID < 0)
            {
                msgResult = "سامانه پیامکی تعریف نشده است.";
                return false;
            }

            SMSPanel panel = GetPanel(PanelID);
            if (panel == null)
            {
                msgResult = "سامانه پیامکی با مشخصات مورد نظر پیدا نشد.";
                return false;
            }

            string resStr;
            try
            {
                // SendPattern placeholders are {0} sender TelNumber, {1} recipient, {2} text, {3}
                // UserName, {4} Password and {5} ApiKey, each URL-escaped. A pattern with other
                // braces throws FormatException, which the catch below handles like a network
                // failure.
                string reqStr = string.Format(panel.SendPattern, Uri.EscapeDataString(TelNumber), Uri.EscapeDataString(to), Uri.EscapeDataString(msg), Uri.EscapeDataString(UserName), Uri.EscapeDataString(Password), Uri.EscapeDataString(ApiKey));
                WebRequest req = WebRequest.Create(reqStr);
                WebResponse response = req.GetResponse();
                System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream());
                resStr = sr.ReadToEnd();
            }
            catch (Exception e)
            {
                // Any failure here returns false. If the internet is reachable, the panel's result
                // function receives the exception message, so providers can map errors to their
                // own text. An "InternetError" result becomes a generic internet error that
                // includes the exception text.
                bool isConnected = Utils.IsConnectedtoInternet();
                if (isConnected)
                {
                    try
                    {
                        var methodInfo = CreateFunction(panel.ResultFunction, "MessageResult");
                        var del = (Func<string, string>)Delegate.CreateDelegate(typeof(Func<string, string>), methodInfo);
                        string result = del(e.Message);
                        msgResult = result;
                        if (result == "InternetError")
                            msgResult = "خطای اینترنت: " + e.Message;
                        return false;
                    }
                    catch
                    {
                        msgResult = "خطای اینترنت";
                        return false;
                    }
                }
                else
                {
                    msgResult = "عدم اتصال به اینترنت";
                    return false;
                }
            }
            // The result function is compiled again from source for every send and turns the raw
            // response body into "count:message" or a plain message.
            string res;
            try
            {
                var methodInfo = CreateFunction(panel.ResultFunction, "MessageResult");
                var del = (Func<string, string>)Delegate.CreateDelegate(typeof(Func<string, string>), methodInfo);
                res = del(resStr);
            }
            catch
            {
                msgResult = "پاسخ نامشخص است";
                return false;
            }
            // Splitting "2:Sent" gives count 2 and message "Sent". A plain "Sent" leaves count 0
            // and the message unchanged. "3:Done:ok" keeps only "Done". A non-numeric first part
            // leaves count 0.
            int count = 0;
            string[] rrr = res.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            if (rrr.Length > 1)
            {
                int.TryParse(rrr[0], out count);
                res = rrr[1];
            }

            // Only a positive count touches the stored counter, and each such send writes row O=3
            // at once.
            if (count > 0)
            {
                SMSCount += count;
                UpdateSMSCount();
            }
            // True means the result function ran without throwing, whatever the message text says.
            msgResult = res;
            return true;

        }

        /// <summary>
        /// Interactive section send: the results appear in message boxes, and the section's
        /// AutoSend flag is not checked.
        /// </summary>
        public static bool SendSectionSMS(int sec, string query, string[] fileds)
        {
            string msgResult;
            return SendSectionSMS(sec, query, fileds, out msgResult, false);
        }
        public static bool SendSectionSMS(int sec, string mobile, string text)
        {
            string msgResult;
            return SendSectionSMS(sec, mobile, text, out msgResult, false);
        }

        /// <summary>
        /// Appends each id directly to the query text, e.g. query "...WHERE ID=" with id 12 gives
        /// "...WHERE ID=12". Results come back in the order of ids; success flags are dropped.
        /// </summary>
        public static List<string> SendGroupAutoSectionSMS(int sec, string query, List<int> ids, string[] fileds)
        {
            List<string> msgResults = new List<string>();
            string msg = "";
            foreach (int id in ids)
            {
                SendAutoSectionSMS(sec, query + id, fileds, out msg);
                msgResults.Add(msg);
            }
            return msgResults;
        }
        /// <summary>
        /// Automatic variants fail unless the section allows AutoSend, and they show no message
        /// boxes.
        /// </summary>
        public static bool SendAutoSectionSMS(int sec, string query, string[] fileds, out string msgResult)
        {
            return SendSectionSMS(sec, query, fileds, out msgResult, true);
        }
        public static bool SendAutoSectionSMS(int sec, string mobile, string text, out string msgResult)
        {
            return SendSectionSMS(sec, mobile, text, out msgResult, true);
        }

        /// <summary>
        /// If the section or the query's Mobile value is missing, mobile and text are empty, and
        /// SendSMS then reports an empty number (if sending is enabled).
        /// </summary>
        static bool SendSectionSMS(int sec, string query, string[] fileds, out string msgResult, bool autoSend)
        {
            string mobile = "";
            string text = GetSMSText(sec, query, fileds, out mobile);
            return SendSectionSMS(sec, mobile, text, out msgResult, autoSend);
        }

        static bool SendSectionSMS(int sec, string mobile, string text, out string msgResult, bool autoSend)
        {
            // An unknown section number shows a box only in interactive mode; automatic mode just
            // returns the message.
            SMSSection s = Array.Find(LauncherSettings.SmsSections, (s1) => s1.ID == sec);
            if (s == null)
            {
                msgResult = "شماره بخش اشتباه است.";
                if (!autoSend)
                {
                    MessageBoxFa.Show(msgResult, LauncherSettings.WindowTitle, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                }
                return false;
            }

            if (autoSend && !s.AutoSend)
            {
                msgResult = "ارسال خودکار پیام مجاز نیست.";
                return false;
            }

            // Automatic mode uses the silent overload. Interactive mode lets SendSMS show the
            // result and returns an empty msgResult.
            if (autoSend)
            {
                return SendSMS(mobile, text, out msgResult);
            }

            msgResult = "";
            return SendSMS(mobile, text);
        }

        /// <summary>
        /// Runs the caller's query and uses only the first row. fileds[i] names the column for the
        /// section's i-th keyword, so fileds must line up with s.Keywords. For example, Keywords
        /// [1,4] and fileds ["FName","Amount"] turn "#Name# paid #Money#" into the FName text and
        /// the Amount value formatted as money.
        /// </summary>
        static string GetSMSText(int sec, string query, string[] fileds, out string mobile)
        {
            SMSSection s = Array.Find(LauncherSettings.SmsSections, (s1) => s1.ID == sec);
            if (s == null)
            {
                mobile = "";
                return "";
            }

            string res = s.Text;

            Utils.OpenConnection();
            OleDbCommand cmd = new OleDbCommand(query, DataAccess.MainConnection);
            OleDbDataReader DR = cmd.ExecuteReader();
            // The query must return a Mobile column; no row or an empty value ends early with
            // empty text and closes the reader and the connection.
            mobile = DR.Read() ? DR["Mobile"].ToString() : "";
            if (mobile == "")
            {
                DR.Close();
                DataAccess.MainConnection.Close();
                return "";
            }
            for (int i = 0; i < s.Keywords.Length; i++)
            {
                int j = s.Keywords[i];
                try
                {
                    switch (SMSDataTypes[j])
                    {
                        case SMSDataType.String:
                            res = res.Replace("#" + SMSKeywords[j] + "#", DR[fileds[i]].ToString());
                            break;
                        // Number and Money unbox to double, Date to DateTime and Time to int
                        // minutes, so the column must hold exactly that type.
                        case SMSDataType.Number:
                            res = res.Replace("#" + SMSKeywords[j] + "#", Utils.ToNumberString((double)DR[fileds[i]], false));
                            break;
                        case SMSDataType.Money:
                            res = res.Replace("#" + SMSKeywords[j] + "#", Utils.ToNumberString((double)DR[fileds[i]], true));
                            break;
                        case SMSDataType.Date:
                            res = res.Replace("#" + SMSKeywords[j] + "#", PersianDateHelper.FormatDisplayDate((DateTime)DR[fileds[i]]));
                            break;
                        case SMSDataType.Time:
                            res = res.Replace("#" + SMSKeywords[j] + "#", PersianDateHelper.FormatMinutesAsTime((int)DR[fileds[i]]));
                            break;
                    }
                }
                catch
                {
                    res = res.Replace("#" + SMSKeywords[j] + "#", "");
                }
            }
            DR.Close();
            DataAccess.MainConnection.Close();
            // The conversion covers the whole filled text, field values included, not only the
            // template.
            return PersianDateHelper.ToDisplayNumber(res);
        }

        /// <summary>
        /// Blank or empty data returns false and keeps the current Panels. Otherwise the list is
        /// cleared and rebuilt, and true is returned even if no row was usable.
        /// </summary>
        public static bool SetPanelsData(string data)
        {
            string[] rows = data.Split(Utils.SepRows, StringSplitOptions.RemoveEmptyEntries);
            if (rows.Length == 0) return false;
            Panels.Clear();
            foreach (string row in rows)
            {
                string[] cols = row.Split(Utils.SepCols, StringSplitOptions.None);
                // Rows with fewer than eight columns, or whose ID or Type does not parse, are
                // skipped without a message.
                if (cols.Length >= 8)
                {
                    try
                    {
                        SMSPanel p = new SMSPanel()
                        {
                            ID = int.Parse(cols[0]),
                            Provider = PersianDateHelper.ToDisplayNumber(cols[1]),
                            RegisterLink = PersianDateHelper.ToLatinDigits(cols[2]),
                            LogoLink = PersianDateHelper.ToLatinDigits(cols[3]),
                            Separator = cols[4],
                            Type = int.Parse(cols[5]),
                            SendPattern = cols[6],
                            ResultFunction = cols[7]
                        };
                        Panels.Add(p);
                    }
                    catch
                    {
                    }
                }

            }
            return true;

        }
        /// <summary>
        /// Compiles the source into a new in-memory assembly on every call and looks up the
        /// top-level class DynamicFunctions. Compile errors or a missing class throw, and a missing
        /// method gives null. Callers wrap this in try and bind the result as a static
        /// Func&lt;string,string&gt;, so the method must be public static, taking and returning a
        /// string.
        /// </summary>
        public static MethodInfo CreateFunction(string code, string method)
        {
            CSharpCodeProvider provider = new CSharpCodeProvider();
            CompilerResults results =
                provider.CompileAssemblyFromSource(new CompilerParameters(), code);
            Type type = results.CompiledAssembly.GetType("DynamicFunctions");
            return type.GetMethod(method);
        }
    }
}
