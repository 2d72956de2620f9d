/*
 * Builds a zip archive of one file from the executable's directory and sends it out, either by FTP
 * upload or as an e-mail attachment, then closes the dialog with OK or Cancel. The constructor
 * that is called decides the path by setting bType, and also whether adminSite holds an FTP base
 * address or an SMTP host. Load starts a timer, and its first tick does the work. The FTP upload
 * runs on that tick and moves the progress bar chunk by chunk. The mail path sends asynchronously
 * and finishes in smtpMail_SendCompleted. Message boxes appear only when manual is true.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using Branding;
using Formatting;
using StringTable;

namespace ZalteZo.Backup
{
    public partial class WebBackupLoadingForm : ValdaLor.Forms.LocalForm
    {
        /// <summary>
        /// Set only by the constructors; timer_Tick compares it with two looked-up strings, and if
        /// it matches neither, the tick does nothing and the form stays open.
        /// </summary>
        string bType;
        /// <summary>
        /// Holds the normalized FTP base address for the first constructor and the SMTP host for
        /// the second.
        /// </summary>
        string adminSite;

        /// <summary>
        /// port and ssl are read only by the mail path; user and pass are credentials for whichever
        /// path runs.
        /// </summary>
        int port;
        bool ssl;
        string user;
        string pass;

        string mailSender;
        string mailReceiver;

        /// <summary>
        /// When false, the work runs without any message box, and a successful FTP upload writes no
        /// log entry.
        /// </summary>
        bool manual;

        /// <summary>
        /// Holds only the archive's file name, not its path; it is set by each send method before
        /// use and later appears in the log descriptions.
        /// </summary>
        string backupFile;

        #region Constructors

        public WebBackupLoadingForm(string site, string user, string pass, bool manual)
        {
            InitializeComponent();

            bType = StringLookup.WLwPSz9dCRr(1232452478 ^ 1232884760);

            this.user = user;
            this.pass = pass;

            // The prefix check runs on a lower-cased copy, but the stored value keeps the caller's
            // casing; a null site throws here.
            if (site.ToLower().StartsWith(StringLookup.WLwPSz9dCRr(-2147363801 ^ -2146944169)))
                adminSite = site;
            else
                adminSite = StringLookup.WLwPSz9dCRr(unchecked(-1179029347 - 361850386) ^ -1541282309) + site;

            // Ensures the base address ends with the looked-up suffix, because backupDBToServer
            // appends the file name directly to it.
            if (!adminSite.EndsWith(StringLookup.WLwPSz9dCRr(unchecked(-(92376904)) ^ -92644382)))
                adminSite += StringLookup.WLwPSz9dCRr(unchecked(-(-1569126387)) ^ 1568857257);

            this.manual = manual;
        }

        public WebBackupLoadingForm(string smtpServer, int port, bool ssl, string user, string pass, string mailSender, string mailReceiver, bool manual)
        {
            InitializeComponent();

            // This constructor selects the mail path and stores the SMTP host in adminSite.
            bType = StringLookup.WLwPSz9dCRr(~851757534 ^ -852305503);

            adminSite = smtpServer;
            this.port = port;
            this.ssl = ssl;
            this.user = user;
            this.pass = pass;
            this.mailSender = mailSender;
            this.mailReceiver = mailReceiver;

            this.manual = manual;
        }

        #endregion

        #region Methods

        private void WebBackupLoadingForm_Load(object sender, EventArgs e)
        {
            progressBar.Value = 0;
            // A maximum of 1 lets smtpMail_SendCompleted show a full bar by setting Value to 1;
            // the FTP path replaces it with the file length.
            progressBar.Maximum = 1;
            // The work starts on the first timer tick, from the message loop, instead of running
            // inside Load.
            timer.Start();
        }

        string backupDB()
        {
            // The name is TitleText, a separator, the current local time in a looked-up format and
            // a looked-up extension.
            string filename = LauncherSettings.TitleText + StringLookup.WLwPSz9dCRr(unchecked(-90010482 + 1933525012) ^ 1843470200) +
                              DateTime.Now.ToString(StringLookup.WLwPSz9dCRr(-1264850907 ^ -1264599967)) +
                              StringLookup.WLwPSz9dCRr(unchecked(864239472 + 1412771660) ^ -2018410192);

            using (Ionic.Zip.ZipFile backup = new Ionic.Zip.ZipFile())
            {
                string file = Path.Combine(LauncherSettings.ExecutableDirectory, LauncherSettings.ButtonText + StringLookup.WLwPSz9dCRr(567480967 ^ 567479959));
                // The empty directory argument puts the file at the archive's root.
                backup.AddFile(file, "");
                // CreateDirectory does nothing if the folder already exists; the trailing
                // backslashes are trimmed only for this call.
                Directory.CreateDirectory(StringLookup.WLwPSz9dCRr(1408768718 ^ 1408365906).TrimEnd('\\'));
                // The file name is appended to the directory string by plain concatenation, not
                // Path.Combine.
                backup.Save(StringLookup.WLwPSz9dCRr(1408768718 ^ 1408365906) + filename);
            }

            return filename;
        }

        void backupDBToServer(string serverURL, string username, string password)
        {
            backupFile = backupDB();

            // The target address is the base address followed by the archive name.
            FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(serverURL + backupFile);
            reqFTP.Credentials = new NetworkCredential(username, password);
            reqFTP.Method = StringLookup.WLwPSz9dCRr(1838428144 << 4 ^ -649391954);
            reqFTP.KeepAlive = true;
            reqFTP.UseBinary = true;
            Stream fs = File.OpenRead(StringLookup.WLwPSz9dCRr(-1819384317 ^ -1819833953) + backupFile);
            try
            {
                using (Stream ftpStream = reqFTP.GetRequestStream())
                {
                    // This runs on the UI thread from timer_Tick, so Invoke runs the delegate
                    // right away.
                    progressBar.Invoke(new MethodInvoker(delegate
                    {
                        progressBar.Maximum = (int)fs.Length;
                    }));

                    int readByteCount;
                    byte[] buf = new byte[10240];
                    // Progress follows the stream position; for a 25,000-byte file, the writes are
                    // 10240, 10240 and 4520 bytes, and Value becomes 10240, 20480, then 25000.
                    while ((readByteCount = fs.Read(buf, 0, buf.Length)) > 0)
                    {
                        ftpStream.Write(buf, 0, readByteCount);
                        progressBar.Invoke(new MethodInvoker(delegate
                        {
                            progressBar.Value = (int)fs.Position;
                        }));
                    }
                }
            }
            finally { if (fs != null) fs.Dispose(); }
        }

        /// <summary>
        /// Returns as soon as SendAsync has started; errors raised while the message is built, such
        /// as a malformed address, reach the catch in timer_Tick instead.
        /// </summary>
        void backupDBToMail(string smtpServer, int port, bool ssl, string user, string pass, string mailSender, string mailReceiver)
        {
            backupFile = backupDB();

            MailMessage msg = new MailMessage();
            msg.To.Add(mailReceiver);
            msg.From = new MailAddress(mailSender);
            string backupDate = PersianDateHelper.ToPersianDigits(PersianDateHelper.FormatPersianDateLong(DateTime.Now));
            msg.Subject = StringLookup.WLwPSz9dCRr(unchecked(-90010482 + 1933525012) ^ 1843929880) + LauncherSettings.SubtitleText +
                          StringLookup.WLwPSz9dCRr(-1756992086 ^ -1756413508) + backupDate;
            string body = StringLookup.WLwPSz9dCRr(1199729221 ^ 1200326055) + backupDate +
                          StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -386408534) + LauncherSettings.SubtitleText +
                          StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446813630);

            msg.Body = body;
            msg.IsBodyHtml = true;
            // The attachment path is rebuilt from a looked-up directory string and the name
            // returned by backupDB.
            msg.Attachments.Add(new Attachment(StringLookup.WLwPSz9dCRr(-1981126838 >> 1 ^ -990061511) + backupFile));

            SmtpClient smtpMail = new SmtpClient(smtpServer, port);
            smtpMail.Credentials = new NetworkCredential(user, pass);
            smtpMail.EnableSsl = ssl;
            smtpMail.SendCompleted += new SendCompletedEventHandler(smtpMail_SendCompleted);
            // The user-state argument is not read by smtpMail_SendCompleted.
            smtpMail.SendAsync(msg, StringLookup.WLwPSz9dCRr(unchecked(-626710443 + -1729974206) ^ 1938697845));
        }

        /// <summary>
        /// SendAsync raises this handler through the caller's synchronization context, here the UI
        /// thread, so it can update controls directly.
        /// </summary>
        private void smtpMail_SendCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // This ends the marquee set in timer_Tick; Value 1 equals the Maximum set in Load.
            progressBar.Style = ProgressBarStyle.Blocks;

            progressBar.Value = 1;

            if (e.Error != null)
            {
                if (manual)
                    ValdaLor.Controls.MessageBoxFa.Show(StringLookup.WLwPSz9dCRr(-1640046429 ^ -1640556627) + e.Error.Message,
                                StringLookup.WLwPSz9dCRr(unchecked(864239472 + 1412771660) ^ -2018403866),
                                ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Error);

                // A send error always closes with Cancel; the error text is shown only in manual
                // mode.
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else
            {
                // Unlike the FTP path, a successful mail send is logged in both modes, and manual
                // chooses only the entry's Name.
                ValdaLor.Classes.Log log = new ValdaLor.Classes.Log
                {
                    Name = (manual ? StringLookup.WLwPSz9dCRr(-1446341378 ^ -1446812864) : StringLookup.WLwPSz9dCRr(-2021976886 ^ -2022513848)),
                    Type = 1,
                    Desc = mailReceiver + StringLookup.WLwPSz9dCRr(1133418309 ^ 1133171999) +
                           backupFile + StringLookup.WLwPSz9dCRr(-543183268 ^ 1294615684 ^ -1833592136)
                };

                ValdaLor.Classes.Log.Insert(log);

                if (manual)
                    ValdaLor.Controls.MessageBoxFa.Show(StringLookup.WLwPSz9dCRr(unchecked(-472077227 + 499619472) ^ 28162791),
                                StringLookup.WLwPSz9dCRr(-1865362481 << 6 ^ 876414106),
                                ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Information);

                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer stops first, so the backup runs once even if the work is slow.
            timer.Stop();

            try
            {
                string type = bType;
                if (type == StringLookup.WLwPSz9dCRr(unchecked(1071421859 + 1337851101) ^ -1886160410))
                {
                    backupDBToServer(adminSite, user, pass);
                    if (manual)
                    {
                        ValdaLor.Classes.Log log = new ValdaLor.Classes.Log
                        {
                            Name = (manual ? StringLookup.WLwPSz9dCRr(unchecked(-(-1845776342)) ^ 1846392936) : StringLookup.WLwPSz9dCRr(unchecked(-1380076831 + 395487597) ^ -983979060)),
                            Type = 1,
                            Desc = adminSite + backupFile
                        };

                        ValdaLor.Classes.Log.Insert(log);

                        ValdaLor.Controls.MessageBoxFa.Show(StringLookup.WLwPSz9dCRr(532907672 ^ 533364378), StringLookup.WLwPSz9dCRr(957002023 ^ 956515965),
                            ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Information);
                    }

                    // Reached only after the upload has finished without an exception.
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
                else if (type == StringLookup.WLwPSz9dCRr(1996466438 ^ 1995851398))
                {
                    // The mail path reports no byte progress, so the bar shows a marquee until
                    // smtpMail_SendCompleted closes the form.
                    progressBar.Style = ProgressBarStyle.Marquee;

                    backupDBToMail(adminSite, port, ssl, user, pass, mailSender, mailReceiver);
                }
            }
            catch (Exception)
            {
                // Any exception from zipping, file access, FTP or message setup ends up here; the
                // exception itself is discarded and only fixed text is shown.
                if (manual)
                    ValdaLor.Controls.MessageBoxFa.Show(StringLookup.WLwPSz9dCRr(1232452478 ^ 1232880428), StringLookup.WLwPSz9dCRr(~1922915738 ^ -1922345665),
                        ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Error);
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        #endregion
    }
}
