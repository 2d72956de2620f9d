/*
 * Tests that fill the database through the entity classes, open the person, lesson and attendance
 * report forms, set their private filter controls and column list by reflection, and invoke the
 * report button handler as a click would. Each run is checked two ways: HeadersExcel and DataExcel
 * hold the expected cells, and the page text shows every header and row as a tab-joined line with
 * display digits. The Get, Own and Report helpers reach private members, so renaming a form field
 * or handler breaks these tests at run time rather than at compile time. Forms are shown and
 * pumped with Application.DoEvents before any field is read, so their load code has filled the
 * combo boxes and lists.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccountingData;
using Formatting;
using OfficeOpenXml;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Xunit;
using ZalteZo.Report;

namespace ZalteZo.Tests
{
    /// <summary>The person, lesson and attendance reports, run through their forms on rows entered through the entities.</summary>
    public class PersonLessonFormingReportTests : IClassFixture<DatabaseFixture>
    {
        static readonly DateTime Day1 = new DateTime(2024, 4, 1);

        /// <summary>
        /// Reads a private instance field declared on ReportForm itself. Reflection on the derived
        /// form's type with NonPublic does not return private fields of a base class, so the lookup
        /// starts from typeof(ReportForm).
        /// </summary>
        static T Get<T>(ReportForm form, string name) => (T)typeof(ReportForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        /// <summary>
        /// Reads a private field declared on the concrete form class, such as cmbGroup or sports,
        /// by looking it up on the runtime type.
        /// </summary>
        static T Own<T>(ReportForm form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        /// <summary>
        /// Runs the report exactly as a button click would, passing the form as sender and
        /// EventArgs.Empty.
        /// </summary>
        static void Report(ReportForm form) => form.GetType().GetMethod("btnReport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        /// <summary>
        /// Splits the browser control's Text on '\n', so each table row and total line can be
        /// matched as a whole string.
        /// </summary>
        static string[] Lines(ReportForm form) => Get<Control>(form, "webBrowser1").Text.Split('\n');
        /// <summary>
        /// Passes expected text through PersianDateHelper.ToDisplayNumber, so that digits in the
        /// expectation take the same form as the page.
        /// </summary>
        static string Fa(string s) => PersianDateHelper.ToDisplayNumber(s);

        /// <summary>
        /// A null bound is passed straight to the date control. The tests use a null "to" for a
        /// range open at the end.
        /// </summary>
        static void Dates(ReportForm form, DateTime? from, DateTime? to)
        {
            Get<EasyDateTime>(form, "faDateFrom").Value = from;
            Get<EasyDateTime>(form, "faDateTo").Value = to;
        }

        /// <summary>
        /// Checks exactly the listed indices and unchecks every other item, so the columns left
        /// over from the previous report do not carry into this one. Indices beyond the list are
        /// ignored.
        /// </summary>
        static void Columns(ReportForm form, params int[] items)
        {
            var list = Get<CheckedListBox>(form, "chkListItems");
            for (int i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, items.Contains(i));
        }

        // the header line is HeadersExcel, each DataExcel row one line of the page
        static void AssertPage(ReportForm form)
        {
            // The headers must be the checked items' text in list order. This ties HeadersExcel to
            // the column choice made by Columns.
            Assert.Equal(Get<CheckedListBox>(form, "chkListItems").CheckedItems.Cast<object>().Select(o => o.ToString()), form.HeadersExcel);
            string[] lines = Lines(form);
            Assert.Contains(string.Join("\t", form.HeadersExcel.Select(Fa)), lines);
            // Null cells are expected as empty strings between the tabs, so a missing value still
            // keeps its column position.
            Assert.All(form.DataExcel, row => Assert.Contains(string.Join("\t", row.Select(c => Fa(c ?? ""))), lines));
        }

        /// <summary>
        /// Every person gets Sex "F" and a code of "R-" plus the first name. The reports' sex and
        /// code columns are therefore predictable, whatever the group. Returns the new ID from
        /// Person.Insert.
        /// </summary>
        static int AddPerson(string first, string last, string type, int group) =>
            Person.Insert(new Person(0, first, last, "0912", "", "R-" + first) { GroupInfo = new PersonGroup(group, ""), Sex = "F", Type = type });

        /// <summary>
        /// Each class shares the same fee, the "جلسات" credit type and 12 sessions, so the lesson
        /// report's credit columns are the same on every row. A null coach leaves CoachInfo null,
        /// and the coach cell is then empty.
        /// </summary>
        static int AddClass(string name, int sport, int? coach, DateTime start) =>
            Class.Insert(new Class(0, name)
            {
                SportInfo = new Sport(sport, ""), CoachInfo = coach == null ? null : new Person(coach.Value, ""), Salon = "سالن", Schedule = "", FixedFee = 1000000,
                CreditType = "جلسات", Sessions = 12, Sex = "M", StartDate = start, ClassType = 1, MaxCapacity = 10, Desc = ""
            });

        /// <summary>
        /// Enrols a person with a limited count of 12 sessions starting on Day1. The lesson report
        /// counts these rows as members.
        /// </summary>
        static void Enrol(int cid, int pid) =>
            PersonClass.Insert(new PersonClass { ClassInfo = new Class(cid, ""), PersonInfo = new Person(pid, ""), ValidateType = ValidateTypes.LimitedCount, FirstStartDate = Day1, LastStartDate = Day1, SumSessions = 12 });

        [Fact]
        public void Persons_ByTypeGroupAndRegistrationDate()
        {
            // Two fresh groups. Their IDs are later turned into combo indexes through the form's
            // groups list.
            int men = PersonGroup.Insert(new PersonGroup(0, "آقایان")), women = PersonGroup.Insert(new PersonGroup(0, "بانوان"));
            // Ali and Sara are students in different groups, Hamid is a coach, and the fourth
            // student gets an old registration date further down.
            int ali = AddPerson("علی", "رضایی", "Student", men), sara = AddPerson("سارا", "نوری", "Student", women), coach = AddPerson("حمید", "کریمی", "Coach", men),
                old = AddPerson("رضا", "قدیمی", "Student", men);
            // a student registered years ago (RegTime is written by the database at insert)
            Utils.OpenConnection();
            // Access-style #…# date literal. Read as either month/day or day/month, it lands after
            // 2020-01-01, the lower bound used later in the test.
            DataAccess.ExecuteNonQuery3("UPDATE Person SET RegTime=#01/05/2020# WHERE ID=" + old);
            // The connection was opened only for this update and is closed before the form opens
            // its own.
            DataAccess.MainConnection.Close();
            using (var form = new PersonReportForm())
            {
                form.Show();
                // Lets the messages queued by Show run, so the form's load code has filled groups
                // and the combo boxes before they are read.
                Application.DoEvents();
                // every column of the academy's set is a Person column the query can sort on
                foreach (SortItem item in Person.SortItemsAcademy)
                    Person.GetList(new SearchFilter { Sort1 = item.DBName, SortAsc1 = true });
                // The test treats an index in this list as the same index in cmbGroup, which is
                // why FindIndex on the group ID selects the combo item.
                var groups = Own<System.Collections.Generic.List<PersonGroup>>(form, "groups");
                var cmbGroup = Own<EasyCompletionToolStripComboBox>(form, "cmbGroup");
                var cmbType = Own<ToolStripComboBox>(form, "cmbType");

                // the students of a group registered today
                Dates(form, DateTime.Today, DateTime.Today);
                // Index 1 is the student type. The assertions below expect "هنرجو" in the type
                // column, and index 2 gives coaches.
                cmbType.SelectedIndex = 1;
                cmbGroup.SelectedIndex = groups.FindIndex(g => g.ID == men);
                // These eight indices produce the eight headers asserted below, in the same order.
                Columns(form, 0, 2, 3, 6, 12, 14, 15, 21);
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "نام دانش آموز", "نام خانوادگی دانش آموز", "کد دانش آموز", "جنسیت دانش آموز", "گروه دانش آموز", "نوع", "تاریخ ثبت نام دانش آموز" }, form.HeadersExcel);
                // Only Ali passes all three filters: Sara is in the other group, Hamid is a coach,
                // and the old student's RegTime is not today. Because of AddPerson's Sex "F", his
                // sex cell shows the female label.
                Assert.Equal(new[] { new[] { "1", "علی", "رضایی", "R-علی", "دختر", "آقایان", "هنرجو", PersianDateHelper.FormatDisplayDate(DateTime.Today) } }, form.DataExcel);
                // The count line reflects the one matching row.
                Assert.Contains(Fa("تعداد کل: 1"), Lines(form));
                cmbGroup.SelectedIndex = groups.FindIndex(g => g.ID == women);
                Report(form);
                // With the women's group selected, only Sara remains. Column 1 is the first name.
                Assert.Equal(new[] { "سارا" }, form.DataExcel.Select(r => r[1]));

                // the coaches of all groups
                cmbGroup.SelectedIndex = -1;
                // Index -1 on the group combo drops the group filter, and type 2 selects coaches.
                // Column 6 of each row is the type header's column.
                cmbType.SelectedIndex = 2;
                Report(form);
                Assert.Contains("حمید", form.DataExcel.Select(r => r[1]));
                Assert.All(form.DataExcel, r => Assert.Equal("مربی", r[6]));

                // from the old registration on, by last name
                cmbType.SelectedIndex = 1;
                cmbGroup.SelectedIndex = groups.FindIndex(g => g.ID == men);
                // From 2020-01-01 with no upper bound, both male students match: Ali, registered
                // today, and the one back-dated.
                Dates(form, new DateTime(2020, 1, 1), null);
                Report(form);
                // Column 2 is the last name. The asserted order comes from the report's sort.
                Assert.Equal(new[] { "رضایی", "قدیمی" }, form.DataExcel.Select(r => r[2]));

                // none registered in the range: an empty table and a zero count
                Dates(form, DateTime.Today.AddDays(1), null);
                // A lower bound of tomorrow excludes every registration, including today's.
                Report(form);
                Assert.Empty(form.DataExcel);
                // The count line is still written when the table is empty.
                Assert.Contains(Fa("تعداد کل: 0"), Lines(form));
                form.Close();
            }
        }

        [Fact]
        public void Lessons_TheirClassesCoachesAndMembers()
        {
            int swim = Sport.Insert(new Sport(0, "شنا")), karate = Sport.Insert(new Sport(0, "کاراته"));
            // All three persons go into group ID 1, which must already exist in the fixture
            // database.
            int coach = AddPerson("مهدی", "مربی", "Coach", 1), p1 = AddPerson("نیما", "یک", "Student", 1), p2 = AddPerson("نگار", "دو", "Student", 1);
            // Classes a and c have the coach, while b has none. They start on Day1, Day1+5 and
            // Day1+2, all inside the 30-day range used below.
            int a = AddClass("شنا مقدماتی", swim, coach, Day1), b = AddClass("شنا پیشرفته", swim, null, Day1.AddDays(5)), c = AddClass("کاراته کودکان", karate, coach, Day1.AddDays(2));
            // Starts a year before Day1, so the range excludes it.
            AddClass("شنا قدیم", swim, null, Day1.AddYears(-1));
            // This class starts on Day1 but has its status changed. The expected rows leave it out
            // as inactive.
            Class.ChangeStatus(AddClass("کاراته تعطیل", karate, null, Day1));
            // Class a gets two members, c gets one and b gets none. These give the 2, 0 and 1 in
            // the members column, and the total of 3.
            Enrol(a, p1); Enrol(a, p2); Enrol(c, p1);
            using (var form = new LessonReportForm())
            {
                form.Show();
                Application.DoEvents();
                Dates(form, Day1, Day1.AddDays(30));
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "رشته ورزشی", "نام کلاس", "مربی", "نوع اعتبار", "مدت اعتبار", "تاریخ شروع", "تعداد اعضا" }, form.HeadersExcel);
                // each lesson's active classes that start in the range, by class name (the database's order of letters)
                Assert.Equal(new[] {
                    new[] { "1", "شنا", "شنا مقدماتی", "مهدی مربی", "جلسات", "12 جلسه", PersianDateHelper.FormatDisplayDate(Day1), "2" },
                    new[] { "2", "شنا", "شنا پیشرفته", "", "جلسات", "12 جلسه", PersianDateHelper.FormatDisplayDate(Day1.AddDays(5)), "0" },
                    new[] { "3", "کاراته", "کاراته کودکان", "مهدی مربی", "جلسات", "12 جلسه", PersianDateHelper.FormatDisplayDate(Day1.AddDays(2)), "1" } }, form.DataExcel);
                // The total line begins with the class count and ends with the member sum after a
                // tab: 2 + 0 + 1 = 3.
                Assert.Contains(Lines(form), l => l.StartsWith(Fa("جمع کل: 3 کلاس")) && l.EndsWith("\t" + Fa("3")));

                // one lesson, without the members column: the total spans the table
                Own<EasyCompletionToolStripComboBox>(form, "cmbSport").SelectedIndex = Own<System.Collections.Generic.List<Sport>>(form, "sports").FindIndex(s => s.ID == karate);
                // Row number, class name and coach only. The lesson and members columns are left
                // out.
                Columns(form, 0, 2, 3);
                Report(form);
                AssertPage(form);
                // Only the active karate class in range remains. The closed karate class is still
                // excluded.
                Assert.Equal(new[] { new[] { "1", "کاراته کودکان", "مهدی مربی" } }, form.DataExcel);
                Assert.Contains(Fa("جمع کل: 1 کلاس"), Lines(form));
                form.Close();
            }
        }

        [Fact]
        public void Attendance_PerSessionAndPerPerson_ToExcel()
        {
            int cid = AddClass("یوگا", 1, null, Day1), other = AddClass("پیلاتس", 1, null, Day1);
            int p1 = AddPerson("لیلا", "صدری", "Student", 1), p2 = AddPerson("مینا", "فرهادی", "Student", 1);
            // Inserts one session (Forming) of a class on a day with a description, and returns
            // its ID.
            Func<int, DateTime, string, int> session = (c, day, desc) => Forming.Insert(new Forming(0, "") { ClassInfo = new Class(c, ""), Date = day, Desc = desc });
            // Records one person's presence or absence at a session.
            Action<int, int, bool> mark = (f, p, present) => FormingDetail.Insert(new FormingDetail(0, "") { FormingInfo = new Forming(f, ""), PersonInfo = new Person(p, ""), IsPresent = present });
            // f3 lies 40 days after Day1, beyond the 30-day range, and f4 belongs to the other
            // class, so neither reaches the report.
            int f1 = session(cid, Day1, "جلسه اول"), f2 = session(cid, Day1.AddDays(2), "جلسه دوم"), f3 = session(cid, Day1.AddDays(40), "بیرون از بازه"), f4 = session(other, Day1, "");
            // In range for the yoga class, f1 has p1 present and p2 absent, giving 1 and 1. f2 has
            // both present, giving 2 and 0.
            mark(f1, p1, true); mark(f1, p2, false); mark(f2, p1, true); mark(f2, p2, true); mark(f3, p2, false); mark(f4, p1, false);
            // the sort keys of sessions and of per-person sums are columns of their queries
            foreach (SortItem item in Forming.SortItems)
                Forming.GetList(new SearchFilter { Sort1 = item.DBName });
            // Fails with an exception if a per-person sort key is not a column of the sum query.
            foreach (SortItem item in FormingDetail.SortItemsSum)
                FormingDetail.GetListSum(new SearchFilter { Sort1 = item.DBName });
            using (var form = new FormingReportForm())
            {
                form.Show();
                Application.DoEvents();
                Dates(form, Day1, Day1.AddDays(30));
                // Selects the yoga class by matching its ID in the form's classes list, taken as
                // the cmbClass index.
                Own<EasyCompletionToolStripComboBox>(form, "cmbClass").SelectedIndex = Own<System.Collections.Generic.List<Class>>(form, "classes").FindIndex(c => c.ID == cid);
                Columns(form, 0, 2, 3, 4, 5, 6);
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "تاریخ جلسه", "موضوع", "توضیحات", "حاضرین", "غایبین" }, form.HeadersExcel);
                Assert.Equal(new[] { new[] { "1", PersianDateHelper.FormatDisplayDate(Day1), "یوگا", "جلسه اول", "1", "1" },
                    new[] { "2", PersianDateHelper.FormatDisplayDate(Day1.AddDays(2)), "یوگا", "جلسه دوم", "2", "0" } }, form.DataExcel);
                // Summed over the two sessions: present 1 + 2 = 3, absent 1 + 0 = 1, at the end of
                // the total line.
                Assert.Contains(Lines(form), l => l.StartsWith("جمع کل") && l.EndsWith(Fa("3") + "\t" + Fa("1")));

                // per person: present and absent counts in the class over the range
                Own<ToolStripComboBox>(form, "cmbType").SelectedIndex = 1;
                Columns(form, 0, 1, 2, 3, 4, 5);
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "کد فراگیر", "فراگیر", "کلاس آموزشی", "تعداد حضور", "تعداد غیبت" }, form.HeadersExcel);
                // Lila was present at f1 and f2, giving 2 and 0. Mina was absent at f1 and present
                // at f2, giving 1 and 1. The out-of-range f3 absence does not count.
                Assert.Equal(new[] { new[] { "1", "R-لیلا", "لیلا صدری", "یوگا", "2", "0" }, new[] { "2", "R-مینا", "مینا فرهادی", "یوگا", "1", "1" } }, form.DataExcel);
                // The per-person totals match the per-session ones, 3 present and 1 absent, since
                // both views count the same marks.
                Assert.Contains(Lines(form), l => l.StartsWith("جمع کل") && l.EndsWith(Fa("3") + "\t" + Fa("1")));

                // the Excel file holds the rows under their headers
                string path = Path.Combine(Path.GetTempPath(), "forming-" + Guid.NewGuid().ToString("N") + ".xlsx");
                // A WinForms timer ticks through the message loop, so if the export shows a
                // MessageBoxFa, the tick closes it and the call returns without waiting for a
                // click.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) => Application.OpenForms.OfType<MessageBoxFa>().FirstOrDefault()?.Close();
                timer.Start();
                Utils.ExportExcel(path, form.HeadersExcel, form.DataExcel);
                timer.Stop();
                using (var xl = new ExcelPackage(new FileInfo(path)))
                {
                    ExcelWorksheet ws = xl.Workbook.Worksheets[1];
                    // Row 0 of the loop checks the header row. EPPlus cells are 1-based, hence r +
                    // 1 and c + 1.
                    for (int r = 0; r <= form.DataExcel.Count; r++)
                        for (int c = 0; c < form.HeadersExcel.Count; c++)
                        {
                            string want = r == 0 ? form.HeadersExcel[c] : form.DataExcel[r - 1][c];
                            object got = ws.Cells[r + 1, c + 1].Value;
                            // Numeric cells come back as double. For example, "2" is compared as
                            // 2.0, while text cells are compared as strings.
                            if (got is double d) Assert.Equal(double.Parse(want), d); else Assert.Equal(want, got.ToString());
                        }
                }
                File.Delete(path);

                // no session in the range: an empty table
                Dates(form, Day1.AddDays(100), null);
                Report(form);
                Assert.Empty(form.DataExcel);
                form.Close();
            }
        }
    }
}
