/*
 * Drives the attendance-session and reminder screens as a user would, reaching their private
 * controls and event handlers by reflection. Call finds a handler by name on the form or a base
 * type and invokes it, Click passes the form itself as sender, Select makes one row of listView1
 * the only selection, and Rows reads one column's text. Each WhenOpen or Answer from FormDriver is
 * registered before the click that opens the named dialog or raises the question. Its action fills
 * in and confirms that dialog. After each step the tests compare the list's rows with what the
 * entity code reads back from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ZalteZo.PersonManage;
using ZalteZo.Tools;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>The attendance and reminder screens, driven through their controls and handlers.</summary>
    public class AttendanceReminderFormTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// The walk goes up the type chain because the handler may be declared on a base form
        /// rather than the runtime type. A name that no type has runs the loop past object, and it
        /// ends in an exception.
        /// </summary>
        static void Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
                if (t.GetMethod(name, Any) != null) { t.GetMethod(name, Any).Invoke(o, args); return; }
        }

        /// <summary>
        /// WinForms handlers take a sender and EventArgs, so the form is passed as the sender with
        /// empty arguments.
        /// </summary>
        static void Click(Form f, string button) => Call(f, button, f, EventArgs.Empty);

        /// <summary>
        /// Clearing first leaves exactly one selected row, which the edit, copy, print and delete
        /// handlers then act on.
        /// </summary>
        static void Select(Form f, int row)
        {
            ObjectListView lv = F<ObjectListView>(f, "listView1");
            lv.SelectedIndices.Clear();
            lv.Items[row].Selected = true;
        }

        /// <summary>
        /// Column meanings differ by list. In the session list, 0 is the class, 1 the date and 2
        /// the description. In the reminder list, 0 is the date, 1 the person and 3 the title.
        /// </summary>
        static List<string> Rows(Form f, int col) => F<ObjectListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToList();

        static int AddPerson(string first, string last) => Person.Insert(new Person(0, first, last, "", "", "C" + first.Length + last.Length) { GroupInfo = new PersonGroup(1, ""), Sex = "F" });

        [Fact]
        public void Attendance_AddEditCopyDeletePrint()
        {
            // The class is for women (Sex "F") with 8 sessions, matching the sex AddPerson gives
            // each member.
            int cid = Class.Insert(new Class(0, "پیلاتس") { SportInfo = new Sport(1, ""), Salon = "", Schedule = "", CreditType = "جلسات", Sessions = 8, Sex = "F", StartDate = DateTime.Today, ClassType = 1 });
            int[] people = { AddPerson("مینا", "صادقی"), AddPerson("شیوا", "نادری"), AddPerson("رها", "امینی") };
            foreach (int p in people)
                PersonClass.Insert(new PersonClass { ClassInfo = new Class(cid, ""), PersonInfo = new Person(p, ""), FirstStartDate = DateTime.Today, LastStartDate = DateTime.Today });

            var list = new FormingListForm();
            list.Show();
            // a new session of the class: its members listed, two of them present
            WhenOpen("FormingAddForm", f =>
            {
                ComboBox cmb = F<ComboBox>(f, "cmbClass");
                // The class is chosen by matching the combo item's text, because item order
                // depends on what other tests stored.
                cmb.SelectedIndex = cmb.Items.Cast<object>().ToList().FindIndex(x => x.ToString() == "پیلاتس");
                CheckedListBox chk = F<EasyListCheckedBox>(f, "lstPersons").CheckedList;
                Assert.Equal(3, chk.Items.Count);
                // The members field gives the person behind each checkbox index, so the check is
                // set by person ID: everyone except people[2] is marked.
                for (int i = 0; i < 3; i++) chk.SetItemChecked(i, F<List<Person>>(f, "members")[i].ID != people[2]);
                F<TextBox>(f, "txtDesc").Text = "جلسه اول";
                Click(f, "btnOK_Click");
            });
            Click(list, "btnAdd_Click");
            Assert.Equal(new[] { "پیلاتس" }, Rows(list, 0));
            Assert.Equal(new[] { "جلسه اول" }, Rows(list, 2));
            Forming session = Forming.GetList(null, null, cid).Single();
            Func<int, List<int>> present = id => FormingDetail.GetList(id, null).Where(d => d.IsPresent).Select(d => d.PersonInfo.ID).OrderBy(x => x).ToList();
            Assert.Equal(people.Take(2), present(session.ID));
            // All three members get a row, including the one left unchecked, who is stored as
            // absent.
            Assert.Equal(3, FormingDetail.GetList(session.ID, null).Count);

            // edit: the form shows who was present; now the third one comes and the first is away
            Select(list, 0);
            WhenOpen("FormingAddForm", f =>
            {
                CheckedListBox chk = F<EasyListCheckedBox>(f, "lstPersons").CheckedList;
                List<Person> members = F<List<Person>>(f, "members");
                // The edit form preloads the checks from the stored rows, so exactly the two
                // members marked present before come back checked.
                Assert.Equal(people.Take(2), chk.CheckedIndices.Cast<int>().Select(i => members[i].ID).OrderBy(x => x));
                for (int i = 0; i < 3; i++) chk.SetItemChecked(i, members[i].ID != people[0]);
                F<TextBox>(f, "txtDesc").Text = "جلسه اول - ویرایش";
                Click(f, "btnOK_Click");
            });
            Click(list, "btnEdit_Click");
            Assert.Equal(new[] { "جلسه اول - ویرایش" }, Rows(list, 2));
            Assert.Equal(people.Skip(1), present(session.ID));

            // copy: a session of the day before with the same present members
            Select(list, 0);
            WhenOpen("FormingAddForm", f =>
            {
                // Only the date is changed before confirming. The test expects the copy to keep
                // the source's description source and its present members.
                F<ValdaLor.EasyDateTime>(f, "txtDate").Value = DateTime.Today.AddDays(-1);
                Click(f, "btnOK_Click");
            });
            Click(list, "btnCopy_Click");
            // Preset 7 is the interval the last test expects to list every date. Choosing it
            // brings yesterday's copy into view next to today's session.
            F<ToolStripComboBox>(list, "cmbInterval").SelectedIndex = 7;
            List<Forming> sessions = Forming.GetList(null, null, cid);
            Assert.Equal(2, Rows(list, 0).Count);
            int copyID = sessions.Single(s => s.ID != session.ID).ID;
            Assert.Equal(DateTime.Today.AddDays(-1), Forming.Get(copyID).Date);
            Assert.Equal(people.Skip(1), present(copyID));

            // print: the attendance sheet of the session, one row a member with present/absent
            Select(list, Rows(list, 1).IndexOf(Formatting.PersianDateHelper.FormatDisplayDate(DateTime.Today)));
            WhenOpen("DialogForm", f => f.Close());    // the print dialog
            Click(list, "btnPrint_Click");
            string sheet = F<Control>(list, "printBrowser").Text;
            Assert.Contains("پیلاتس", sheet);
            // Each sheet line is first name, last name and state, separated by tabs. After the
            // edit, the first member is absent and the other two are present.
            foreach (string line in new[] { "مینا\tصادقی\tغایب", "شیوا\tنادری\tحاضر", "رها\tامینی\tحاضر" })
                Assert.Contains(line, sheet);

            // opened from the class list: the class is set and its members listed
            var fromClass = new FormingAddForm(0, cid);
            fromClass.Show();
            Assert.Equal(new object[] { "پیلاتس", false, 3 }, new object[] { F<ComboBox>(fromClass, "cmbClass").Text, F<ComboBox>(fromClass, "cmbClass").Enabled, F<EasyListCheckedBox>(fromClass, "lstPersons").CheckedList.Items.Count });
            fromClass.Close();

            // delete the copy, its details with it
            Select(list, Rows(list, 1).IndexOf(Formatting.PersianDateHelper.FormatDisplayDate(DateTime.Today.AddDays(-1))));
            Answer("بله");
            Click(list, "btnDelete_Click");
            Assert.Single(Rows(list, 0));
            Assert.Null(Forming.Get(copyID));
            Assert.Empty(FormingDetail.GetList(copyID, null));
            list.Close();
        }
        [Fact]
        public void Reminders_AddEditCopyToggleDelete()
        {
            int pid = AddPerson("الهام", "شریفی");
            var list = new ReminderListForm(false);
            list.Show();
            WhenOpen("ReminderAddForm", f =>
            {
                // The form stays visible because the refused save does not close it.
                Click(f, "btnOK_Click");                        // no title yet: refused, the form stays
                Assert.True(f.Visible);
                F<TextBox>(f, "txtName").Text = "تمدید شهریه";
                F<TextBox>(f, "txtNumber").Text = "3";
                ComboBox cmb = F<ComboBox>(f, "cmbPerson");
                cmb.SelectedIndex = cmb.Items.Cast<object>().ToList().FindIndex(x => x.ToString().StartsWith("الهام شریفی"));
                F<TextBox>(f, "txtType").Text = "شهریه";
                Click(f, "btnOK_Click");
            });
            Click(list, "btnAdd_Click");
            Reminder r = Reminder.GetList(null, null, pid).Single();
            // The date was never set and is expected to default to today. A new reminder starts
            // with Status false.
            Assert.Equal(new object[] { "تمدید شهریه", DateTime.Today, 3, "الهام شریفی", "شهریه", false }, new object[] { r.Name, r.Date, r.Number, r.PersonInfo.Name, r.Type, r.Status });
            Assert.Equal(new[] { "تمدید شهریه" }, Rows(list, 3));
            Assert.Equal(new[] { "الهام شریفی" }, Rows(list, 1));

            Select(list, 0);
            WhenOpen("ReminderAddForm", f =>
            {
                Assert.Equal("تمدید شهریه", F<TextBox>(f, "txtName").Text);
                F<TextBox>(f, "txtName").Text = "تمدید شهریه (تماس)";
                F<ValdaLor.EasyDateTime>(f, "txtDate").Value = DateTime.Today.AddDays(2);
                Click(f, "btnOK_Click");
            });
            Click(list, "btnEdit_Click");
            Assert.Equal(new object[] { "تمدید شهریه (تماس)", DateTime.Today.AddDays(2) }, new object[] { Reminder.Get(r.ID).Name, Reminder.Get(r.ID).Date });

            Select(list, 0);
            WhenOpen("ReminderAddForm", f => { F<TextBox>(f, "txtName").Text = "تولد"; Click(f, "btnOK_Click"); });
            Click(list, "btnCopy_Click");
            // Sorting descending on "length is 4" puts the four-letter title "تولد" first and the
            // other title after it, independent of the list's own order.
            Assert.Equal(new[] { "تولد", "تمدید شهریه (تماس)" }, Rows(list, 3).OrderByDescending(x => x.Length == 4));
            int copyID = Reminder.GetList(null, null, pid).Single(x => x.ID != r.ID).ID;

            // done: out of the list of open reminders; the main window's start (behind the licence check) opens the desk
            // for the pending one, and the desk lists that one only
            Select(list, Rows(list, 3).IndexOf("تولد"));
            // The list was opened with false and shows open reminders only, so marking one done
            // removes it from the rows.
            Click(list, "toolStripBtnStatus_Click");
            Assert.True(Reminder.Get(copyID).Status);
            Assert.Equal(new[] { "تمدید شهریه (تماس)" }, Rows(list, 3));
            ValdaLor.Code.SystemHash.RunningTask = true;
            using (var main = new MainForm())
            {
                main.Show();
                Application.DoEvents();
                // After one DoEvents pass, the main window is expected to hold exactly one
                // ReminderListForm among its MDI children.
                Form desk = main.MdiChildren.OfType<ReminderListForm>().Single();
                Assert.Contains("تمدید شهریه (تماس)", Rows(desk, 3));
                Assert.DoesNotContain("تولد", Rows(desk, 3));
            }

            Select(list, 0);
            Answer("بله");
            Click(list, "btnDelete_Click");
            Assert.Empty(Rows(list, 3));
            Assert.Null(Reminder.Get(r.ID));
            list.Close();
        }

        [Fact]
        public void Rules_RequiredRefused_IntervalPresetsFilter()
        {
            // a session with no class and a reminder with no date are not saved
            int sessions = Forming.GetList().Count, reminders = Reminder.GetList().Count;
            // A first argument of 0 opens a new session and a second of 0 leaves the class unset,
            // so saving is refused.
            var fa = new FormingAddForm(0, 0);
            fa.Show();
            Click(fa, "btnOK_Click");
            var ra = new ReminderAddForm(0);
            ra.Show();
            F<TextBox>(ra, "txtName").Text = "بدون تاریخ";
            F<ValdaLor.EasyDateTime>(ra, "txtDate").Value = null;
            Click(ra, "btnOK_Click");
            Assert.True(fa.Visible && ra.Visible);
            // Neither count changes: both refused saves store nothing and leave their forms open.
            Assert.Equal(new[] { sessions, reminders }, new[] { Forming.GetList().Count, Reminder.GetList().Count });
            fa.Close(); ra.Close();

            // sessions and reminders today, another day this week, this month, this year, and last year
            DateTime? from = null, to = null;
            // SetDates fills from and to through the ref arguments for interval preset i. The
            // tuple captures them immediately, since every later call overwrites the shared
            // variables.
            Func<int, Tuple<DateTime, DateTime>> range = i => { ValdaLor.Code.Utils.SetDates(i, ref from, ref to); return Tuple.Create(from.Value, to.Value); };
            Func<int, DateTime, bool> within = (i, d) => d >= range(i).Item1 && d <= range(i).Item2;
            // pick returns a day inside preset i that lies outside preset i-1 where possible. If
            // preset i starts inside preset i-1 (for example, the week starting today), it takes
            // preset i's last day instead of its first.
            Func<int, DateTime> pick = i => within(i - 1, range(i).Item1) ? range(i).Item2 : range(i).Item1;
            // The last day is one day before preset 4 starts, so it lies outside every preset from
            // 1 to 4 and only preset 7 lists it.
            var days = new List<DateTime> { DateTime.Today, pick(2), pick(3), pick(4), range(4).Item1.AddDays(-1) };
            int cid = Class.Insert(new Class(0, "بازه") { SportInfo = new Sport(1, ""), Salon = "", Schedule = "", CreditType = "", Sex = "", StartDate = DateTime.Today, ClassType = 1 });
            int pid = AddPerson("بازه", "زمانی");
            foreach (DateTime d in days)
            {
                Forming.Insert(new Forming(0, "") { ClassInfo = new Class(cid, ""), Date = d, Desc = "" });
                Reminder.Insert(new Reminder(0, "بازه") { Date = d, Type = "", PersonInfo = new Person(pid, "بازه زمانی") });
            }
            foreach (ListForm list in new ListForm[] { new FormingListForm(), new ReminderListForm(false) })
            {
                list.Show();
                // The session list filters by class and the reminder list by person, and both
                // combos hold an item starting with "بازه".
                ToolStripComboBox filter = F<ToolStripComboBox>(list, list is FormingListForm ? "cmbClass" : "cboFilterPerson");
                filter.SelectedIndex = filter.Items.Cast<object>().ToList().FindIndex(x => x.ToString().StartsWith("بازه"));
                ToolStripComboBox interval = F<ToolStripComboBox>(list, "cmbInterval");
                foreach (int i in new[] { 1, 2, 3, 4, 7 })
                {
                    interval.SelectedIndex = i;
                    // Preset 7 is expected to show all five days, and every other preset only the
                    // days inside its range. The date is column 1 in the session list and column 0
                    // in the reminder list.
                    var expected = days.Where(d => i == 7 || within(i, d)).Select(Formatting.PersianDateHelper.FormatDisplayDate).OrderBy(x => x);
                    Assert.Equal(expected, Rows(list, list is FormingListForm ? 1 : 0).OrderBy(x => x));
                }
                // The last preset set in the loop is 7, so all five rows remain.
                Assert.Equal(5, Rows(list, 0).Count);
                list.Close();
            }
        }
    }
}
