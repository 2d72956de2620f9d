/*
 * Starts the desktop program by blocking a second instance with a named mutex, showing a splash
 * form on its own thread, then running environment, database, license and feature checks in a
 * fixed order before showing the login dialog and the main window. Any failed check closes the
 * splash and returns, which ends startup. After the checks pass, a timer set to fire just after
 * midnight and the system time-changed event both lead into ChangeDate. ChangeDate compares today
 * with a stored license start date and warns or exits when the clock looks moved. The static
 * _isChanged flag stops one trigger from re-entering while the other is running.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using ZalteZo;
using ValdaLor.Code;
using ValdaLor.Controls;
using Microsoft.Win32;
using AccountingData;
using AcademyDataAccess;
using Branding;
using FormHelpers;
using Licensing;
using Softwares = ValdaLor.Classes.Constants.Softwares;

namespace Launcher
{
    internal static class AppStartup
    {
        /// <summary>
        /// Built when the type is first used; ChangeDate reads its IsPermanent and ExpiryDate, and
        /// StartApplication uses it for the activation check.
        /// </summary>
        public static LicenseManager LicenseService = new LicenseManager(LauncherSettings.InitializeSettings());

        /// <summary>
        /// Stays null until login succeeds, so ChangeDate checks it before forwarding the date
        /// change.
        /// </summary>
        public static MainForm MainWindow;

        private static SplashForm _splash;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread's message loop.
        /// </summary>
        private static System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Set while ChangeDate runs and cleared on every exit path that returns normally, so a
        /// tick and a time-change event cannot overlap.
        /// </summary>
        private static bool _isChanged;

        [STAThread]
        private static void Main(string[] a)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // برای اینکه در زمان اجرای نرم افزار دو نمونه از آن اجرا نشود            
            using (var mutex = new Mutex(false, "ZalteZo.SoftWare." + LauncherSettings.ExecutableFolder.Replace('\\', '_')))
            {
                // Backslashes in the folder path are replaced because Windows treats a backslash
                // in a kernel object name as a namespace separator; keying on the folder lets
                // copies installed in different folders run side by side.
                try
                {
                    // A zero timeout means no waiting: false means another process already holds
                    // the mutex, so this one quits.
                    if (!mutex.WaitOne(0, false))
                        return;
                }
                catch
                {
                    // Any failure while taking the mutex, including an abandoned one, also ends
                    // startup.
                    return;
                }

                var form = new Form
                           {
                               Visible = false,
                               StartPosition = FormStartPosition.Manual,
                               FormBorderStyle = FormBorderStyle.None,
                               Width = 0,
                               Height = 0
                           };
                form.Show();
                form.Close();

                _splash = new SplashForm();

                // The splash runs modally on its own thread so that its message loop keeps running
                // while StartApplication does blocking work on the main thread.
                Thread thread = new Thread(() => _splash.ShowDialog());
                thread.Start();

                StartApplication();
            }
        }

        /// <summary>
        /// این متد برای بستن اسپلش فرم استفاده می شود
        /// </summary>
        public static void CloseSplash()
        {
            // Exceptions are swallowed so that a failed close never stops startup or the exit
            // path.
            try
            {
                ControlHelper.SafeClose(_splash);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The culture is set first so that later steps format and parse numbers in the fixed form.
        /// Each failure closes the splash and returns, so Main then leaves its using block and
        /// releases the mutex.
        /// </summary>
        public static void StartApplication()
        {
            InitEnvironment();

            _splash.IncreaseProgress();

            Utils.InitSoftwareFonts();

            _splash.IncreaseProgress();

            if (!DataAccess.CheckDatabaseFile())
            {
                CloseSplash();
                return;
            }

            _splash.IncreaseProgress();

            AcademyDataService.RunStartupChecks();

            _splash.IncreaseProgress();

            if (!LicenseService.CheckActivation(DataAccess.BackupConnection))
            {
                CloseSplash();
                return;
            }
            _splash.IncreaseProgress();

            if (!CheckFeatures())
            {
                CloseSplash();
                return;
            }

            _splash.IncreaseProgress();

            CloseSplash();

            // The handlers are attached only after every check has passed and the splash is gone.
            SystemEvents.TimeChanged += OnChangeDate;
            _timer.Tick += OnTimerTick;

            // The interval must be set before Start so that the first tick lands just after the
            // coming midnight.
            SetTimerProp();

            _timer.Start();

            LoginForm login = new LoginForm();

            // If login is cancelled, Application.Run is never reached and the process ends.
            if (login.ShowDialog() == DialogResult.OK)
            {
                Utils.InitValues();
                MainWindow = new MainForm();

                Application.Run(MainWindow);
            }
        }

        private static void InitEnvironment()
        {
            // Fixes "." as the decimal separator and "," for groups of three, so 1234567.5
            // formatted as "N1" gives "1,234,567.5"; NumberNegativePattern 1 puts a leading minus
            // sign, as in "-5".
            CultureInfo cultureInfo = new CultureInfo("en-US")
            {
                NumberFormat = new NumberFormatInfo
                {
                    CurrencyDecimalSeparator = ".",
                    CurrencyGroupSeparator = ",",
                    CurrencyGroupSizes = new[] { 3 },
                    NumberDecimalSeparator = ".",
                    NumberGroupSeparator = ",",
                    NumberGroupSizes = new[] { 3 },
                    NumberNegativePattern = 1,
                    PercentDecimalSeparator = ".",
                    PercentGroupSeparator = ",",
                    PercentGroupSizes = new[] { 3 }
                }
            };

            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
        }

        private static bool CheckFeatures()
        {
            // Only these six software types need the database checks; every other type returns
            // true straight away.
            if (LauncherSettings.SelectedSoftware == Softwares.Accounting || LauncherSettings.SelectedSoftware == Softwares.AccountingPlus ||
                LauncherSettings.SelectedSoftware == Softwares.AS || LauncherSettings.SelectedSoftware == Softwares.Inventory ||
                LauncherSettings.SelectedSoftware == Softwares.Guard || LauncherSettings.SelectedSoftware == Softwares.Taxpayer)
            {
                if (!DataAccess.ConnectAndVerify())
                {
                    DataAccess.ConfirmAndRestart();
                    return false;
                }

                // The trial and version checks run only when dated backups are in use. Taxpayer
                // uses a different version check from the others, and each failure calls
                // ConfirmAndRestart before returning false.
                if (DataAccess.UseDatedBackups)
                {
                    if (!LicenseManager.IsTrialValid(DataAccess.MainConnection, LauncherSettings.SessionId))
                    {
                        DataAccess.ConfirmAndRestart();
                        return false;
                    }

                    if (LauncherSettings.SelectedSoftware == Softwares.Taxpayer)
                    {
                        if (!DataAccess.CheckDatabaseVersion())
                        {
                            DataAccess.ConfirmAndRestart();
                            return false;
                        }                        
                    }
                    else
                    {
                        if (!DataAccess.CheckVersionAndNotify())
                        {
                            DataAccess.ConfirmAndRestart();
                            return false;
                        }                        
                    }                    
                }
            }

            return true;
        }

        /// <summary>
        /// A timer tick passes showError as true and a system time change passes false. The timer
        /// is re-armed before the license logic, so midnight checks keep running even when a
        /// permanent license returns early.
        /// </summary>
        private static void ChangeDate(bool showError)
        {
            if (_isChanged)
                return;

            _isChanged = true;

            if (MainWindow != null)
                MainWindow.ChangeDate();

            SetTimerProp();

            if (LicenseService.IsPermanent)
            {
                _isChanged = false;
                return;
            }

            try
            {
                var date = LicenseManager.ReadStartDate(DataAccess.BackupConnection);

                // A missing stored date, or one equal to today, means nothing has moved.
                if (!date.HasValue || date == DateTime.Today)
                {
                    _isChanged = false;
                    return;
                }

                if (showError)
                {
                    // On the timer path, an expired license shows an error and exits. If today is
                    // later than the stored date, the elapsed days are recorded and a message is
                    // shown without exiting. A today earlier than the stored date does nothing
                    // here.
                    if (DateTime.Today >= LicenseService.ExpiryDate)
                    {
                        MessageBoxFa.Show("به علت فعالیت مشکوک عمل دستبردی سهوا یا عمدا به سیستم را در این قسمت آشکار می سازد. ادانه فعالیت نرم افزار به شدت ممنوعیت دارد" +
                            "\n\nEasy Soft", "خیانت در امانت", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                        Utils.ExitApp();
                    }
                    else if (DateTime.Today > date.Value)
                    {
                        LicenseManager.StoreElapsedDays(DataAccess.BackupConnection);

                        MessageBoxFa.Show("متاسفانه به دلیل دستبرد در تاریخ سیستم شما امکان دسترسی به نرم افزار از بین رفته است\n\nEasy Soft", "نقص عملکرد", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    }
                }
                else
                {
                    // On the time-change path, any stored date that differs from today shows the
                    // message and exits.
                    MessageBoxFa.Show("متاسانه به دلیل دستبرد در تاریخ سیستم شما امکان دسترسی به نرم افزار از بین رفته است\n\nEasy Soft", "نقص عملکرد", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    Utils.ExitApp();
                }
            }
            catch (Exception)
            {
            }

            _isChanged = false;
        }

        private static void OnTimerTick(object sender, EventArgs e)
        {
            ChangeDate(true);
        }

        private static void OnChangeDate(object sender, EventArgs e)
        {
            ChangeDate(false);
        }

        private static void SetTimerProp()
        {
            // Milliseconds until ten seconds past the next midnight; for example, at 23:00:00 that
            // is 3,610 seconds, giving 3,610,000.
            _timer.Interval = (int)((DateTime.Today.AddDays(1).AddSeconds(10) - DateTime.Now).TotalMilliseconds);
        }

        /// <summary>
        /// Returns false when there are no arguments or when the user answers Yes. With a first
        /// argument of "-d" (trimmed, any case), it checks Subscribers for a row with a non-empty
        /// CompanyName. If one exists it asks the user and returns false on Yes; otherwise, and for
        /// any other argument, it returns true.
        /// </summary>
        private static bool ReportFileCheck(string[] a)
        {
            if (a == null || a.Length == 0)
                return false;

            if (a[0].Trim().ToLower() == "-d")
            {
                Utils.OpenConnection();

                bool isExists = false;

                const string sql = "SELECT * from Subscribers where CompanyName<>''";

                OleDbCommand command = new OleDbCommand(sql, DataAccess.MainConnection);
                OleDbDataReader dr = command.ExecuteReader();

                if (dr.HasRows)
                {
                    isExists = true;
                }

                // The reader is closed before the connection so that the connection can be closed
                // cleanly.
                dr.Close();
                DataAccess.MainConnection.Close();

                if (isExists)
                {
                    const string message = "در صورتی که تغییراتی در اطلاعات فایل های گزارش داده باشید این تغییرات پاک می شوند.\n" +
                    "آیا می خاهید همچنان از گزارشات استفاده کنید";

                    if (MessageBoxFa.Show(message, LauncherSettings.HeaderText, MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
                        return false;
                }
            }

            return true;
        }
    }
}
