/*
 * Tests the main window. It is built the way the startup code builds it, then each menu item,
 * toolbar button and tab context-menu item is clicked in turn and the result is compared with a
 * table that says which screen the item should open. Modal dialogs are watched by a WinForms timer
 * (Closer) that records each visible modal form, answers message boxes with the static answer
 * text, and closes everything else. The recorded list and the answer are static state shared by
 * every test in the class, so each test clears and resets them. Further tests cover exit with a
 * failing automatic backup, per-user menu permissions, a permanent licence and the background
 * picture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AccountingData;
using Branding;
using Launcher;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.MdiTabStrip;
using ZalteZo.Framework;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>
    /// The main window, behind the licence check: created as AppStartup creates it after CheckActivation and the login.
    /// </summary>
    public class MainFormTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// The exact message text expected from a screen the current user may not open; Said must
        /// equal it when only one message box was recorded.
        /// </summary>
        const string Refusal = "شما مجوز لازم را برای این کار ندارید.";
        readonly DatabaseFixture fixture;

        public MainFormTests(DatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        // The screen each menu item, tool button and context-menu item opens: a tab, or a dialog ("*"), or nothing ("-":
        // a link to a web site, which fails quietly here, or a toggle). "!" marks the ones ActivateExistingForm finds again.
        static readonly Dictionary<string, string> Opens = new Dictionary<string, string>
        {
            ["viewMenuItem"] = "!PersonListForm", ["archiveMenuItem"] = "!PersonListForm", ["unpinTabMenuItem"] = "!PersonGroupListForm",
            ["exportMenuItem"] = "!LessonListForm", ["printMenuItem"] = "!ClassListForm", ["dashboardMenuItem"] = "!BankListForm",
            ["onlineHelpMenuItem"] = "!CostTypeListForm", ["themeMenuItem"] = "!ServiceTypeListForm", ["copyTabMenuItem"] = "!PosListForm",
            ["accountsMenuItem"] = "!UserListForm", ["termMenuItem"] = "*UserPassForm",
            ["personClassMenuItem"] = "PersonClassListForm", ["syncMenuItem"] = "!FormingListForm", ["yearMenuItem"] = "PersonClassDetailListForm",
            ["payMenuItem"] = "!PayListForm", ["coursesMenuItem"] = "!ReceiveListForm", ["examsMenuItem"] = "!CostListForm",
            ["serviceMenuItem"] = "!ServiceListForm", ["mailMenuItem"] = "!TransferListForm", ["invoiceMenuItem"] = "!DebtorListForm",
            ["receiptMenuItem"] = "!CreditorListForm",
            ["auditMenuItem"] = "!MainSettingsForm", ["demoMenuItem"] = "!MainSettingsForm", ["feedbackMenuItem"] = "!HolidayListForm",
            ["reportsMenuItem"] = "PersonReportForm", ["financeMenuItem"] = "BankReportForm", ["smsMenuItem"] = "ClassReportForm",
            ["emailMenuItem"] = "LessonReportForm", ["importDataMenuItem"] = "FormingReportForm", ["newsMenuItem"] = "WeeklyScheduleReportForm",
            ["messagesMenuItem"] = "PayReportForm", ["libraryMenuItem"] = "ReceiveReportForm", ["calendarMenuItem"] = "CostReportForm",
            ["backgroundMenuItem"] = "ServiceReportForm", ["gradesMenuItem"] = "TransferReportForm", ["passwordMenuItem"] = "BriefReportForm",
            ["tabColorMenuItem"] = "ProfitReportForm", ["logoutMenuItem"] = "DebtorCreditorReportForm", ["budgetMenuItem"] = "DebtorReportForm",
            ["salaryMenuItem"] = "CreditorReportForm", ["daftarMoeenMenuItem"] = "DaftarMoeenReportForm", ["tabHelpMenuItem"] = "MoeenHesabReportForm",
            ["languageMenuItem"] = "FinanceReportForm",
            ["noticesMenuItem"] = "TellListForm", ["ticketsMenuItem"] = "!ReminderListForm", ["smsGroupMenuItem"] = "*SMSGroupSendForm",
            ["contactMenuItem"] = "-", ["ledgerMenuItem"] = "*PosPriceForm", ["eventsMenuItem"] = "*ZamanForm", ["surveyMenuItem"] = "-",
            ["timerMenuItem"] = "-",
            ["usersMenuItem"] = "*BackupForm", ["settingsMenuItem"] = "*RestoreForm", ["templatesMenuItem"] = "*AutoBackupForm",
            ["windowListMenuItem"] = "*DatabaseOptimiseForm", ["shortcutsMenuItem"] = "*DatabaseResetForm", ["timetableToolButton"] = "*WebBackupForm",
            ["calendarToolButton"] = "LogReportForm", ["tabRefreshMenuItem"] = "UserLogReportForm",
            ["feesMenuItem"] = "!PdfForm", ["timetableMenuItem"] = "!PdfForm", ["licenseMenuItem"] = "*ActivationForm", ["updateMenuItem"] = "*UpdateForm",
            ["backupMenuItem"] = "*AboutForm", ["reportSettingsMenuItem"] = "*ProfileForm", ["supportMenuItem"] = "!HistoryForm",
            ["importMenuItem"] = "!CommentListForm", ["restoreMenuItem"] = "*ValdaLorForm",
            ["parentsMenuItem"] = "-", ["healthMenuItem"] = "-", ["aboutMenuItem"] = "*ProfileForm", ["loginHistoryMenuItem"] = "!MainSettingsForm",
            ["printToolButton"] = "!PersonListForm", ["classesToolButton"] = "!ClassListForm", ["refreshToolButton"] = "PersonClassListForm",
            ["newToolButton"] = "!FormingListForm", ["searchToolButton"] = "ReceiveReportForm", ["reminderToolButton"] = "FinanceReportForm",
            ["backupToolButton"] = "*BackupForm", ["activationToolButton"] = "*ActivationForm",
            ["closeTabMenuItem"] = "!PersonListForm", ["closeAllMenuItem"] = "!ClassListForm", ["holidaysMenuItem"] = "PersonClassListForm",
            ["tileMenuItem"] = "!FormingListForm", ["cascadeMenuItem"] = "ReceiveReportForm", ["nextTabMenuItem"] = "FinanceReportForm",
            ["previousTabMenuItem"] = "*BackupForm",
        };

        // The modal forms seen (and closed): type name and text (a MessageBoxFa's message); a MessageBoxFa is answered with
        // `answer` when given.
        static List<string[]> modals = new List<string[]>();
        /// <summary>
        /// Button text that Closer presses on a message box; while it is null, or no button carries
        /// that text, the box is simply closed.
        /// </summary>
        static string answer;
        /// <summary>
        /// Every 50 ms, takes each visible modal form, records its type name and either the box's
        /// label texts or the form's title, and then dismisses it. The ticks also run inside a
        /// dialog's own message loop, so a PerformClick that opens a dialog returns once the timer
        /// has dealt with that dialog. Callers must Stop the returned timer, or it goes on closing
        /// dialogs in later tests.
        /// </summary>
        static System.Windows.Forms.Timer Closer()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot because clicking or closing a form changes OpenForms
                // while the loop runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToList())
                {
                    modals.Add(new[] { f.GetType().Name, f is MessageBoxFa ? string.Join(" ", f.Controls.OfType<Label>().Select(l => l.Text)) : f.Text });
                    // The button is looked for one level down, among the children of the box's
                    // top-level controls.
                    Button b = f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().FirstOrDefault(x => x.Text == answer);
                    if (f is MessageBoxFa && b != null) b.PerformClick(); else f.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Opens the backup connection for the single statement and closes it again afterwards.
        /// </summary>
        static void Sql(string query)
        {
            DataAccess.BackupConnection.Open();
            DataAccess.ExecuteOnBackupDb(query);
            DataAccess.BackupConnection.Close();
        }

        /// <summary>
        /// Every recorded message-box text, in order, joined by spaces; other modal forms are left
        /// out.
        /// </summary>
        static string Said() => string.Join(" ", modals.Where(m => m[0] == "MessageBoxFa").Select(m => m[1]));

        // MainForm as AppStartup shows it after the check and the login. The licence's static init (AppStartup.LicenseService)
        // sets the program folder again: it goes back to the test's. SystemHash, which MainForm's load starts to check the
        // licence once more on the vendor's server, waits while "another task" runs: this test runs behind the check.
        MainForm Open()
        {
            // Reading LicenseService runs the licence class's static setup, which changes the
            // program folder, so the folder is put back to the test's own folder only after that.
            Assert.NotNull(AppStartup.LicenseService);
            LauncherSettings.ExecutableDirectory = LauncherSettings.ExecutableFolder = fixture.Folder;
            // Set before the window is created, so the licence check that MainForm's load starts
            // waits instead of contacting the server.
            SystemHash.RunningTask = true;
            var main = new MainForm();
            AppStartup.MainWindow = main;
            main.Show();
            // Lets Load and the first paint run before the caller touches the window.
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Runs act on a new STA thread and waits for it. Any exception is carried back and
        /// rethrown on the test thread with the original as inner exception, so asserts inside act
        /// still fail the test.
        /// </summary>
        static void Run(Action act)
        {
            Exception error = null;
            var thread = new Thread(() => { try { act(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>
        /// With the lock row's value set to a customer code and no key, the restart item opens the
        /// extension wizard instead of restarting, and Application.Exit ends only this thread's
        /// loop.
        /// </summary>
        [Fact]
        public void EveryMenuItemAndButtonOpensItsScreen_ASecondClickBringsItsTabForward_RestartClosesWithoutAsking()
        {
            // a copy with its customer code (no key): the extension wizard opens instead of restarting the program
            Sql("UPDATE tbl_lock SET [Value] = '1234567' WHERE ID = 4");
            // on its own thread: restart ends the thread's message loop (Application.Exit)
            Run(() =>
            {
                MainForm main = Open();
                var closer = Closer();
                MdiTabStrip tabs = F<MdiTabStrip>(main, "tabStrip");
                // The date label must begin with today's weekday name, and the user label must
                // show the logged-in user's full name.
                Assert.StartsWith(Formatting.PersianDateHelper.PersianWeekdayName(DateTime.Today), F<ToolStripStatusLabel>(main, "dateLabel").Text);
                Assert.Equal("User: مدیر سیستم", F<ToolStripStatusLabel>(main, "userLabel").Text);
                // Clicking the clock label toggles the analog clock, shown after the first click
                // and hidden after the second.
                F<ToolStripStatusLabel>(main, "clockLabel").PerformClick();
                Assert.True(F<Control>(main, "analogClock").Visible);
                F<ToolStripStatusLabel>(main, "clockLabel").PerformClick();
                Assert.False(F<Control>(main, "analogClock").Visible);

                // Collects the items under test: for each top-level menu its drop-down items, or
                // the menu itself when it has none, then every toolbar item and every tab
                // context-menu item.
                var items = F<MenuStrip>(main, "menuStrip1").Items.Cast<ToolStripMenuItem>()
                    .SelectMany(m => m.DropDownItems.Count > 0 ? m.DropDownItems.Cast<ToolStripItem>() : new ToolStripItem[] { m })
                    .Concat(F<ToolStrip>(main, "mainToolbar").Items.Cast<ToolStripItem>())
                    .Concat(F<ContextMenuStrip>(main, "mdiContextMenu").Items.Cast<ToolStripItem>()).ToList();
                // Maps each item back to its field name through reflection on MainForm's instance
                // fields; an item not held in such a field makes the lookup below throw, as does
                // ToDictionary if two fields hold the same item.
                var names = typeof(MainForm).GetFields(Any).Where(f => f.GetValue(main) is ToolStripItem).ToDictionary(f => (ToolStripItem)f.GetValue(main), f => f.Name);
                var opened = new List<string>();
                foreach (ToolStripItem item in items)
                {
                    string name = names[item];
                    // The restart and exit items would close the window; restart is checked at the
                    // end of this test and exit in its own test.
                    if (name == "moveTabMenuItem" || name == "toolsMenuItem")
                        continue;
                    Assert.True(Opens.ContainsKey(name), name);
                    // Removes the marker so that expected holds the bare type name; for "-" it
                    // becomes the empty string and is never compared.
                    string expected = Opens[name].TrimStart('!', '*');
                    // Closing every child, including the previous anchor, makes each item start
                    // from the same state.
                    foreach (Form child in main.MdiChildren) child.Close();
                    // A plain MDI child that is not the screen under test: it is skipped when
                    // looking for the new tab, and for "!" items it takes focus away before the
                    // second click.
                    var anchor = new Form { MdiParent = main, Text = "anchor" };
                    anchor.Show();
                    // Clearing modals here leaves only the dialogs this click opens; Closer
                    // records them while PerformClick is still running.
                    modals.Clear();
                    item.PerformClick();
                    Application.DoEvents();
                    // SingleOrDefault throws if a click opens more than one new child.
                    Form tab = main.MdiChildren.SingleOrDefault(c => c != anchor);
                    // "-" items must open neither a tab nor a dialog; "*" items must open no tab
                    // but a modal of the expected type.
                    if (Opens[name] == "-")
                        Assert.True(tab == null && modals.Count == 0, name);
                    else if (Opens[name][0] == '*')
                        Assert.True(tab == null && modals.Any(m => m[0] == expected), name);
                    else
                    {
                        // Tab screens must be of the expected type and must also be the active
                        // child.
                        Assert.True(tab?.GetType().Name == expected, name);
                        Assert.Same(tab, main.ActiveMdiChild);
                        if (Opens[name][0] == '!')
                        {
                            // After the anchor is activated, a second click must not add a third
                            // child and must bring the existing tab forward again.
                            anchor.Activate();
                            item.PerformClick();
                            Application.DoEvents();
                            Assert.Equal(2, main.MdiChildren.Length);
                            Assert.Same(tab, main.ActiveMdiChild);
                        }
                    }
                    opened.Add(name);
                }
                // The number of items checked must equal the number of table entries, so each item
                // has to be in the table and reached.
                Assert.Equal(Opens.Count, opened.Count);
                Assert.Contains(main.MdiChildren, c => c.Text == "anchor");
                Assert.False(F<ToolStrip>(main, "mainToolbar").Visible);    // toggled by parentsMenuItem

                // the tabs follow the open screens; a click on a tab brings its screen forward; with none the strip hides
                main.MdiChildren.Single().Close();
                // The first two items of the table open two tab screens, whose titles the strip
                // must show in opening order.
                F<ToolStripItem>(main, "viewMenuItem").PerformClick();
                F<ToolStripItem>(main, "archiveMenuItem").PerformClick();
                Assert.Equal(new[] { "هنرجویان", "مربیان" }, tabs.Tabs.Select(t => t.Form.Text));
                Assert.True(tabs.Visible);
                tabs.Refresh();
                Application.DoEvents();
                // Reads a tab's private bounds and sends a left click five pixels inside its
                // top-left corner through the protected OnMouseClick, as the mouse would.
                var bounds = (System.Drawing.Rectangle)typeof(MdiTab).GetField("Bounds", Any).GetValue(tabs.Tabs[0]);
                typeof(Control).GetMethod("OnMouseClick", Any).Invoke(tabs, new object[] { new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 5, bounds.Y + 5, 0) });
                Assert.Same(tabs.Tabs[0].Form, main.ActiveMdiChild);
                // After pinTabMenuItem, no tab may remain and the strip must hide.
                F<ToolStripItem>(main, "pinTabMenuItem").PerformClick();
                Application.DoEvents();
                Assert.Empty(tabs.Tabs);
                Assert.False(tabs.Visible);

                // restart: the restarter is not here; the program ends without asking
                modals.Clear();
                // Restart with no restarter present: the window must be disposed without any
                // dialog being shown.
                F<ToolStripItem>(main, "moveTabMenuItem").PerformClick();
                Application.DoEvents();
                Assert.True(main.IsDisposed);
                Assert.Empty(modals);
                closer.Stop();
            });
            // Checked after Run returns because restart set this static flag; it is cleared so
            // that later tests are not affected.
            Assert.True(Utils.AutoExit);
            Utils.AutoExit = false;
        }

        [Fact]
        public void AStudentAddedFromTheStudentsMenu_IsGroupEnrolled_AndListedByTheStudentReport()
        {
            MainForm main = Open();
            F<ToolStripItem>(main, "viewMenuItem").PerformClick();
            var list = (PersonListForm)main.ActiveMdiChild;
            // Waits for the add dialog that btnAdd_Click shows modally, then fills both names and
            // saves; the timer is started before the handler, which blocks until the dialog
            // closes.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form add = Application.OpenForms.OfType<PersonAddForm>().FirstOrDefault(x => x.Modal && x.Visible);
                if (add == null) return;
                timer.Stop();
                ((TextBox)add.GetType().GetField("txtFirstName", Any).GetValue(add)).Text = "نگین";
                ((TextBox)add.GetType().GetField("txtLastName", Any).GetValue(add)).Text = "منویی";
                add.GetType().GetMethod("btnOK_Click", Any).Invoke(add, new object[] { add, EventArgs.Empty });
            };
            timer.Start();
            list.GetType().GetMethod("btnAdd_Click", Any).Invoke(list, new object[] { list, EventArgs.Empty });
            // The student is read back from the database, so the window is no longer needed.
            main.Dispose();
            Person student = Person.GetList().Single(p => p.LastName == "منویی");

            // A class with a fixed fee of 500000; the enrolment price checked below must equal
            // this fee.
            int cid = Class.Insert(new Class(0, "یوگا") { SportInfo = new Sport(1, ""), Salon = "", Schedule = "", CreditType = "جلسات", Sessions = 8, FixedFee = 500000, Sex = "F", StartDate = DateTime.Today, ClassType = 1, MaxCapacity = 10, Desc = "" });
            // Kept running only while the group form is shown, so it closes any messages the form
            // raises when it finds no student.
            var closer = Closer();      // the form's messages, if it finds no student
            var group = new ZalteZo.PersonManage.PersonClassGroupAddForm(cid);
            group.Show();
            closer.Stop();
            // The student's index in the form's person list is used as the check-box index, which
            // relies on both lists having the same order.
            var persons = (List<Person>)group.GetType().GetField("Personlist", Any).GetValue(group);
            ((EasyListCheckedBox)group.GetType().GetField("lst_Persons", Any).GetValue(group)).CheckedList.SetItemChecked(persons.FindIndex(p => p.ID == student.ID), true);
            ((Button)group.GetType().GetField("btn_Ok", Any).GetValue(group)).PerformClick();
            Assert.Equal(500000, PersonClassDetail.GetList(null, null, cid, student.ID, null).Single().Price);

            using (var report = new ZalteZo.Report.PersonReportForm())
            {
                report.Show();
                ((ToolStripComboBox)report.GetType().GetField("cmbType", Any).GetValue(report)).SelectedIndex = 1;
                report.GetType().GetMethod("btnReport_Click", Any).Invoke(report, new object[] { report, EventArgs.Empty });
                Assert.Contains(report.DataExcel, r => r.Contains("منویی") && r.Contains("هنرجو"));
            }
        }

        [Fact]
        public void ExitAsksWhenTheAutomaticBackupFails_NoKeepsTheWindow()
        {
            MainForm main = Open();
            var closer = Closer();
            try
            {
                // With automatic backup off, exit closes the window and records no dialog.
                F<ToolStripItem>(main, "toolsMenuItem").PerformClick();     // automatic backup off: no question
                Assert.True(main.IsDisposed);
                Assert.Empty(modals);

                main = Open();
                // Backup every day to a path that cannot be written, so the backup on exit fails
                // and a question is asked.
                Utils.DisplayData.BackupAuto = true;
                Utils.DisplayData.BackupDays = 0;
                Utils.DisplayData.BackupPath = "/proc/no-backup-here";    // the backup cannot be made
                // Answering the question with this button keeps the window open, and the recorded
                // message must contain the asked phrase.
                answer = "خیر";
                F<ToolStripItem>(main, "toolsMenuItem").PerformClick();
                Assert.False(main.IsDisposed);
                Assert.Contains("خارج شوید", Said());
                modals.Clear();
                // Answering with this button closes the window, and the question must be the only
                // dialog.
                answer = "بله";
                F<ToolStripItem>(main, "toolsMenuItem").PerformClick();
                Assert.True(main.IsDisposed);
                Assert.Single(modals);
            }
            finally
            {
                // Resets the shared timer, record, answer and backup setting whatever failed, so
                // later tests start clean.
                closer.Stop();
                modals.Clear();
                answer = null;
                Utils.DisplayData.BackupAuto = false;
                if (!main.IsDisposed) main.Dispose();
            }
        }

        [Fact]
        public void OtherUsers_AreRefusedTheAdminScreens_AndDoNotSeeTheItemsDeniedThem()
        {
            // A user with an empty access list; the permission rows below switch off single menu
            // items by their tag.
            int id = User.Insert(new User { Name = "clerk", Password = "1", FirstName = "منشی", LastName = "", AccessList = new List<string>() });
            // denied: the first item of the first menu (persons) and of the last menu (about), which the tags must reach
            Sql("INSERT INTO ReadPermission (userID, tagMenuItem, [Value]) VALUES (" + id + ", '1,1', '0'), (" + id + ", '10,1', '0'), (" + id + ", '10,3', '1')");
            // The current user is swapped for the window's construction and restored in the
            // finally block.
            User admin = User.CurrentUser;
            User.CurrentUser = User.Get(id);
            MainForm main = null;
            var closer = Closer();
            try
            {
                main = Open();
                Assert.Equal("User: منشی", F<ToolStripStatusLabel>(main, "userLabel").Text);
                // The denied persons item and about item are hidden, while the item given the
                // value 1 stays available; the user accounts item is hidden for a user who is not
                // the administrator.
                Assert.False(F<ToolStripItem>(main, "viewMenuItem").Available);
                Assert.False(F<ToolStripItem>(main, "backupMenuItem").Available);
                Assert.True(F<ToolStripItem>(main, "supportMenuItem").Available);
                Assert.False(F<ToolStripItem>(main, "accountsMenuItem").Available);

                // These four items must each answer with exactly the refusal message and open no
                // tab.
                foreach (string item in new[] { "windowListMenuItem", "shortcutsMenuItem", "calendarToolButton", "tabRefreshMenuItem" })
                {
                    modals.Clear();
                    F<ToolStripItem>(main, item).PerformClick();
                    Assert.Equal(Refusal, Said());
                    Assert.Single(modals);
                    Assert.Empty(main.MdiChildren);
                }
            }
            finally
            {
                closer.Stop();
                modals.Clear();
                // Restores the administrator and disposes the window even when an assert failed.
                User.CurrentUser = admin;
                main?.Dispose();
            }
        }

        [Fact]
        public void APermanentLicenceHidesTheActivation_AndTheBackgroundPictureIsRead()
        {
            // A permanent licence must hide the activation button, the licence menu item and the
            // licence label.
            AppStartup.LicenseService.IsPermanent = true;
            string picture = System.IO.Path.Combine(fixture.Folder, "Background.jpg");
            // An 8×8 JPEG written as Background.jpg in the test's program folder; background index
            // 1 must make the window load it as its background image.
            new System.Drawing.Bitmap(8, 8).Save(picture, System.Drawing.Imaging.ImageFormat.Jpeg);
            Utils.DisplayData.BackgroundIndex = 1;
            try
            {
                MainForm main = Open();
                Assert.False(F<ToolStripItem>(main, "activationToolButton").Available);
                Assert.False(F<ToolStripItem>(main, "licenseMenuItem").Available);
                Assert.False(F<ToolStripItem>(main, "licenseLabel").Available);
                Assert.NotNull(main.BackgroundImage);
                main.Dispose();
            }
            finally
            {
                // Resets both static settings so that later tests see a non-permanent licence and
                // the default background.
                AppStartup.LicenseService.IsPermanent = false;
                Utils.DisplayData.BackgroundIndex = 0;
            }
        }
    }
}
