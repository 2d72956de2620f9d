/*
 * Runs the class, member-enrolment and brief reports through their forms. Rows are inserted
 * through the entity classes, the date and filter controls are set, and the private report handler
 * is invoked by reflection. Each run leaves its headers in HeadersExcel and its rows in DataExcel,
 * and renders a page in the browser control. AssertPage ties these three together, and each test
 * then checks rows, order, filters and worked totals. One test writes the class report to an Excel
 * file and reads it back with EPPlus.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
    /// <summary>The class, enrolment and brief reports, run through their forms on rows entered through the entities.</summary>
    public class ClassReportTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Reads a private field declared on the ReportForm base. This needs its own helper because
        /// reflection on a derived type does not return private fields declared in its base
        /// classes.
        /// </summary>
        static T Get<T>(ReportForm form, string name) => (T)typeof(ReportForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        /// <summary>
        /// Reads a private field declared on the concrete report form, such as its member, coach or
        /// sport list.
        /// </summary>
        static T Own<T>(ReportForm form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        /// <summary>
        /// Runs the report as its button would, through the handler found on the concrete form's
        /// type.
        /// </summary>
        static void Report(ReportForm form) => form.GetType().GetMethod("btnReport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        /// <summary>
        /// The browser control's text split into lines; each table row becomes one line of
        /// tab-separated cells.
        /// </summary>
        static string[] Lines(ReportForm form) => Get<Control>(form, "webBrowser1").Text.Split('\n');
        /// <summary>
        /// Digits on the page are display digits, so expected page text is passed through the same
        /// conversion.
        /// </summary>
        static string Fa(string s) => PersianDateHelper.ToDisplayNumber(s);
        static string List(double v) => Utils.ToNumberStringList(v, true);

        /// <summary>
        /// Sets the from and to pickers held by the base form; the end date may be null.
        /// </summary>
        static void Dates(ReportForm form, DateTime? from, DateTime? to)
        {
            Get<EasyDateTime>(form, "faDateFrom").Value = from;
            Get<EasyDateTime>(form, "faDateTo").Value = to;
        }

        // the header line of the page is HeadersExcel, each DataExcel row one line of the page
        static void AssertPage(ReportForm form)
        {
            // The headers must be exactly the checked column items in their order, and a null cell
            // must match an empty cell on the page.
            Assert.Equal(Get<CheckedListBox>(form, "chkListItems").CheckedItems.Cast<object>().Select(o => o.ToString()), form.HeadersExcel);
            string[] lines = Lines(form);
            Assert.Contains(string.Join("\t", form.HeadersExcel.Select(Fa)), lines);
            Assert.All(form.DataExcel, row => Assert.Contains(string.Join("\t", row.Select(c => Fa(c ?? ""))), lines));
        }

        /// <summary>
        /// Adds a person of the given type, Student or Coach, in group 1, with a fixed phone and a
        /// code built from the first name.
        /// </summary>
        static int AddPerson(string first, string last, string type) =>
            Person.Insert(new Person(0, first, last, "0912", "", "R-" + first) { GroupInfo = new PersonGroup(1, ""), Sex = "M", Type = type });

        /// <summary>
        /// Adds a class with a 1,000,000 fee, capacity 10 and ClassType 1, which the reports show
        /// as عمومی; a null coach gives a class with no coach.
        /// </summary>
        static int AddClass(string name, int sport, int? coach, string credit, double sessions, DateTime start) =>
            Class.Insert(new Class(0, name)
            {
                SportInfo = new Sport(sport, ""), CoachInfo = coach == null ? null : new Person(coach.Value, ""), Salon = "سالن", Schedule = "", FixedFee = 1000000,
                CreditType = credit, Sessions = sessions, Sex = "M", StartDate = start, ClassType = 1, MaxCapacity = 10, Desc = ""
            });

        /// <summary>
        /// Enrols a person with one 12-session registration starting on Day1. The summary row holds
        /// the main price, the discount and their difference, and one detail row repeats them with
        /// the registration's coach. For example, main 1,000,000 with a 100,000 discount gives a
        /// price of 900,000.
        /// </summary>
        static void Enrol(int cid, int pid, int? coach, double main, double discount)
        {
            int pc = PersonClass.Insert(new PersonClass
            {
                ClassInfo = new Class(cid, ""), PersonInfo = new Person(pid, ""), ValidateType = ValidateTypes.LimitedCount, FirstStartDate = Day1, LastStartDate = Day1,
                SumSessions = 12, SumRemainSessions = 12, SumMainPrice = main, SumDiscountPrice = discount, SumPrice = main - discount
            });
            PersonClassDetail.Insert(new PersonClassDetail(0, "")
            {
                PersonClassID = pc, CoachInfo = coach == null ? null : new Person(coach.Value, ""), ReceiveInfo = new Receive(-1, ""), BankInfo = new Bank(-1, ""),
                StartDate = Day1, Sessions = 12, MainPrice = main, DiscountPrice = discount, Price = main - discount, Desc = ""
            });
        }

        /// <summary>
        /// A fixed date, so that the ranges and the expected date cells do not depend on the day of
        /// the run.
        /// </summary>
        static readonly DateTime Day1 = new DateTime(2024, 4, 1);

        /// <summary>
        /// Three classes and four enrolments feed the member-class report. The test checks its
        /// member and coach lists, the summary with its totals line for everyone and for one
        /// member, and the detail with its coach and no-coach filters.
        /// </summary>
        [Fact]
        public void PersonClass_SummaryAndDetail_MembersCoachesTotals()
        {
            int coach = AddPerson("حمید", "کریمی", "Coach"), ali = AddPerson("علی", "رضایی", "Student"), sara = AddPerson("سارا", "نوری", "Student");
            int swim = AddClass("شنا", 1, coach, "جلسات", 12, Day1), volley = AddClass("والیبال", 1, null, "زمانی", 30, Day1.AddDays(9)), old = AddClass("قدیم", 1, null, "جلسات", 8, Day1.AddYears(-1));
            Enrol(swim, ali, coach, 1000000, 100000);
            Enrol(swim, sara, null, 1000000, 0);
            Enrol(volley, ali, null, 500000, 50000);
            Enrol(old, sara, null, 700000, 0);
            using (var form = new PersonClassReportForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("گزارش دوره های اعضا", form.Text);
                // members are the students, coaches the coaches after "no coach"
                var members = Own<List<Person>>(form, "members");
                // Intersect keeps the member list's order, so ali comes before sara, and the
                // Coach-type person is not among the members.
                Assert.Equal(new[] { ali, sara }, members.Select(p => p.ID).Intersect(new[] { coach, ali, sara }));
                Assert.Equal("بدون مربی", Own<List<Person>>(form, "coaches")[0].Name);
                Assert.Contains(Own<List<Person>>(form, "coaches"), p => p.Name == "حمید کریمی");
                Assert.DoesNotContain(Own<List<Person>>(form, "coaches"), p => p.ID == ali);

                // summary: the enrolments in classes that start in the range; the four money columns last, under their headers, totalled
                Dates(form, Day1, Day1.AddDays(30));
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "نام دوره", "نام", "نام خانوادگی", "نوع کلاس", "نوع اعتبار", "تاریخ اولین شروع", "تاریخ آخرین شروع", "تاریخ آخرین پایان",
                    "تعداد جلسات", "جلسات استفاده شده", "جلسات باقیمانده", "مبلغ اصلی", "تخفیف", "مالیات", "مبلغ" }, form.HeadersExcel);
                // Cells 1 to 3 are the class, first name and last name, and cell 15 is the final
                // amount; for ali in شنا that is 1,000,000 less 100,000, or 900,000.
                Assert.Equal(new[] { "شنا علی رضایی 900000", "شنا سارا نوری 1000000", "والیبال علی رضایی 450000" }.OrderBy(s => s),
                    form.DataExcel.Select(r => r[1] + " " + r[2] + " " + r[3] + " " + double.Parse(r[15])).OrderBy(s => s));
                Assert.Contains(new[] { "شنا", "علی", "رضایی", "عمومی", "جلسات", PersianDateHelper.FormatDisplayDate(Day1), PersianDateHelper.FormatDisplayDate(Day1), "",
                    Utils.ToNumberStringList(12, false), Utils.ToNumberStringList(0, false), Utils.ToNumberStringList(12, false), List(1000000), List(100000), List(0), List(900000) }, form.DataExcel.Select(r => r.Skip(1).ToArray()));
                // Totals of the money columns: main 1,000,000 + 1,000,000 + 500,000 = 2,500,000;
                // discount 100,000 + 50,000 = 150,000; tax 0; final 2,350,000.
                Assert.Contains(Lines(form), l => l.StartsWith("جمع کل") && l.EndsWith(string.Join("\t", Fa(List(2500000)), Fa(List(150000)), Fa(List(0)), Fa(List(2350000)))));
                var browser = Get<Control>(form, "webBrowser1");
                // Sixteen columns less the four money columns leaves 12 for the totals label to
                // span.
                Assert.Contains("colspan='12'", (string)browser.GetType().GetProperty("DocumentText").GetValue(browser)); // the label spans all but the 4 money columns

                // one member
                Own<EasyMultiColumnToolStripComboBox>(form, "cboMember").SelectedIndex = members.FindIndex(p => p.ID == ali);
                Report(form);
                Assert.Equal(new[] { "شنا", "والیبال" }, form.DataExcel.Select(r => r[1]).OrderBy(s => s));
                Assert.Contains(Lines(form), l => l.StartsWith("جمع کل") && l.EndsWith(string.Join("\t", Fa(List(1500000)), Fa(List(150000)), Fa(List(0)), Fa(List(1350000)))));

                // detail: each registration, by registration time; the coach filter (and "no coach")
                Own<ToolStripComboBox>(form, "toolStripTypeReport").SelectedIndex = 1;
                Own<EasyMultiColumnToolStripComboBox>(form, "cboMember").SelectedIndex = -1;
                // Only ali's registration in شنا has a coach, so it is the single row.
                Own<EasyMultiColumnToolStripComboBox>(form, "cboCoach").SelectedIndex = Own<List<Person>>(form, "coaches").FindIndex(p => p.ID == coach);
                Dates(form, DateTime.Today, DateTime.Today);
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "کلاس", "نام", "نام خانوادگی", "مربی", "نوع کلاس", "تاریخ شروع", "تاریخ پایان", "جلسات", "توضیحات", "مبلغ", "تخفیف", "مالیات", "مبلغ نهایی" }, form.HeadersExcel);
                Assert.Equal(new[] { "1", "شنا", "علی", "رضایی", "حمید کریمی", "عمومی", PersianDateHelper.FormatDisplayDate(Day1), "", Utils.ToNumberStringList(12, false), "",
                    List(1000000), List(100000), List(0), List(900000) }, form.DataExcel.Single());
                // a member's registrations with no coach; a zero total keeps its cell
                Own<EasyMultiColumnToolStripComboBox>(form, "cboCoach").SelectedIndex = 0;
                Own<EasyMultiColumnToolStripComboBox>(form, "cboMember").SelectedIndex = members.FindIndex(p => p.ID == sara);
                Report(form);
                Assert.Equal(new[] { "شنا سارا", "قدیم سارا" }, form.DataExcel.Select(r => r[1] + " " + r[2]).OrderBy(s => s));
                Assert.Contains(Lines(form), l => l.StartsWith("جمع کل") && l.EndsWith(string.Join("\t", Fa(List(1700000)), Fa(List(0)), Fa(List(0)), Fa(List(1700000)))));
                // From tomorrow on, none of today's registrations remain.
                Dates(form, DateTime.Today.AddDays(1), null);
                Report(form);
                Assert.Empty(form.DataExcel);
                form.Close();
            }
        }

        /// <summary>
        /// Filters the class report by a new sport and by May 2022, checks the rows, their order
        /// and chosen cells, exports them to Excel and reads the file back, then runs an empty
        /// range.
        /// </summary>
        [Fact]
        public void Class_SportAndStartDateFilter_CreditText_Excel()
        {
            int sport = Sport.Insert(new Sport(0, "آبی"));
            int coach = AddPerson("نادر", "استادی", "Coach"), p = AddPerson("رضا", "کامی", "Student");
            // Only the two classes of the new sport that start within May 2022 match: شنا دیروز
            // starts in April, and یوگا belongs to sport 1.
            int swim = AddClass("شنا کودکان", sport, coach, "جلسات", 12, new DateTime(2022, 5, 1));
            AddClass("شنا آزاد", sport, null, "زمانی", 30, new DateTime(2022, 5, 20));
            AddClass("شنا دیروز", sport, null, "زمانی", 30, new DateTime(2022, 4, 20));
            AddClass("یوگا", 1, null, "جلسات", 8, new DateTime(2022, 5, 2));
            Enrol(swim, p, null, 100, 0);
            using (var form = new ClassReportForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("گزارش کلاس ها", form.Text);
                var sports = Own<List<Sport>>(form, "SportList");
                Own<EasyCompletionToolStripComboBox>(form, "cmbSportID").SelectedIndex = sports.FindIndex(s => s.ID == sport);
                Dates(form, new DateTime(2022, 5, 1), new DateTime(2022, 5, 31));
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "نام کلاس", "بخش", "جنسیت", "نوع کلاس", "نوع اعتبار", "مدت اعتبار", "در حال تشکیل", "تاریخ شروع", "تاریخ پایان", "مربی",
                    "شهریه", "حداکثر ظرفیت", "تعداد اعضا", "توضیحات" }, form.HeadersExcel);
                // newest start first
                Assert.Equal(new[] { "1", "شنا آزاد", "آبی", "M", "عمومی", "زمانی", "30 روز", "0", PersianDateHelper.FormatDisplayDate(new DateTime(2022, 5, 20)), "", "", List(1000000), "10", "0", "" }, form.DataExcel[0]);
                // Row 2 is the class starting on 1 May, after the 20 May class. A session credit
                // reads "12 جلسه" where a time credit reads "30 روز", and the member count of 1
                // comes from its one enrolment.
                Assert.Equal(new[] { "2", "شنا کودکان", "12 جلسه", "نادر استادی", "1" }, new[] { 0, 1, 6, 10, 13 }.Select(i => form.DataExcel[1][i]));
                Assert.Equal(2, form.DataExcel.Count);
                // The first page line carries the title, the sport's name and the start of the
                // range.
                Assert.Contains(Fa("گزارش کلاس ها , آبی, از تاریخ: " + PersianDateHelper.FormatDisplayDate(new DateTime(2022, 5, 1))), Lines(form)[0]);

                // Excel: the same headers and rows
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
                // the file is saved before ExportExcel opens it; with no program for .xlsx here that last step fails with a message, closed here
                var timer = new Timer { Interval = 50 };
                // Every 50 ms while ExportExcel runs, the tick closes any open MessageBoxFa, so
                // the export call returns without waiting for a click.
                timer.Tick += (s, e) => Application.OpenForms.OfType<MessageBoxFa>().FirstOrDefault()?.Close();
                timer.Start();
                Utils.ExportExcel(path, form.HeadersExcel, form.DataExcel);
                timer.Stop();
                using (var xl = new ExcelPackage(new FileInfo(path)))
                {
                    ExcelWorksheet ws = xl.Workbook.Worksheets[1];
                    // Loop row 0 is the header in sheet row 1, and data row r sits in sheet row
                    // r+1. A numeric cell is compared with the number parsed from the expected
                    // text; other cells are compared as text, with null read as empty.
                    for (int r = 0; r <= form.DataExcel.Count; r++)
                        for (int c = 0; c < form.HeadersExcel.Count; c++)
                        {
                            string want = r == 0 ? form.HeadersExcel[c] : form.DataExcel[r - 1][c] ?? "";
                            object got = ws.Cells[r + 1, c + 1].Value;
                            if (got is double d) Assert.Equal(double.Parse(want), d); else Assert.Equal(want, got == null ? "" : got.ToString());
                        }
                    // The sheet row after the last data row is empty, so no extra rows were
                    // written.
                    Assert.Null(ws.Cells[form.DataExcel.Count + 2, 1].Value);
                }
                File.Delete(path);

                // no class in the range: headers only
                Dates(form, new DateTime(2021, 1, 1), new DateTime(2021, 1, 2));
                Report(form);
                Assert.Empty(form.DataExcel);
                AssertPage(form);
                form.Close();
            }
        }

        /// <summary>
        /// Sums each person's receives within March 2021: مینا has 300,000 + 200,000 = 500,000, and
        /// کاوه has 400,000 because his April receive falls outside.
        /// </summary>
        [Fact]
        public void Brief_ReceivesOfEachPersonInTheRange()
        {
            int a = AddPerson("مینا", "صالحی", "Student"), b = AddPerson("کاوه", "جمالی", "Student");
            Func<int, DateTime, double, int> receive = (pid, day, price) => Receive.Insert(new Receive(0, "") { PersonInfo = new Person(pid, ""), Date = day, Price = price, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            receive(a, new DateTime(2021, 3, 1), 300000);
            receive(a, new DateTime(2021, 3, 9), 200000);
            receive(b, new DateTime(2021, 3, 5), 400000);
            receive(b, new DateTime(2021, 4, 5), 900000);
            using (var form = new BriefReportForm())
            {
                form.Show();
                Application.DoEvents();
                Dates(form, new DateTime(2021, 3, 1), new DateTime(2021, 3, 31));
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "نام", "مبلغ" }, form.HeadersExcel);
                Assert.StartsWith("گزارش خلاصه, از تاریخ", Lines(form)[0]);
                Assert.Equal(new[] { new[] { "1", "مینا صالحی", Utils.ToNumberString(500000, true) }, new[] { "2", "کاوه جمالی", Utils.ToNumberString(400000, true) } }, form.DataExcel);
                // with the number column, by amount
                Get<CheckedListBox>(form, "chkListItems").SetItemChecked(1, true);
                Get<ComboBox>(form, "cmbSort1").SelectedIndex = 2;
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { new[] { "1", b.ToString(), "کاوه جمالی", Utils.ToNumberString(400000, true) }, new[] { "2", a.ToString(), "مینا صالحی", Utils.ToNumberString(500000, true) } }, form.DataExcel);
                // No receive is dated May 2021 or later.
                Dates(form, new DateTime(2021, 5, 1), null);
                Report(form);
                Assert.Empty(form.DataExcel);
                form.Close();
            }
        }

        /// <summary>
        /// Runs every sort item of the brief, class, member-class and detail lists against the
        /// database. One class with one enrolment gives the last three lists rows to return, while
        /// the brief only has to return a list.
        /// </summary>
        [Fact]
        public void EverySortItemOfTheseReportsSorts()
        {
            int pid = AddPerson("تینا", "سبحانی", "Student");
            int cid = AddClass("تنیس", 1, pid, "جلسات", 10, Day1.AddYears(-5));
            Enrol(cid, pid, pid, 1000, 0);
            Assert.All(Brief.SortItems, s => Assert.NotNull(Brief.GetListAcademy(s.DBName, false, null, null)));
            Assert.All(Class.SortItems, s => Assert.NotEmpty(Class.GetList(new SearchFilter { Sort1 = s.DBName, SortAsc1 = false, Sort2 = "cl.[Name]", SortAsc2 = true })));
            Assert.All(PersonClass.SortItems, s => Assert.NotEmpty(PersonClass.GetList(new SearchFilter { Sort1 = s.DBName, SortAsc1 = false, Sort2 = "Name", SortAsc2 = true })));
            Assert.All(PersonClassDetail.SortItems, s => Assert.NotEmpty(PersonClassDetail.GetList(new SearchFilter { Sort1 = s.DBName, SortAsc1 = true, Sort2 = "PDC.CName", SortAsc2 = true })));
            // the amount sort of the brief is by the sum
            var sums = Brief.GetListAcademy("3", false, null, null).Select(x => x.SumPrice).ToList();
            Assert.Equal(sums.OrderByDescending(x => x), sums);
        }
    }
}
