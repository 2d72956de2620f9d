/*
 * Drives card payments on several PC-connected payment terminals and stores their settings in an
 * OleDb table. A caller fills or loads a Pos, subscribes to ResultReceived and calls PosSend.
 * PosSend checks the connection type, currency and amount, then either launches an external
 * process that writes a result file or dispatches on DeviceID to a device-specific sender. Each
 * sender talks to its own library, socket or request file, mostly on a new thread. Every outcome,
 * including errors and the 60-second timer timeout, goes through CheckPosResult into the event,
 * while static members load, save and copy configurations and CurrentPos caches the default.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.IO.Ports;
using ValdaLor.Code;
using SSP1126.PcPos.BaseClasses;
using SSP1126.PcPos.Infrastructure;
using PosInterface;
using System.Threading;
using Newtonsoft.Json;
using AccountingData;
using StringTable;

namespace ValdaLor.Classes
{
    /// <summary>
    /// Implementing ITransactionDoneHandler lets the PCPos listener call OnFinish,
    /// OnTransactionDone, OnPosInquiryRequest and OnTitleRequest on this instance.
    /// </summary>
    public class Pos : ITransactionDoneHandler
    {
        public int ID;
        public string Name;
        public int PSPID;
        public int DeviceID;
        public int BankID;
        public string Terminal;
        public string Acceptor;
        public string IP;
        public string Com;
        /// <summary>
        /// PosSend requires IP for 1 and 3 and Com for 2 and 4, and rejects any other value. The
        /// senders treat 1 as direct network and 2 as direct serial; for devices 3 and 4, values 3
        /// or 4 select the kiosk variants.
        /// </summary>
        public int ConType;
        /// <summary>
        /// Only matters for device 1: a value above 1 sends the payment through an external process
        /// instead of the in-process library. Devices 3 and 4 always act as if it were 1.
        /// </summary>
        public int MethodID;
        /// <summary>
        /// Stored as an integer column and written only on Insert.
        /// </summary>
        public int Default;
        public bool Status;
        /// <summary>
        /// Result file name chosen for the external-process path; watcher_Changed reads it and then
        /// deletes it.
        /// </summary>
        public string OutputFile;
        public delegate void ResultReceivedHandler(string res);
        /// <summary>
        /// Raised by CheckPosResult, often from a worker thread started by a device sender, so
        /// subscribers that touch controls must marshal to the UI thread themselves.
        /// </summary>
        public event ResultReceivedHandler ResultReceived;
        /// <summary>
        /// Shared by all instances and filled lazily from GetDefault by the parameterless
        /// CreateCopy.
        /// </summary>
        public static Pos CurrentPos;
        public static bool HasInitPos = false;
        public static string[] MethodList = new string[] { "Sadad", "BehPardakht" };
        /// <summary>
        /// IDs here match the cases in SendPosMessage; IDs 7 and 8 carry the same name but go to
        /// different senders.
        /// </summary>
        public static PosDevice[] PosDeviceList = new PosDevice[]
        {
            new PosDevice(1,"Dej"),
            new PosDevice(2,"Ray"),
            new PosDevice(3,"Shetab"),
            new PosDevice(4,"Azarakhsh"),
            new PosDevice(5,"Parsian"),
            new PosDevice(6,"Top"),
            new PosDevice(7,"ZP"),
            new PosDevice(8,"ZP")//Kiosk
        };
        /// <summary>
        /// Shared by all instances; it cycles 0 to 9, so at most ten distinct output file names are
        /// used.
        /// </summary>
        private static int _outputFilesCounter;
        private PcPosFactory _sspPos;
        private PCPos _pcpos;
        private TerminalLink.TerminalClient _azarakhshPos;
        /// <summary>
        /// Fires after 60 seconds without a result, and Pos_Tick then reports an empty result as a
        /// timeout. Only the external-process path and device 4's senders start it; CheckPosResult
        /// stops it.
        /// </summary>
        private System.Windows.Forms.Timer _posTimer;
        private System.IO.FileSystemWatcher _watcher;
        /// <summary>
        /// Both paths point at the same kiosk folder under the startup directory: requests are
        /// written there and responses are watched for there.
        /// </summary>
        private string outputPath = Application.StartupPath + @"\\kiosk\";
        private string inputPath = Application.StartupPath + @"\\kiosk\";
        private System.IO.FileSystemWatcher _watcherKiosk;
        public Pos()
            : this(0, "")
        {
        }
        /// <summary>
        /// Every instance, including copies and rows read from the database, builds its own timer,
        /// vendor clients and a PCPos listener on port 17000 registered with this object.
        /// </summary>
        public Pos(int id, string name)
        {
            ID = id;
            Name = name;

            _posTimer = new System.Windows.Forms.Timer();
            _posTimer.Interval = 60000;
            _posTimer.Tick += new EventHandler(Pos_Tick);

            _sspPos = new PcPosFactory();
            _sspPos.PosResultReceived += new SSPPosResultReceivedDelegate(_sspPos_PosResultReceived);

            // The listener starts here so callbacks can reach this instance before the first
            // payment; BehPardakhtPcPos replaces it on each sale.
            _pcpos = new PCPos(17000);
            _pcpos.ListenPos(this);

            _azarakhshPos = new TerminalLink.TerminalClient();
            _azarakhshPos.AttachResponseHandler(new TerminalLink.TerminalClient.ResponseCallback(pc_pos_azarakhsh_CallBackReult));
        }
        /// <summary>
        /// Returns a fresh instance with the default device's settings, loading the default from
        /// the database on first use. If no default exists, an empty Pos with ID 0 and a blank name
        /// comes back. Acceptor, OutputFile and event subscribers are not carried over.
        /// </summary>
        public static Pos CreateCopy()
        {
            if (CurrentPos == null)
            {
                CurrentPos = GetDefault();
            }

            // When GetDefault found no row, CurrentPos stays null, so the next call queries the
            // database again.
            if (CurrentPos == null)
            {
                return new Pos();
            }
            else
            {
                Pos pos = new Pos()
                {
                    ID = CurrentPos.ID,
                    Name = CurrentPos.Name,
                    MethodID = CurrentPos.MethodID,
                    PSPID = CurrentPos.PSPID,
                    DeviceID = CurrentPos.DeviceID,
                    ConType = CurrentPos.ConType,
                    IP = CurrentPos.IP,
                    Com = CurrentPos.Com,
                    Terminal = CurrentPos.Terminal,
                    BankID = CurrentPos.BankID,
                    Default = CurrentPos.Default,
                    Status = CurrentPos.Status,
                };

                return pos;
            }
        }
        /// <summary>
        /// Copies the same settings as the parameterless overload, taken from the given instance;
        /// pos must not be null.
        /// </summary>
        public static Pos CreateCopy(Pos pos)
        {
            Pos item = new Pos()
            {
                ID = pos.ID,
                Name = pos.Name,
                MethodID = pos.MethodID,
                PSPID = pos.PSPID,
                DeviceID = pos.DeviceID,
                ConType = pos.ConType,
                IP = pos.IP,
                Com = pos.Com,
                Terminal = pos.Terminal,
                BankID = pos.BankID,
                Default = pos.Default,
                Status = pos.Status,
            };

            return item;
        }
        /// <summary>
        /// Single exit for every outcome: stops the timeout timer, then raises ResultReceived. With
        /// no subscriber the result is dropped. Empty input, as from a timeout, is passed on as an
        /// empty string without cleaning.
        /// </summary>
        private void CheckPosResult(string result)
        {
            _posTimer.Stop();
            if (ResultReceived != null)
                if (string.IsNullOrEmpty(result))
                    ResultReceived("");
                else
                {
                    var cleanResult = CleanPosResult(result);
                    ResultReceived(cleanResult);
                }
        }
        /// <summary>
        /// Lower-cases the text and, when "message" occurs, keeps from five characters past where
        /// it starts up to the first following "}", then trims. Text without "message" is only
        /// lower-cased and trimmed, e.g. " OK " becomes "ok".
        /// </summary>
        private string CleanPosResult(string result)
        {
            result = result.ToLower();
            int pos = result.IndexOf("message");
            if (pos >= 0)
            {
                result = result.Substring(pos + 5);
                pos = result.IndexOf("}");
                if (pos >= 0)
                    result = result.Substring(0, pos);
            }
            return result.Trim();
        }
        private void Pos_Tick(object sender, EventArgs e)
        {
            CheckPosResult("");
        }
        /// <summary>
        /// Entry point for a sale. Checks that the field ConType needs is set, that serial ports
        /// exist for serial types, and that the configured currency is one of the two accepted
        /// values. Each failure is reported through CheckPosResult and nothing is sent.
        /// </summary>
        public void PosSend(double price)
        {
            if (ConType == 1 || ConType == 3)
            {
                if (String.IsNullOrEmpty(IP))
                {
                    CheckPosResult("Установите поле IP");
                    return;
                }
            }
            else if (ConType == 2 || ConType == 4)
            {
                if (String.IsNullOrEmpty(Com))
                {
                    CheckPosResult("Установите поле Com");
                    return;
                }
                // Only checks that the machine has some serial port, not that Com is one of them.
                if (SerialPort.GetPortNames().Length == 0)
                {
                    CheckPosResult("Устройство POS обнаружено");
                    return;
                }
            }
            else
            {
                CheckPosResult("не удается получить тип соединения");
                return;
            }

            if (Utils.DisplayData.Currency != "تومان" && Utils.DisplayData.Currency != "ریال")
            {
                CheckPosResult("شناسایی وجود ندارد.لطفا تنظیمات سیستم را بررسی کنید");
                return;
            }

            // Amounts in the first accepted currency are scaled by ten before sending, so 1500
            // becomes 15000.
            if (Utils.DisplayData.Currency == "تومان")
            {
                price = price * 10;
            }

            // A negative price asks for a connection test. Devices 1, 4 and 7 keep it because
            // their senders branch on an amount below zero; every other device gets 10000 instead.
            // The test is price <= -1, so a value such as -0.5 is not replaced.
            if (price <= -1 && DeviceID != 1 && DeviceID != 4 && DeviceID != 7)
            {
                price = 10000;
            }

            // Devices 3 and 4 always use method 1, so only device 1 can reach the external-process
            // branch.
            int methodID = DeviceID == 3 || DeviceID == 4 ? 1 : MethodID;
            if (methodID > 1 && DeviceID == 1)
            {
                // Picks the next of ten rotating names, e.g. a counter of 9 gives
                // POSOutputFile9.txt and wraps the counter to 0.
                OutputFile = String.Format("POSOutputFile{0}.txt", _outputFilesCounter);
                _outputFilesCounter = (_outputFilesCounter + 1) % 10;

                PosNonSellerSend(price, "");
            }
            else
                SendPosMessage(price);
        }
        /// <summary>
        /// Dispatches on DeviceID to that device's sender. An ID outside 1 to 8, or a ConType the
        /// device does not handle (such as 4 for device 3), sends nothing and raises no result.
        /// </summary>
        private void SendPosMessage(double price)
        {
            switch (DeviceID)
            {
                case 1: //Dej Seller
                    DejPcPos(price);
                    break;
                case 2: //BehPardakht
                    BehPardakhtPcPos(price);
                    break;
                case 3://Shetab Seller
                    if (ConType == 1 || ConType == 2)
                        ShetabSellerPcPos(price);
                    else if (ConType == 3)
                        ShetabSellerPcPos_TCP_IP_KIOSK(price);
                    break;
                case 4://Azarakhsh
                    if (ConType == 1 || ConType == 2)
                        AzarakhshSellerPcPos(price);
                    else if (ConType == 3 || ConType == 4)
                        AzarakhshSellerPcPos_TCP_IP(price);
                    break;
                case 5://Parsian
                    ParsianSellerPcPos(price);
                    break;
                case 6://Top
                    TopSellerPcPos(price);
                    break;
                case 7://Zarinpal
                    ZarinpalSellerPcPos(price);
                    break;
                case 8://ZarinpalKiosk
                    ZarinpalKioskSellerPcPos(price);
                    break;
            }
        }
        /// <summary>
        /// Runs an external program with the settings as key=value arguments and waits for it to
        /// write OutputFile. Empty Terminal, IP and Com are filled with fallback values first, and
        /// those values stay on the instance afterwards.
        /// </summary>
        private void PosNonSellerSend(double amount, string printRecords)
        {
            if (string.IsNullOrEmpty(Terminal))
                Terminal += "88780378";
            if (string.IsNullOrEmpty(IP))
                IP += "127.0.0.1";
            if (string.IsNullOrEmpty(Com))
                Com += "com1";

            // The watcher is attached before the process starts so the file write is not missed;
            // it watches the executable's folder for exactly OutputFile. A new watcher is created
            // on every call.
            _watcher = new System.IO.FileSystemWatcher();
            _watcher.Path = Path.GetDirectoryName(Application.ExecutablePath);
            _watcher.Filter = Path.GetFileName(OutputFile);
            _watcher.EnableRaisingEvents = true;
            _watcher.Changed += new FileSystemEventHandler(watcher_Changed);

            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = printRecords;
            p.StartInfo.Arguments = String.Format("pspid={0} devicetype={1} terminalid={2} conntype={3} portip={4} com={5} amount={6} outputfilename={7}", PSPID, DeviceID, Terminal, ConType, IP, Com, amount, OutputFile);
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            try
            {
                p.Start();
            }
            catch (Exception ex)
            {
                CheckPosResult(ex.Message);
                return;
            }
            // Starts only after a successful launch; if the file never changes, the tick reports
            // an empty result after 60 seconds.
            _posTimer.Start();
        }
        /// <summary>
        /// Fires when OutputFile changes. Reads it (relative to the current directory) with one
        /// character removed throughout, reports the text or the read error, then deletes the file
        /// so the next run starts without it. Changed can fire more than once per write, and each
        /// firing raises its own result.
        /// </summary>
        private void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            string res = "";
            try
            {
                var fileStream = new StreamReader(OutputFile);
                res = fileStream.ReadToEnd().Replace("و", "");
                fileStream.Close();
            }
            catch (Exception err)
            {
                res = err.Message;
            }
            finally
            {
                _posTimer.Stop();
                CheckPosResult(res);
                try { File.Delete(OutputFile); }
                catch { }
            }
        }
        /// <summary>
        /// Splits "host:port" into host and port, e.g. "host:1024" gives ["host","1024"]. Text
        /// without a colon yields a one-element array, so callers test Length &gt; 1 before using a
        /// port and otherwise apply their own default.
        /// </summary>
        private string[] GetIPPort(string ip)
        {
            if (!IP.Contains(":"))
                return new string[] { ip };
            else
                return ip.Split(':');
        }
        /// <summary>
        /// In-process path for device 1: sets LAN or COM only for ConType 1 or 2, initialises the
        /// library synchronously, then runs the request on a new thread. Results come back through
        /// _sspPos_PosResultReceived.
        /// </summary>
        private void DejPcPos(double amount)
        {
            if (ConType == 1)
            {
                _sspPos.SetLan(IP);
            }
            else
                if (ConType == 2)
            {
                _sspPos.SetCom(Com);
            }

            _sspPos.Initialization(ResponseLanguage.Farsi, 3, AsyncType.Sync_Task);
            Thread newThread = new Thread(() =>
            {
                // A negative amount runs a connection test instead of a purchase.
                if (amount < 0)
                    _sspPos.ConnectionTest();
                else
                    _sspPos.PcStarterPurchase(amount.ToString(StringLookup.GetString(2392)), "", "", "", "", "", "", -1, null, -1L);
            });
            newThread.Start();
        }
        private void _sspPos_PosResultReceived(PosResult Results)
        {
            CheckPosResult(Results.ResponseDescription);
        }
        /// <summary>
        /// Replaces the listener with a new PCPos on the port given in IP, or 17000, and registers
        /// this object for callbacks. It then starts an asynchronous payment whose outcomes arrive
        /// through OnFinish and OnTransactionDone.
        /// </summary>
        private void BehPardakhtPcPos(double amount)
        {
            string[] IPPORT = GetIPPort(IP);
            if (IPPORT.Length > 1)
                _pcpos = new PCPos(int.Parse(IPPORT[1]));
            else
                _pcpos = new PCPos(17000);

            _pcpos.ListenPos(this);

            // ConType values other than 1 and 2 initialise neither link.
            if (ConType == 1)
                _pcpos.InitLAN(IPPORT[0]);
            else
                if (ConType == 2)
                _pcpos.InitSerial(Com, 115200);

            // The amount is sent in its default string form, e.g. 15000 becomes "15000".
            _pcpos.DoASyncPayment(amount.ToString(), "", "", DateTime.Now, this);

        }
        /// <summary>
        /// Library callback; the message is reported with a prefix and, like every non-empty
        /// result, lower-cased by CleanPosResult.
        /// </summary>
        public void OnFinish(string message)
        {
            CheckPosResult("OnFinish : " + message);
        }
        /// <summary>
        /// Called when the terminal asks for an inquiry. Points the listener at the requesting
        /// address, starts another payment with the received data in the amount argument, then
        /// reports what arrived.
        /// </summary>
        public void OnPosInquiryRequest(string data, string ip)
        {
            _pcpos.InitLAN(ip);
            _pcpos.DoASyncPayment(data, "", "bank_behpardakht", DateTime.Now, this);
            CheckPosResult("OnPosInquiryRequest : IP=" + ip + "Data=" + data);
        }
        /// <summary>
        /// Supplies fixed title settings to the library: the title text, with a minimum of 3 and a
        /// maximum of 6 characters.
        /// </summary>
        public PosInquiryTitleResponseModel OnTitleRequest()
        {
            return new PosInquiryTitleResponseModel()
            {
                Title = "FCC",
                MinimumCharacter = 3,
                MaximumCharacter = 6
            };
        }
        public void OnTransactionDone(TransactionResult result)
        {
            // The result object is concatenated through its ToString.
            CheckPosResult(@"OnTransactionDone : " + result);
        }
        /// <summary>
        /// Device 6: on a new thread, opens a network client (default port 7000) for ConType 1 or a
        /// serial client otherwise. It runs a synchronous sale and maps a null reply, an error
        /// reply or success to a message.
        /// </summary>
        private void TopSellerPcPos(double amount)
        {
            Thread newThread = new Thread(() =>
            {
                PcPosClassLibrary.PCPOS pc_pos;
                if (ConType == 1)
                {
                    string[] IPPORT = GetIPPort(IP);
                    pc_pos = new PcPosClassLibrary.PCPOS(IPPORT.Length > 1 ? int.Parse(IPPORT[1]) : 7000, IPPORT[0]);
                }
                else
                    pc_pos = new PcPosClassLibrary.PCPOS(Com);
                try
                {
                    // The cast drops any fraction, e.g. 15000.7 is sent as 15000.
                    PcPosClassLibrary.RecievedData res = pc_pos.SyncSale((long)amount);
                    if (res == null)
                    {
                        CheckPosResult("خطا در انجام عملیات بانکی پوز");
                    }
                    else if (res.HasError)
                    {
                        CheckPosResult(res.ErrorMessage);
                    }
                    else
                    {
                        CheckPosResult("عملیات موفقیت آمیز");
                    }
                    pc_pos.Close();
                }
                catch (Exception e1)
                {
                    CheckPosResult(e1.Message);
                }
            });
            newThread.Start();
        }
        /// <summary>
        /// Direct path for device 3, run on a new thread with a 60-second receive timeout. Uses
        /// network for ConType 1 (default port 1024) and serial at 9600 baud otherwise, runs a
        /// debit, and turns its return code into text through GetResult.
        /// </summary>
        private void ShetabSellerPcPos(double amount)
        {
            Thread newThread = new Thread(() =>
            {
                POS_PC_v3.Transaction.Connection conn = new POS_PC_v3.Transaction.Connection();

                conn.POSPC_TCPCOMMU_SocketRecTimeout = 60000;

                if (ConType == 1)//IP
                {
                    conn.CommunicationType = StringLookup.GetString(671752);

                    string[] IPPORT = GetIPPort(IP);
                    conn.POS_IP = IPPORT[0];
                    conn.POS_PORTtcp = IPPORT.Length > 1 ? int.Parse(IPPORT[1]) : 1024;
                }
                else//Com
                {
                    conn.CommunicationType = StringLookup.GetString(671768);
                    conn.PC_PORT_Name = Com;
                    conn.PC_PORT_BaudRate = 9600;
                }
                try
                {
                    POS_PC_v3.Transaction trans = new POS_PC_v3.Transaction(conn);
                    POS_PC_v3.Result result_Dll = trans.Debits_Goods_And_Service("", "", "", amount.ToString(), "", "", "");
                    CheckPosResult(GetResult(result_Dll.ReturnCode.ToString()));
                }
                catch (Exception pe)
                {
                    CheckPosResult(pe.Message);
                }
            });
            newThread.Start();
        }
        /// <summary>
        /// Handles the kiosk response file and stops the timer. Reports "True" if the file contains
        /// "true" in any case, otherwise the text before the first "&lt;/message&gt;", or the whole
        /// text when that tag is absent; e.g. "declined&lt;/message&gt;" gives "declined". The file
        /// is deleted afterwards whatever happened.
        /// </summary>
        private void onWatcherChanged(object sender, FileSystemEventArgs e)
        {
            _posTimer.Stop();
            try
            {
                string str;
                try
                {
                    StreamReader streamReader = new StreamReader(e.FullPath);
                    str = streamReader.ReadToEnd();
                    streamReader.Close();
                    if (str.ToLower().Contains("true"))
                    {
                        CheckPosResult("True");
                    }
                    else
                    {
                        int num = str.ToLower().IndexOf("</message>");
                        if (num < 0)
                        {
                            num = str.Length;
                        }
                        CheckPosResult(str.Substring(0, num));
                    }
                }
                catch (Exception exception)
                {
                    str = exception.Message;
                    CheckPosResult(str);
                }
            }
            finally
            {
                try
                {
                    File.Delete(e.FullPath);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Device 7: builds a fresh client per call, using network (default port 1362) for ConType
        /// 1 or serial for ConType 2, and sends on a new thread. Replies arrive through the
        /// registered response handler.
        /// </summary>
        private void ZarinpalSellerPcPos(double amount)
        {
            PosTerminal.TerminalClient device = new PosTerminal.TerminalClient();
            if (ConType == 1)
            {
                device.SetTransport(PosTerminal.TerminalClient.TransportKind.Network);
                string[] IPPORT = GetIPPort(IP);
                if (IPPORT.Length > 1)
                {
                    device.SetHost(IPPORT[0]);
                    device.SetPort(int.Parse(IPPORT[1]));
                }
                else
                {
                    device.SetHost(IPPORT[0]);
                    device.SetPort(1362);
                }
            }
            else
                if (ConType == 2)
            {
                device.SetTransport(PosTerminal.TerminalClient.TransportKind.Serial);
                device.SetPortName(Com);
            }
            device.Amount = amount.ToString();
            device.AddResponseHandler(new PosTerminal.TerminalClient.ResponseHandler(ZarinpalResultReceived));
            Thread newThread = new Thread(() =>
            {
                // For a negative amount the amount text is replaced with a lookup-table string
                // before sending.
                if (amount < 0)
                {
                    device.Amount = StringLookup.GetString(672138);
                    device.Send();
                }
                else
                    device.Send();
            });
            newThread.Start();
        }
        private void ZarinpalResultReceived(string result)
        {
            CheckPosResult(result);
        }
        /// <summary>
        /// Turns a numeric response code into a message. Text that is not an integer gets one fixed
        /// message, 100 gets another, and each listed code its own. Any other number, such as 0 or
        /// 135, gets the final fallback message.
        /// </summary>
        private string GetResult(string result)
        {
            int resultNumber;
            if (!int.TryParse(result, out resultNumber))
                return "نامشخص";
            if (resultNumber == 100)
                return "پذیرفته شده";

            // Keys and messages are paired by position, 51 of each, so key 110 at index 9 returns
            // the tenth message. Adding a code means inserting into both arrays at the same index.
            int[] resultKeys = new int[] { 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 120, 121, 122, 123, 124, 125, 126, 127, 128, 129, 130, 131, 132, 133, 134, 161, 162, 163, 164, 165, 166, 167, 168, 169, 170, 171, 172, 173, 174, 175, 176, 200 };
            string[] resultValues = new string[] {
                "به علت بروز مشکل",
                "اعتبار کارت به پایان رسیده",
                "تراکنش نامعتبر است",
                "کارت نامعتبر است",
                "به علت بروز مشکل",
                "تراکنش کنسل شده است",
                "امکان سند خوردن تراکنش وجود ندارد",
                "رمز کارت 3 مرتبه اشتباه وارد شده است در نتیجه کارت غیر فعال خواهد شد",
                "تاریخ انقضای کارت گذشته است",
                "موجودی کافی نیست",
                "رمز کارت نامعتبر است",
                "دفعات برداشت وجه بیش از حد مجاز است",
                "کارت نامعتبر است",
                "دسترسی به حسابی که از مبدا حساب تراکنش مالی است امکان پذیر نمی باشد",
                "دسترسی به حسابی که به عنوان مبدا حساب تراکنش مالی است امکان پذیر نمی باشد",
                "کارت نامعتبر است",
                "تراکنش ناموفق است",
                "کارت نامعتبر است",
                "تراکنش ناموفق است",
                "تراکنش ناموفق است",
                "تراکنش ناموفق است",
                "شماره کارت نامعتبر است",
                "تراکنش ناموفق است",
                "تراکنش ناموفق است",
                "تراکنش ناموفق است",
                "تراکنش ناموفق است",
                "تراکنش ناموفق است",
                "تراکنش ناموفق است",
                "کارت نامعتبر است",
                "کلید های تولید MAC و رمز کارت هماهنگ نمی باشند",
                "کلید های تولید MAC هماهنگ نمی باشند",
                "کلید رمز کارت هماهنگ نمی باشند",
                "کارت نامعتبر است",
                "تراکنش ناموفق است",
                "تراکنش قبلا برگشت شده است",
                "کارت غیرفعال است",
                "سقف برداشت وجه رعایت نشده،مجوز استفاده از این سرویس به پرداخت کننده داده نشده است",
                "رمز دوم کارت مشتری پنج مرتبه اشتباه وارد شده است در نتیجه\nکارت غیر فعال خواهد شد",
                "دسترسی به حساب دلخوا امکان پذیر نمی باشد",
                "کارت نامعتبر است",
                "به علت مشکل در شبکه امکان پردازش تراکنش وجود ندارد",
                "تراکنش ناموفق است",
                "تراکنش ناموفق است",
                "تراکنش ناموفق است",
                "کارت متعلق به بانک پاسارگاد است لذا شرایط مسدودسازی پین وجود ندارد",
                "کارت متعلق به بانک پاسارگاد است لذا عملیات تغییر رمز موفقت آمیز نمی باشد",
                "سقف مبلغ روزانه برداشت وجه رعایت نشده است امکان برداشت وجه وجود ندارد",                
                "صدور مثنی امکان پذیر نمی باشد",
                "پرداخت قبض از طریق دستگاه پوز به دلیل عدم دریافت جواب استعلام از مرجع مربوطه میسر نکی باشد",
                "کد شماره برگشت مورد نظر وجود ندارد",
                "عدم دسترسی به سیستم هسته و سوئیچ پرداختی"
            };

            for (int i = 0; i < resultKeys.Length; i++)
            {
                if (resultKeys[i] == resultNumber)
                    return resultValues[i];
            }

            return "در حال پردازش";
        }
        /// <summary>
        /// Direct path for device 4 using the shared client: starts the timeout timer, sets TCP
        /// (default port 1362) or serial mode, and stores the amount. On a new thread it tests the
        /// connection for a negative amount and otherwise sends the request; replies come through
        /// pc_pos_azarakhsh_CallBackReult.
        /// </summary>
        private void AzarakhshSellerPcPos(double amount)
        {
            _posTimer.Start();
            if (ConType == 1)
            {
                _azarakhshPos.SetMode(TerminalLink.TerminalClient.ConnectionMode.Tcp);
                string[] IPPORT = GetIPPort(IP);
                if (IPPORT.Length > 1)
                {
                    _azarakhshPos.SetIpAddress(IPPORT[0]);
                    _azarakhshPos.SetTcpPort(int.Parse(IPPORT[1]));
                }
                else
                {
                    _azarakhshPos.SetIpAddress(IPPORT[0]);
                    _azarakhshPos.SetTcpPort(1362);
                }
            }
            else
                if (ConType == 2)
            {
                _azarakhshPos.SetMode(TerminalLink.TerminalClient.ConnectionMode.Serial);
                _azarakhshPos.SetPortName(Com);
            }
            _azarakhshPos.Amount = amount.ToString();
            Thread newThread = new Thread(() =>
            {
                if (amount < 0)
                {
                    if (_azarakhshPos.TestConnection())
                        CheckPosResult(StringLookup.GetString(671962));
                    else
                        CheckPosResult(StringLookup.GetString(671988));
                }
                else
                    _azarakhshPos.SendRequest();
            });
            newThread.Start();
        }
        
        /// <summary>
        /// Ignores its argument and reads the shared client's last response. The transaction
        /// response code is parsed (0 if it is not numeric), and the client's text for that code is
        /// reported.
        /// </summary>
        void pc_pos_azarakhsh_CallBackReult(string operationResult)
        {
            int operationNo = 0;
            int.TryParse(_azarakhshPos.GetResponse().GetTrxnResp(), out operationNo);
            CheckPosResult(_azarakhshPos.GetResponse().ResponseText(operationNo));
        }
        /// <summary>
        /// Device 5: runs ParsianSaleTransaction on a new thread.
        /// </summary>
        private void ParsianSellerPcPos(double amount)
        {
            Thread newThread = new Thread(() => ParsianSaleTransaction(amount));
            newThread.Start();
        }
        /// <summary>
        /// Builds a sale with TCP settings (default port 8888) for ConType 1 or a COM port
        /// otherwise. Runs it synchronously and reports its status text or the exception message.
        /// </summary>
        void ParsianSaleTransaction(double amount)
        {
            Sadad.PcPos.Core.PcPosBusiness business;
            if (ConType == 1)
            {
                string[] IPPORT = GetIPPort(IP);
                business = new Sadad.PcPos.Core.PcPosBusiness()
                {
                    Amount = amount.ToString(),
                    ConnectionType = Sadad.PcPos.Core.PcPosConnectionType.TCP,
                    Ip = IPPORT[0],
                    Port = IPPORT.Length > 1 ? int.Parse(IPPORT[1]) : 8888
                };
            }
            else
            {
                business = new Sadad.PcPos.Core.PcPosBusiness()
                {
                    Amount = amount.ToString(),
                    ConnectionType = Sadad.PcPos.Core.PcPosConnectionType.COM,
                    ComPortName = Com
                };
            }
            try
            {
                Sadad.PcPos.Core.PosResult res_SadadDLL = business.SyncSaleTransaction();
                CheckPosResult(res_SadadDLL.PcPosStatus);
            }
            catch (Exception pe)
            {
                CheckPosResult(pe.Message);
            }
        }        
        /// <summary>
        /// Kiosk path for device 4 (ConType 3 or 4): starts the timer and writes the request file
        /// on a new thread. If no response file arrives within 60 seconds, an empty result is
        /// reported.
        /// </summary>
        private void AzarakhshSellerPcPos_TCP_IP(double amount)
        {
            _posTimer.Start();
            Thread newThread = new Thread(()=> AzarakhshKioskRequest(amount));
            newThread.Start();
        }
        /// <summary>
        /// Names the exchange after the current time, formatted with a lookup-table pattern, and
        /// watches the kiosk folder for a file with that name. It then writes an XML request to a
        /// file named with a lookup-table prefix plus the same name. The watcher is set up first so
        /// an early response is not missed.
        /// </summary>
        private void AzarakhshKioskRequest(double amount)
        {
            try
            {
                string str = string.Concat("", DateTime.Now.ToString(StringLookup.GetString(283716)), "");

                _watcherKiosk = new System.IO.FileSystemWatcher();
                _watcherKiosk.Path = outputPath;
                _watcherKiosk.Filter = Path.GetFileName(str);
                _watcherKiosk.EnableRaisingEvents = true;
                _watcherKiosk.Changed += new FileSystemEventHandler(onWatcherChanged);

                string XmlInput = "<Business><Amount>" + amount.ToString() + "</Amount>";
                // Request type 3 carries host and port (default 1024) for the network types;
                // anything else sends type 2 with the COM port.
                if (ConType == 1 || ConType == 3)
                {
                    XmlInput += "<RequestType>3</RequestType>";

                    string[] IPPORT = GetIPPort(IP);
                    if (IPPORT.Length > 1)
                    {
                        XmlInput += "<IPTCP>" + IPPORT[0] + "</IPTCP>";
                        XmlInput += "<Port>" + IPPORT[1] + "</Port>";
                    }
                    else
                    {
                        XmlInput += "<IPTCP>" + IP + "</IPTCP>";
                        XmlInput += "<Port>1024</Port>";
                    }
                }
                else
                {
                    XmlInput += "<RequestType>2</RequestType>";
                    XmlInput += "<PCPosComPort>" + Com + "</PCPosComPort>";
                }

                StreamWriter str1 = new StreamWriter(inputPath + StringLookup.GetString(6798) + str);
                str1.Write(XmlInput);
                str1.Close();
            }
            catch (Exception exception)
            {
                CheckPosResult(exception.Message);
                return;
            }
        }
        /// <summary>
        /// Kiosk path for device 3 with ConType 3: runs the socket exchange on a new thread.
        /// </summary>
        private void ShetabSellerPcPos_TCP_IP_KIOSK(double amount)
        {
            Thread newThread = new Thread(() => TCP_IP_Shetab(amount));
            newThread.Start();
        }
        /// <summary>
        /// Opens a TCP connection to IP (default port 1024), sends a small JSON sale request as
        /// ASCII, and waits up to 180 seconds for one read. The reply is parsed as a string
        /// dictionary and its ResponseCode goes through GetResult; a missing ResponseCode gives an
        /// empty string, which GetResult treats as not numeric.
        /// </summary>
        private void TCP_IP_Shetab(double amount)
        {
            System.Net.Sockets.TcpClient Client = null;
            try
            {
                System.Net.ServicePointManager.Expect100Continue = false;
                Byte[] bytes = new Byte[10025];

                string[] IPPORT = GetIPPort(IP);
                if (IPPORT.Length > 1)
                    Client = new System.Net.Sockets.TcpClient(IPPORT[0], int.Parse(IPPORT[1]));
                else
                    Client = new System.Net.Sockets.TcpClient(IPPORT[0], 1024);

                // اتصال 
                if (!Client.Connected)
                {
                    // In this branch a message box is shown and no result is raised.
                    MessageBox.Show("مشکل در اتصال دريافت پاسخ وجود دارد");
                    return;
                }

                System.Net.Sockets.NetworkStream stream = Client.GetStream();
                string input = "";
                // An amount of 15000 produces
                // {"RequestType":"TCPSaleWitoutPrint","Amount":"15000"}.
                input += "{\"RequestType\":\"TCPSaleWitoutPrint\"";
                input += ",\"Amount\":\"" + amount.ToString() + "\"";
                input += "}";

                Byte[] data = System.Text.Encoding.ASCII.GetBytes(input);

                // ارسال ديتا به سوکت
                stream.Write(data, 0, data.Length);
                stream.ReadTimeout = 180000;

                // دريافت پاسخ سوکت
                Int32 e = stream.Read(bytes, 0, bytes.Length);
                var result = System.Text.Encoding.UTF8.GetString(bytes);
                Dictionary<string, string> results = JsonConvert.DeserializeObject<Dictionary<string, string>>(result);

                string resultMessage = "";
                foreach (var item in results)
                {
                    if (item.Key == "ResponseCode")
                        resultMessage = item.Value;
                }

                CheckPosResult(GetResult(resultMessage));
                Client.Close();
            }
            catch
            {
                // Any failure, from connecting to parsing, is reported as one fixed connection
                // message and the client is closed; the exception text is not passed on.
                try
                {
                    CheckPosResult("ارتباط با پوز برقرار نشد لطفا پوز و دستگاه را بررسی بفرمائید");
                    try { Client?.Close(); } catch { }
                }
                catch { }
            }
        }
        /// <summary>
        /// Device 8: on a new thread, sets up network (default port 8020) or serial at 115200 baud,
        /// each with a 60-second timeout. Sends a request carrying Terminal and the amount, and
        /// maps the send result code to a lookup-table message.
        /// </summary>
        private void ZarinpalKioskSellerPcPos(double amount)
        {
            Thread newThread = new Thread(() =>
            {
                VPCPOS.clsCommunication communication;
                if (ConType == 1)
                {
                    string[] IPPORT = GetIPPort(IP);
                    communication = new VPCPOS.clsCommunication()
                    {
                        ConnType = 1,
                        TimeOut = 60,
                        IPAddress = IPPORT[0],
                        IPPort = IPPORT.Length > 1 ? int.Parse(IPPORT[1]) : 8020
                    };
                }
                else
                {
                    // In serial mode Com must hold a bare number such as "3", because int.Parse
                    // reads it before the try block.
                    communication = new VPCPOS.clsCommunication()
                    {
                        ConnType = 0,
                        TimeOut = 60,
                        BaundRate = 115200,
                        PortNumber = int.Parse(Com)
                    };
                }
                try
                {
                    VPCPOS.clsMessage message = new VPCPOS.clsMessage()
                    {
                        CancelTimeout = 60,
                        crequest = new VPCPOS.clsrequests()
                        {
                            msgTyp = default(VPCPOS.clsMessage.MsgType),
                            bankId = 1,
                            POSSerialEnable = false,
                            POSSerialData = "",
                            terminalID = Terminal,
                            amount = amount.ToString(),
                            printStr = ""
                        }
                    };
                    int sendResult = message.SendMessage(1);
                    // A result of 0 returns without raising any result, and this path starts no
                    // timer, so subscribers hear nothing in that case.
                    if (sendResult == 0)
                        return;

                    string resultMessage = "";
                    switch (sendResult)
                    {
                        case 1:
                            resultMessage = StringLookup.GetString(672152);
                            break;
                        case 2:
                            resultMessage = StringLookup.GetString(672178);
                            break;
                        case 3:
                            resultMessage = StringLookup.GetString(672204);
                            break;
                        case 4:
                            resultMessage = StringLookup.GetString(672228);
                            break;
                        case 5:
                            resultMessage = StringLookup.GetString(672254);
                            break;
                        case 6:
                            resultMessage = StringLookup.GetString(672286);
                            break;
                        case 7:
                            resultMessage = StringLookup.GetString(672314);
                            break;
                        case 8:
                            resultMessage = StringLookup.GetString(672350);
                            break;
                        case 9:
                            resultMessage = StringLookup.GetString(672376);
                            break;
                        case 10:
                            resultMessage = StringLookup.GetString(672404);
                            break;
                        case 11:
                            resultMessage = StringLookup.GetString(672428);
                            break;
                        case 12:
                            resultMessage = StringLookup.GetString(672466);
                            break;
                        case 13:
                            resultMessage = StringLookup.GetString(672502);
                            break;
                        case 50:
                            resultMessage = StringLookup.GetString(672534);
                            break;
                        case 51:
                            resultMessage = StringLookup.GetString(672586);
                            break;
                        case 55:
                            resultMessage = StringLookup.GetString(672646);
                            break;
                        case 57:
                            resultMessage = StringLookup.GetString(672674);
                            break;
                        case 98:
                            resultMessage = StringLookup.GetString(672748);
                            break;
                        case 99:
                            resultMessage = StringLookup.GetString(337850);
                            break;
                        default:
                            // Unknown codes get a lookup-table prefix followed by the number, e.g.
                            // 42 yields the prefix plus "42".
                            resultMessage = StringLookup.GetString(672782) + sendResult.ToString();
                            break;
                    }
                    if (message.IsRecievingData != 1)
                        message.IsRecievingData = 1;
                    CheckPosResult(resultMessage);
                }
                catch (Exception ex)
                {
                    CheckPosResult(ex.Message);
                }
            });
            newThread.Start();
        }
        /// <summary>
        /// Reads every row matching the optional status filter, in one of two orders, into new Pos
        /// instances; a null status applies no filter. The shared main connection is opened first
        /// and closed at the end.
        /// </summary>
        public static List<Pos> GetList(bool? status, bool useDefaultOrder)
        {
            List<Pos> list = new List<Pos>();
            Utils.OpenConnection();
            string query = StringLookup.GetString(337928);
            // string.Format renders the bool as True or False in the query.
            query += !status.HasValue ? "" : string.Format(StringLookup.GetString(337974), status);
            query += useDefaultOrder ? StringLookup.GetString(338056) : StringLookup.GetString(338022);
            OleDbCommand command = new OleDbCommand(query, DataAccess.MainConnection);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                Pos item = ReadPos(reader);
                list.Add(item);
            }
            reader.Close();
            DataAccess.MainConnection.Close();
            return list;
        }
        /// <summary>
        /// Returns the row with the given id, or null when none matches.
        /// </summary>
        public static Pos Get(int id)
        {
            Pos item = null;
            Utils.OpenConnection();
            string query = string.Format(StringLookup.GetString(338114), id);
            OleDbCommand command = new OleDbCommand(query, DataAccess.MainConnection);
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                item = ReadPos(reader);
            }
            reader.Close();
            DataAccess.MainConnection.Close();
            return item;
        }
        /// <summary>
        /// Returns the first row of a fixed query, or null if there is none; CreateCopy then falls
        /// back to an empty Pos.
        /// </summary>
        public static Pos GetDefault()
        {
            Pos item = null;
            Utils.OpenConnection();
            string query = StringLookup.GetString(338196);
            OleDbCommand command = new OleDbCommand(query, DataAccess.MainConnection);
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                item = ReadPos(reader);
            }
            reader.Close();
            DataAccess.MainConnection.Close();
            return item;
        }
        /// <summary>
        /// Runs two statements in order on the shared connection: a fixed one first, then one
        /// formatted with the id.
        /// </summary>
        public static void SetDefault(int id)
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3(StringLookup.GetString(338338));
            DataAccess.ExecuteNonQuery3(string.Format(StringLookup.GetString(338408), id));
            DataAccess.MainConnection.Close();
        }
        public static void SetStatus(int id, bool status)
        {
            Utils.OpenConnection();
            // Formats status (True or False) and id into one statement.
            DataAccess.ExecuteNonQuery3(string.Format(StringLookup.GetString(338514), status, id));
            DataAccess.MainConnection.Close();
        }
        /// <summary>
        /// Sends every field from GetFields, including Default and Status, to the table named by
        /// the lookup string.
        /// </summary>
        public static int Insert(Pos item)
        {
            int result = DataAccess.InsertWithNewId(GetFields(item, false), StringLookup.GetString(338622));
            return result;
        }
        /// <summary>
        /// Same field set as Insert minus Default and Status, so an update never changes those two
        /// columns.
        /// </summary>
        public static int Update(Pos item)
        {
            int result = DataAccess.UpdateRecord(GetFields(item, true), StringLookup.GetString(338622));
            return result;
        }
        public static void Delete(int id)
        {
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3(string.Format(StringLookup.GetString(338640), id));
            DataAccess.MainConnection.Close();
        }
        public static bool CheckDuplicate(int id, string name)
        {
            // Passes the table, the name column with the trimmed name, and the id column with the
            // id to DataAccess.RecordExists; name must not be null.
            return DataAccess.RecordExists(StringLookup.GetString(338622), StringLookup.GetString(338718), name.Trim(), StringLookup.GetString(338736), id);
        }
        /// <summary>
        /// Maps one row to a Pos, using the same lookup ids for column names as GetFields and
        /// CheckDuplicate, so a column rename affects all three. Integer columns and Status are
        /// cast directly, so a null or differently typed value throws. Acceptor and OutputFile are
        /// not read.
        /// </summary>
        private static Pos ReadPos(OleDbDataReader reader)
        {
            Pos item = new Pos()
            {
                ID = (int)reader[StringLookup.GetString(338736)],
                Name = reader[StringLookup.GetString(338718)].ToString(),
                MethodID = (int)reader[StringLookup.GetString(338750)],
                Terminal = reader[StringLookup.GetString(338776)].ToString(),
                Com = reader[StringLookup.GetString(338802)].ToString(),
                IP = reader[StringLookup.GetString(338818)].ToString(),
                ConType = (int)reader[StringLookup.GetString(338832)],
                DeviceID = (int)reader[StringLookup.GetString(338856)],
                PSPID = (int)reader[StringLookup.GetString(338882)],
                BankID = (int)reader[StringLookup.GetString(338896)],
                Default = (int)reader[StringLookup.GetString(338912)],
                Status = (bool)reader[StringLookup.GetString(338936)],
            };

            return item;
        }
        /// <summary>
        /// Name, Com, IP and Terminal are trimmed, so each must be non-null; new Pos() leaves them
        /// null until set. ID is always included, even for an insert.
        /// </summary>
        private static List<DBQueryField> GetFields(Pos item, bool isUpdate)
        {
            List<DBQueryField> fields = new List<DBQueryField>()
            {
                new DBQueryField(StringLookup.GetString(338736), item.ID, DBDataType.Integer),
                new DBQueryField(StringLookup.GetString(338718), item.Name.Trim(), DBDataType.String),
                new DBQueryField(StringLookup.GetString(338750), item.MethodID, DBDataType.Integer),
                new DBQueryField(StringLookup.GetString(338882), item.PSPID, DBDataType.Integer),
                new DBQueryField(StringLookup.GetString(338856), item.DeviceID, DBDataType.Integer),
                new DBQueryField(StringLookup.GetString(338832), item.ConType, DBDataType.Integer),
                new DBQueryField(StringLookup.GetString(338802), item.Com.Trim(), DBDataType.String),
                new DBQueryField(StringLookup.GetString(338818), item.IP.Trim(), DBDataType.String),
                new DBQueryField(StringLookup.GetString(338896), item.BankID, DBDataType.Integer),
                new DBQueryField(StringLookup.GetString(338776), item.Terminal.Trim(), DBDataType.String)
            };

            // Default and Status are written only when inserting.
            if (!isUpdate)
            {
                fields.Add(new DBQueryField(StringLookup.GetString(338912), item.Default, DBDataType.Integer));
                fields.Add(new DBQueryField(StringLookup.GetString(338936), item.Status, DBDataType.Boolean));
            }

            return fields;
        }
    }
}
