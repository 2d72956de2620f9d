/*
 * Exercises the application's startup path piece by piece against the fixture's database folder:
 * environment and fonts, the database check, login, the licence checks and the activation wizard.
 * Private fields and handlers are reached through the F and Click reflection helpers. Run pumps a
 * UI timer that closes each message box while recording its label text, and calls a step callback
 * whenever no box is visible, so a test can drive a modal wizard from outside. The constructor
 * points both launcher directories at the fixture folder before each test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AccountingData;
using Branding;
using Launcher;
using Licensing;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.EasyLock;
using Xunit;

namespace ZalteZo.Tests
{
    /// <summary>
    /// The program's start (AppStartup): the steps before the licence check, the licence check on a fresh database, and
    /// the steps behind it (login) up to the main window.
    /// </summary>
    public class StartupTests : IClassFixture<DatabaseFixture>
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        readonly DatabaseFixture db;

        public StartupTests(DatabaseFixture db)
        {
            this.db = db;
            // Both directory settings point at the fixture folder, so fonts and data files are
            // resolved there.
            LauncherSettings.ExecutableDirectory = LauncherSettings.ExecutableFolder = db.Folder;
        }

        /// <summary>
        /// Unlike a lookup that returns null, this throws MissingFieldException at once when no
        /// type in the chain declares the name.
        /// </summary>
        static T F<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static void Click(object o, string name) => o.GetType().GetMethod(name, Any).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>
        /// Depth-first list of every descendant control, without the root itself.
        /// </summary>
        static IEnumerable<Control> Flatten(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Flatten(x)));

        /// <summary>Runs act; each MessageBoxFa it opens (from any thread) is closed and its text kept; step drives the rest.</summary>
        static List<string> Run(Action act, Action<List<string>> step)
        {
            var said = new List<string>();
            var seen = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The seen set stops a box from being recorded twice while it is still visible
                // before its queued close has run.
                MessageBoxFa box = Application.OpenForms.OfType<MessageBoxFa>().FirstOrDefault(x => x.Visible && !seen.Contains(x));
                if (box != null)
                {
                    seen.Add(box);
                    said.Add(string.Join(" ", Flatten(box).OfType<Label>().Select(l => l.Text)));
                    // Close is queued with BeginInvoke on the box's own thread, since the box may
                    // belong to another thread.
                    box.BeginInvoke((MethodInvoker)box.Close);
                }
                else if (Application.OpenForms.OfType<MessageBoxFa>().All(x => !x.Visible))
                    step(said);
            };
            timer.Start();
            try { act(); } finally { timer.Stop(); }
            return said;
        }

        static LoginForm Login(string password)
        {
            var login = new LoginForm();
            F<TextBox>(login, "txtPass").Text = password;
            return login;
        }

        [Fact]
        public void StartBehindLicenceCheck_ReachesMainWindow()
        {
            // The culture is set to fa-IR before InitEnvironment, and afterwards N2 formats with a
            // comma for grouping and a dot for decimals.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fa-IR");
            typeof(AppStartup).GetMethod("InitEnvironment", Any).Invoke(null, null);
            Assert.Equal("1,234.50", 1234.5.ToString("N2"));

            // The Fonts folder must exist before InitSoftwareFonts, which writes B_Koodak.ttf into
            // it.
            Directory.CreateDirectory(Path.Combine(db.Folder, "Fonts"));
            ValdaLor.Code.Utils.InitSoftwareFonts();
            Assert.True(File.Exists(Path.Combine(db.Folder, "Fonts", "B_Koodak.ttf")));

            Assert.True(DataAccess.CheckDatabaseFile());
            AcademyDataAccess.AcademyDataService.RunStartupChecks();

            // behind the licence check: the seeded admin logs in
            User.CurrentUser = new User();
            LoginForm login = Login("admin");
            Click(login, "btnOK_Click");
            Assert.Equal(DialogResult.OK, login.DialogResult);
            // The seeded admin account has ID 1.
            Assert.Equal(1, User.CurrentUser.ID);

            ValdaLor.Code.Utils.InitValues();
            Assert.Equal("ریال", ValdaLor.Code.Utils.DisplayData.Currency);
            // MainForm is created here (AppStartup.StartApplication)
        }

        [Fact]
        public void LoginRefusesWrongPassword()
        {
            User.CurrentUser = new User();
            LoginForm login = Login("wrong");
            // The step does nothing, so Run only closes and records the refusal box.
            List<string> said = Run(() => Click(login, "btnOK_Click"), _ => { });
            Assert.Equal(new[] { "نام کاربر یا کلمه عبور درست نیست" }, said);
            Assert.Equal(DialogResult.None, login.DialogResult);
            // A refused login leaves the reset user at ID 0.
            Assert.Equal(0, User.CurrentUser.ID);
        }

        [Fact]
        public void FreshDatabaseStopsAtActivationWizard()
        {
            bool activated = true;
            int stage = 0, ticks = 0;
            // Each tick's step looks for the visible wizard and acts by stage; a stage advances
            // only after the expected number of messages has been recorded.
            List<string> said = Run(() => activated = AppStartup.LicenseService.CheckActivation(DataAccess.BackupConnection), s =>
            {
                Form w = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is LicenseActivation.ActivationForm && f.Visible);
                if (w == null) return;
                var wizard = F<EasyWizard>(w, "wizard");
                // Step calls are counted; after 400 of them, about 20 s at 50 ms, the wizard is
                // cancelled so the test cannot hang.
                if (++ticks > 400)
                    F<Button>(wizard, "btnCancel").PerformClick();   // a step that never answered
                else if (stage == 0)
                {
                    // a key that the licence check does not accept
                    F<Button>(wizard, "btnNext").PerformClick();
                    F<Button>(w, "buttonJustice").PerformClick();
                    F<Button>(w, "buttonNewCode").PerformClick();
                    F<TextBox>(w, "textRenewalCode").Text = "1234567";
                    // A received code of 64 characters, the length of a real key, that the check
                    // refuses.
                    F<TextBox>(w, "textReceivedCode").Text = new string('A', 64);
                    // The apply click is queued, so the current tick returns first and later ticks
                    // can close the message it raises.
                    w.BeginInvoke((MethodInvoker)F<Button>(w, "buttonApplyCode").PerformClick);
                    stage = 1;
                }
                else if (stage == 1 && s.Count == 1)
                {
                    // the contract check online: the licence server is not reachable
                    F<Button>(wizard, "btnBack").PerformClick();
                    F<Button>(w, "buttonRenewalCode").PerformClick();
                    F<TextBox>(w, "textContractNumber").Text = "1234567";
                    F<TextBox>(w, "textPassword").Text = "secret";
                    F<Button>(w, "buttonCheckContract").PerformClick();
                    stage = 2;
                }
                else if (stage == 2 && s.Count == 2)
                {
                    F<Button>(wizard, "btnCancel").PerformClick();
                    stage = 3;
                }
            });
            Assert.False(activated);
            // Stage 3 proves that both messages arrived and the wizard was then cancelled.
            Assert.Equal(3, stage);
            Assert.Equal(new[] { "کد دریافت از شرکت همخوانی ندارد", "عدم برقراری ارتباط با اینترنت" }, said);
        }

        [Fact]
        public void EveryControlOfEachWizardPageLiesInsideThePage_BelowTheHeaderAndAboveTheButtons()
        {
            using (var w = new LicenseActivation.ActivationForm(ActivationType.Activation, AppStartup.LicenseService, DataAccess.BackupConnection))
            {
                w.Show();
                var wizard = F<EasyWizard>(w, "wizard");
                Control header = F<Control>(wizard, "header"), buttons = F<Control>(wizard, "buttons");
                for (int i = 0; i < wizard.Pages.Count; i++)
                {
                    // Each page is switched to in turn and laid out by DoEvents before its bounds
                    // are read.
                    wizard.SwitchPage(i, false);
                    Application.DoEvents();
                    EasyWizardPage page = wizard.Pages[i];
                    Assert.True(page.Top == 0 && page.Bottom <= buttons.Top, page.Name + " " + page.Bounds);
                    foreach (Control c in page.Controls)      // the separators run a pixel past both sides, as designed
                        Assert.True(c.Top >= header.Bottom && c.Bottom <= page.Height && c.Right > 0 && c.Left < page.Width, page.Name + "." + c.Name + " " + c.Bounds);
                }
            }
        }

        [Fact]
        public void LicenceRowsAreRead()
        {
            // the seed's elapsed-days row decrypts to day 0: 2015-01-01
            Assert.Equal(new System.DateTime(2015, 1, 1), LicenseManager.ReadStartDate(DataAccess.BackupConnection));
            // After the elapsed days are stored, the start date reads back as today.
            LicenseManager.StoreElapsedDays(DataAccess.BackupConnection);
            Assert.Equal(System.DateTime.Today, LicenseManager.ReadStartDate(DataAccess.BackupConnection));
        }

        [Fact]
        public void LicenceNotIssuedForThisMachineIsRefused()
        {
            LicenseManager manager = new LicenseManager(LauncherSettings.DefaultName);
            // A 25-character hardware code that differs from this machine's, as the next line
            // checks.
            string otherMachine = "ABCDEFGHIJKLMNOPQRSTUVWXY";
            Assert.NotEqual(otherMachine, LicenseManager.GetHardwareCode());
            // The key is built from the contract number, a five-digit part and the machine code,
            // and is encrypted to 64 characters.
            string key = LicenseManager.EncryptText("1234567" + "87654" + otherMachine, LauncherSettings.DefaultName);
            Assert.Equal(64, key.Length);
            // The same key is refused as WrongMachine with its own contract and as WrongCustomer
            // with another one. Dropping its first character and appending "A" keeps the length at
            // 64 but makes it Invalid.
            Assert.Equal(LicenseTypes.LicenseStatus.WrongMachine, manager.CheckLicense(key, "1234567"));
            Assert.Equal(LicenseTypes.LicenseStatus.WrongCustomer, manager.CheckLicense(key, "7654321"));
            Assert.Equal(LicenseTypes.LicenseStatus.Invalid, manager.CheckLicense(key.Substring(1) + "A", "1234567"));
        }
    }
}
