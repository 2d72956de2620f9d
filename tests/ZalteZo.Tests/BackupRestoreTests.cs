/*
 * Drives the Database menu forms of the app against the fixture's database, calling their private
 * click handlers by reflection and then asserting on the data they leave. Run is the hub: a 50 ms
 * timer answers every message box, passes any other modal form to a handler, and then soaks up the
 * quit message that a restore or reset leaves behind. Backup and Restore build on Run so a test
 * can back up, change data, restore and compare. Count and Students read state back through the
 * app's own data layer. Direct queries are wrapped between Utils.OpenConnection and closing
 * DataAccess.MainConnection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccountingData;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ZalteZo.Backup;
using ZalteZo.Framework;
using Mono.Data.Sqlite;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>The Database menu: backup, restore (password and version checks), reset, optimise and the auto backup settings.</summary>
    public class BackupRestoreTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Fixture shared by the class; its Folder holds the database and the folders these tests
        /// create.
        /// </summary>
        readonly DatabaseFixture db;

        public BackupRestoreTests(DatabaseFixture db)
        {
            this.db = db;
            // the install's person pictures folder, beside the database (DatabaseResetForm clears it)
            Directory.CreateDirectory(Path.Combine(db.Folder, "PersonPics"));
        }

        /// <summary>
        /// Calls an event handler by name, as a click would, with the object itself as sender and
        /// EventArgs.Empty; the lookup needs the exact (object, EventArgs) signature, and a name
        /// that matches nothing gives null, so Invoke then throws a NullReferenceException.
        /// </summary>
        static void Click(object o, string name) => o.GetType().GetMethod(name, Any, null, new[] { typeof(object), typeof(EventArgs) }, null).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>Runs act; each modal form it opens goes to handle once; a MessageBoxFa is answered "بله"/"تایید" and its text kept.</summary>
        static List<string> Run(Action act, Action<Form> handle = null)
        {
            // Texts of the message boxes in the order they were answered; callers assert on these.
            var said = new List<string>();
            // Forms already handled, so a form still open on a later tick is not handled twice.
            var seen = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread, so it keeps firing inside any modal message
            // loop that act enters.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Takes the most recently opened modal form that is visible and not yet seen, so a
                // dialog opened from a handled form is picked up on a later tick.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !seen.Contains(x));
                if (f == null) return;
                seen.Add(f);
                if (f is MessageBoxFa)
                {
                    // Joins the text of every label in the whole control tree, so an assertion can
                    // search one string.
                    said.Add(string.Join(" ", Flatten(f).OfType<Label>().Select(l => l.Text)));
                    // Only a box with one of these two buttons can be answered; First throws
                    // otherwise.
                    Flatten(f).OfType<Button>().First(b => b.Text == "بله" || b.Text == "تایید").PerformClick();
                }
                else handle(f);
            };
            timer.Start();
            // act blocks while the modal forms it opened are open; the ticks above close them.
            try { act(); }
            finally
            {
                // Stopped in finally, even when act throws, so no stray tick handles a form from a
                // later test.
                timer.Stop();
                if (Utils.AutoExit)
                {
                    // a restore or a reset ends in Utils.RestartApp: the quit message of its Application.Exit would end the
                    // next dialog at once, so empty ones take it, until one stays open until it closes itself
                    Utils.AutoExit = false;
                    bool stayed;
                    do
                    {
                        // An empty modal form; a pending quit message ends its loop before the 200
                        // ms timer fires, so closed stays false and another one is tried.
                        var quit = new Form { ShowInTaskbar = false };
                        var wait = new Timer { Interval = 200 };
                        bool closed = false;
                        wait.Tick += (s, e) => { wait.Stop(); closed = true; quit.Close(); };
                        quit.Shown += (s, e) => wait.Start();
                        quit.ShowDialog();
                        wait.Stop();
                        quit.Dispose();
                        // True only when the timer closed the form, which means no quit message
                        // was left.
                        stayed = closed;
                    } while (!stayed);
                }
            }
            return said;
        }

        /// <summary>
        /// Adds a student in group 1 with first name "تست" and the given last name; Person.Insert's
        /// result is the new ID, which the tests reuse.
        /// </summary>
        static int AddPerson(string last) => Person.Insert(new Person(0, "تست", last, "0912", "", "") { GroupInfo = new PersonGroup(1, ""), Sex = "M", Type = "Student" });

        /// <summary>
        /// Last names of the students that Person.GetList returns, in its order; this is how a
        /// restore or a reset shows up.
        /// </summary>
        static List<string> Students() => Person.GetList("Student").Select(p => p.LastName).ToList();

        static int Count(string table)
        {
            // Goes through the app's main connection, which is opened here and closed afterwards
            // so it is not left open for the next step.
            Utils.OpenConnection();
            // table is pasted into the SQL, so only fixed table names are passed; the result is
            // unboxed as an int.
            int n = (int)DataAccess.ExecuteScalar3("SELECT COUNT(*) FROM " + table);
            DataAccess.MainConnection.Close();
            return n;
        }

        // Makes a backup through BackupForm into a new folder; returns the backup's folder (the one RestoreForm is given).
        string Backup()
        {
            // A GUID suffix gives each backup its own folder, so the Single below finds only this
            // backup's file.
            string dir = Path.Combine(db.Folder, "Backups" + Guid.NewGuid().ToString("N"));
            var form = new BackupForm();
            F<TextBox>(form, "txtPath").Text = dir;
            // The save must raise exactly one message box, and it must contain "با موفقیت".
            Assert.Contains("با موفقیت", Run(() => Click(form, "btOk_Click")).Single());
            // Data.mdb may sit below subfolders the form creates; exactly one copy must exist.
            string file = Directory.GetFiles(dir, "Data.mdb", SearchOption.AllDirectories).Single();
            // Goes two levels up from the file: for dir\X\Databases\Data.mdb this returns dir\X,
            // the folder that holds Databases.
            return Path.GetDirectoryName(Path.GetDirectoryName(file));
        }

        static List<string> Restore(string folder, string password)
        {
            var form = new RestoreForm();
            form.Show();
            F<TextBox>(form, "txtPath").Text = folder;
            // The password prompt is the only non-message form expected; the messages go back to
            // the caller, and a successful restore reports last.
            return Run(() => Click(form, "btOk_Click"), pass =>
            {
                F<TextBox>(pass, "txtPass").Text = password;
                // The OK click is posted with BeginInvoke so it runs after this tick returns; if
                // the form is still visible afterwards it is closed, so act can return.
                pass.BeginInvoke(new Action(() => { Click(pass, "btnOk_Click"); if (pass.Visible) pass.Close(); }));
            });
        }

        /// <summary>
        /// option is the name of a DatabaseResetForm handler; the form is never shown, only that
        /// handler runs, and Run absorbs the restart that follows.
        /// </summary>
        static void Reset(string option) => Run(() => Click(new DatabaseResetForm(), option));

        [Fact]
        public void Backup_CopiesTheDatabaseIntoTheChosenFolder_WhichBecomesTheSetting()
        {
            AddPerson("پشتیبان");
            string folder = Backup();
            string copy = Path.Combine(folder, "Databases", "Data.mdb");
            // Saving stores the chosen folder as ManualBackupPath; the returned folder must begin
            // with it.
            Assert.StartsWith(Utils.DisplayData.ManualBackupPath, folder);
            // The copy is opened directly with SQLite, outside the app's connection.
            using (var conn = new SqliteConnection("Data Source=" + copy))
            {
                conn.Open();
                Assert.Equal(1L, new SqliteCommand("SELECT COUNT(*) FROM Person WHERE LastName = 'پشتیبان'", conn).ExecuteScalar());
            }
            // A fresh BackupForm offers the stored path.
            Assert.Equal(Utils.DisplayData.ManualBackupPath, F<TextBox>(new BackupForm(), "txtPath").Text);
        }

        [Fact]
        public void Restore_WithThePassword_BringsTheBackupBack_AndKeepsTheLicenceRows()
        {
            AddPerson("قبل");
            string folder = Backup();
            AddPerson("بعد");
            Utils.OpenConnection();
            // Changed after the backup: the restore must leave this tbl_lock row as it is now, not
            // as it was backed up.
            DataAccess.ExecuteNonQuery3("UPDATE tbl_lock SET [Value] = 'this machine' WHERE ID = 4");
            DataAccess.MainConnection.Close();

            // Earlier messages may come first; the success message is the last one.
            Assert.Contains("با موفقیت", Restore(folder, "admin").Last());

            var list = new PersonListForm("Student");
            list.Show();
            // Read through a fresh list form; column 2 shows first and last name joined, e.g. "تست
            // قبل".
            List<string> names = F<ObjectListView>(list, "listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToList();
            list.Close();
            Assert.Contains("تست قبل", names);
            Assert.DoesNotContain("تست بعد", names);
            Utils.OpenConnection();
            Assert.Equal("this machine", DataAccess.ExecuteScalar3("SELECT [Value] FROM tbl_lock WHERE ID = 4"));
            DataAccess.MainConnection.Close();
        }

        [Fact]
        public void Restore_RefusesAWrongPasswordAndAnotherVersion()
        {
            string folder = Backup();
            AddPerson("بماند");
            // A wrong password gives exactly this one message, and nothing is restored.
            List<string> said = Restore(folder, "wrong");
            Assert.Equal(new[] { "گذرواژه درست نیست" }, said);
            Assert.Contains("بماند", Students());

            using (var conn = new SqliteConnection("Data Source=" + Path.Combine(folder, "Databases", "Data.mdb")))
            {
                conn.Open();
                // The backup's own Version row is changed so it no longer matches the running app.
                new SqliteCommand("UPDATE Version SET Version = '1.7.0.0'", conn).ExecuteNonQuery();
            }
            said = Restore(folder, "admin");
            // With the right password the version check is reached, and it refuses with a single
            // message.
            Assert.Contains("همخوانی ندارد", said.Single());
            Assert.Contains("بماند", Students());
        }

        [Fact]
        public void Reset_EachOptionEmptiesWhatItNames_AndKeepsTheRest()
        {
            int person = AddPerson("بازنشانی");
            // Bank.Insert returns the new ID, which the receive below uses.
            int bank = Bank.Insert(new Bank(0, "ملت") { No = "", Cart = "", Shaba = "", Desc = "" });
            Receive.Insert(new Receive(0, "") { PersonInfo = new Person(person, ""), Date = DateTime.Today, Price = 1000, Type = 1, BankInfo = new Bank(bank, ""), Desc = "" });
            int sport = Sport.Insert(new Sport(0, "شنا"));
            Class.Insert(new Class(0, "شنای مقدماتی") { SportInfo = new Sport(sport, ""), Salon = "", Schedule = "", CreditType = "جلسات", Sex = "M", StartDate = DateTime.Today, ClassType = 1, Desc = "" });

            // money documents and banks: classes and persons stay, the cash box is made again as the default
            Reset("ResetReceipts");
            Assert.Equal(0, Count("Receive"));
            // Only ID 0, the cash box made again, is left, and it is the default.
            Assert.Equal(new[] { 0 }, Bank.GetList().Select(b => b.ID));
            Assert.Equal(0, Bank.GetDefault().ID);
            Assert.Equal(1, Count("Class"));
            Assert.Contains("بازنشانی", Students());

            // sports and classes: persons stay, the default sport is made again
            Receive.Insert(new Receive(0, "") { PersonInfo = new Person(person, ""), Date = DateTime.Today, Price = 1000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            // The receive just added on bank 0 must survive this reset.
            Reset("ResetCostParent");
            Assert.Equal(0, Count("Class"));
            Assert.Equal(1, Count("Sport"));
            Assert.Equal(1, Count("Receive"));
            Assert.Contains("بازنشانی", Students());

            // everything: users and settings stay
            Reset("ResetApp");
            Assert.Empty(Students());
            Assert.Equal(0, Count("Receive"));
            // These tables are not emptied: the single user, the settings rows and the two person
            // groups remain.
            Assert.Equal(1, Count("USERS"));
            Assert.Equal(23, Count("Display"));
            Assert.Equal(2, Count("personsgroup"));
        }

        [Fact]
        public void Optimise_CompactsTheFile_AndTheDataStays()
        {
            // Thirty rows inserted and then deleted leave free space in the file for the
            // compaction to reclaim.
            for (int i = 0; i < 30; i++)
                AddPerson("حذفی" + i);
            Utils.OpenConnection();
            DataAccess.ExecuteNonQuery3("DELETE FROM Person WHERE LastName LIKE 'حذفی%'");
            DataAccess.MainConnection.Close();
            AddPerson("ماندگار");
            List<string> before = Students();

            // btnStart_Click must end in exactly one message.
            List<string> said = Run(() => Click(new DatabaseOptimiseForm(), "btnStart_Click"));
            Assert.Contains("بهینه‌سازی بانک اطلاعاتی انجام شد", said.Single());
            // The same students, in the same order, after compaction.
            Assert.Equal(before, Students());
        }

        [Fact]
        public void AutoBackupSettings_AreSavedAndReadBack_AndRuleTheBackupOnExitAndTheReminder()
        {
            string dir = Path.Combine(db.Folder, "Auto");
            var form = new AutoBackupForm();
            // Auto backup on, every 3 days, into dir, with the limit check turned off.
            F<CheckBox>(form, "chkAuto").Checked = true;
            F<NumericUpDown>(form, "numDays").Value = 3;
            F<TextBox>(form, "txtPath").Text = dir;
            F<CheckBox>(form, "chkCheckLimit").Checked = false;
            // The save writes Utils.DisplayData, checked next, and storage, which a new form reads
            // back.
            Run(() => Click(form, "btnSave_Click"));

            Assert.True(Utils.DisplayData.BackupAuto);
            Assert.Equal(3, Utils.DisplayData.BackupDays);
            Assert.Equal(dir, Utils.DisplayData.BackupPath);
            var again = new AutoBackupForm();
            Assert.True(F<CheckBox>(again, "chkAuto").Checked);
            Assert.False(F<CheckBox>(again, "chkCheckLimit").Checked);
            Assert.Equal(dir, F<TextBox>(again, "txtPath").Text);

            // The backup run on exit reports true and leaves exactly one Data.mdb under dir.
            Assert.True(DataAccess.RunAutoBackup());
            Assert.Single(Directory.GetFiles(dir, "Data.mdb", SearchOption.AllDirectories));
            // the date of this backup is read back, so the next exit within 3 days makes none
            Utils.ReadDisplayInfo();
            Assert.Equal(DateTime.Today, Utils.DisplayData.LastBackup);
            Utils.OpenConnection();
            // 0 is the recent state, as in the status test below.
            Assert.Equal(0, DataAccess.GetBackupStatus());
            DataAccess.MainConnection.Close();
        }

        [Fact]
        public void BackupStatus_NoneYet_RecentOrAWeekOld()
        {
            var settings = new AutoBackupForm();
            // This test turns the limit check on, the reverse of the previous test.
            F<CheckBox>(settings, "chkCheckLimit").Checked = true;
            Run(() => Click(settings, "btnSave_Click"));
            Utils.OpenConnection();
            // With the Log table emptied no backup is recorded, so the status is -1.
            DataAccess.ExecuteNonQuery3("DELETE FROM [Log]");
            Assert.Equal(-1, DataAccess.GetBackupStatus());
            DataAccess.MainConnection.Close();
            // A manual backup is recorded, and the status becomes 0.
            Backup();
            Utils.OpenConnection();
            Assert.Equal(0, DataAccess.GetBackupStatus());
            // Every Log row is dated 8 days back in a #MM/dd/yyyy# literal, e.g. today minus 8; a
            // backup that old gives status 1.
            DataAccess.ExecuteNonQuery3("UPDATE [Log] SET RegTime = #" + DateTime.Today.AddDays(-8).ToString("MM/dd/yyyy") + "#");
            Assert.Equal(1, DataAccess.GetBackupStatus());
            DataAccess.MainConnection.Close();
        }
    }
}
