/*
 * Checks the weekly class schedule, bank transfer and profit reports. Rows are inserted through
 * the entity Insert methods, each form is opened with a date range, its private filters are set by
 * reflection and the report click handler is invoked. AssertPage compares the checked columns,
 * HeadersExcel and every DataExcel row with the browser text. AssertExcel writes the table with
 * Utils.ExportExcel and reads it back cell by cell with EPPlus. The profit test also calls
 * Profit's list methods directly, pinning the summing rule before it checks the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Branding;
using Formatting;
using OfficeOpenXml;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Xunit;
using ZalteZo.Report;
using static ValdaLor.Classes.Constants;

namespace ZalteZo.Tests
{
    /// <summary>The weekly schedule, transfer and profit reports, run through their forms on rows entered through the entities.</summary>
    public class ScheduleTransferProfitReportTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Both the classes' start date and the base of every transfer date.
        /// </summary>
        static readonly DateTime Day1 = new DateTime(2023, 6, 10);

        /// <summary>
        /// Reads a field declared on ReportForm. Type.GetField returns no private field of a base
        /// type, so fields on the concrete form need Own instead.
        /// </summary>
        static T Get<T>(ReportForm form, string name) => (T)typeof(ReportForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        /// <summary>
        /// Reads a private field declared on the concrete form type, such as its filter combos and
        /// their lists.
        /// </summary>
        static T Own<T>(ReportForm form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        static void Report(ReportForm form) => form.GetType().GetMethod("btnReport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        static string Fa(string s) => PersianDateHelper.ToDisplayNumber(s);
        static string Money(double v) => Utils.ToNumberString(v, true);
        static string[] Lines(ReportForm form) => Get<Control>(form, "webBrowser1").Text.Split('\n');

        /// <summary>
        /// Shows the form and pumps messages so its load runs, then sets the range. Either end may
        /// be null.
        /// </summary>
        static T Open<T>(T form, DateTime? from, DateTime? to) where T : ReportForm
        {
            form.Show();
            Application.DoEvents();
            Get<EasyDateTime>(form, "faDateFrom").Value = from;
            Get<EasyDateTime>(form, "faDateTo").Value = to;
            return form;
        }

        // the page has the checked headers and every DataExcel row as a line
        static void AssertPage(ReportForm form)
        {
            Assert.Equal(Get<CheckedListBox>(form, "chkListItems").CheckedItems.Cast<object>().Select(o => o.ToString()), form.HeadersExcel);
            string[] lines = Lines(form);
            Assert.Contains(string.Join("\t", form.HeadersExcel.Select(Fa)), lines);
            // Null cells count as empty. Each row only has to appear as some line; the order of
            // rows is not checked here.
            Assert.All(form.DataExcel, row => Assert.Contains(string.Join("\t", row.Select(c => Fa(c ?? ""))), lines));
        }

        static void AssertExcel(ReportForm form)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            // ExportExcel then opens the file; with no program for .xlsx here it says so in a message, closed here
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => Application.OpenForms.OfType<MessageBoxFa>().FirstOrDefault()?.Close();
            timer.Start();
            Utils.ExportExcel(path, form.HeadersExcel, form.DataExcel);
            timer.Stop();
            using (var xl = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheet ws = xl.Workbook.Worksheets[1];
                // Sheet row 1 holds the headers, and data row r sits on sheet row r + 1.
                for (int r = 0; r <= form.DataExcel.Count; r++)
                    for (int c = 0; c < form.HeadersExcel.Count; c++)
                    {
                        string want = r == 0 ? form.HeadersExcel[c] : form.DataExcel[r - 1][c] ?? "";
                        object got = ws.Cells[r + 1, c + 1].Value;
                        // Numeric cells come back as doubles, so the expected text is turned back
                        // into a number with GetExcellNumber. All other cells are compared as
                        // text.
                        if (got is double d) Assert.Equal(double.Parse(want.GetExcellNumber()), d); else Assert.Equal(want, got == null ? "" : got.ToString());
                    }
                // The row after the last data row must be empty, so no extra row was written.
                Assert.Null(ws.Cells[form.DataExcel.Count + 2, 1].Value);
            }
            File.Delete(path);
        }

        [Fact]
        public void Schedule_SplitIntoDays()
        {
            // as ClassAddForm stores it: day 0 = Saturday .. 6 = Friday
            Assert.Equal(new[] { "16:00 تا 17:30", "", "08:00 تا 09:00", "", "", "", "18:00 تا 19:00" }, WeeklyScheduleReportForm.SplitDays("0-16:00-17:30$2-08:00-09:00$6-18:00-19:00$"));
            // An empty schedule still gives seven empty slots.
            Assert.Equal(new[] { "", "", "", "", "", "", "" }, WeeklyScheduleReportForm.SplitDays(""));
        }

        [Fact]
        public void WeeklySchedule_ARowPerClass_SportAndCoachFilters()
        {
            int sport = Sport.Insert(new Sport(0, "رزمی"));
            int coach = Person.Insert(new Person(0, "بهرام", "توانا", "0912", "", "W-1") { GroupInfo = new PersonGroup(1, ""), Sex = "M", Type = "Coach" });
            // Inserts a class that differs only in name, sport, coach, schedule and full-time
            // flag, and returns its id.
            Func<string, int, int?, string, bool, int> add = (name, sp, c, schedule, full) => Class.Insert(new Class(0, name)
            {
                SportInfo = new Sport(sp, ""), CoachInfo = c == null ? null : new Person(c.Value, ""), Salon = "سالن 2", Schedule = schedule, FixedFee = 1000,
                CreditType = "جلسات", Sessions = 12, Sex = "M", StartDate = Day1, ClassType = 1, MaxCapacity = 10, Desc = "", FullTime = full
            });
            // With the sport and coach filters set, only karate and the full-time class match.
            // Judo has no coach, and yoga belongs to sport 1.
            add("کاراته", sport, coach, "0-16:00-17:30$4-16:00-17:30$", false);
            add("جودو", sport, null, "1-10:00-11:00$", false);
            add("باشگاه آزاد", sport, coach, "", true);
            add("یوگا", 1, coach, "3-07:00-08:00$", false);
            using (var form = Open(new WeeklyScheduleReportForm(), null, null))
            {
                Own<EasyCompletionToolStripComboBox>(form, "cmbSport").SelectedIndex = Own<List<Sport>>(form, "sports").FindIndex(s => s.ID == sport);
                Own<EasyMultiColumnToolStripComboBox>(form, "cmbCoach").SelectedIndex = Own<List<Person>>(form, "coaches").FindIndex(p => p.ID == coach);
                Get<CheckedListBox>(form, "chkListItems").SetItemChecked(4, false);    // without the salon
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "نام کلاس", "بخش", "مربی", "شنبه", "یکشنبه", "دوشنبه", "سه شنبه", "چهارشنبه", "پنجشنبه", "جمعه" }, form.HeadersExcel);
                // sorted by sport, then class name
                Assert.Equal(new[] {
                    new[] { "1", "باشگاه آزاد", "رزمی", "بهرام توانا" }.Concat(Enumerable.Repeat("تمام وقت", 7)).ToArray(),
                    new[] { "2", "کاراته", "رزمی", "بهرام توانا", "16:00 تا 17:30", "", "", "", "16:00 تا 17:30", "", "" } }, form.DataExcel);
                // The title names both filters.
                Assert.Contains(Fa("برنامه هفتگی کلاس ها، بخش: رزمی، مربی: بهرام توانا"), Lines(form)[0]);
                AssertExcel(form);

                // no class started in the range: headers only
                Get<EasyDateTime>(form, "faDateFrom").Value = Day1.AddDays(1);
                Report(form);
                Assert.Empty(form.DataExcel);
                AssertPage(form);
                form.Close();
            }
        }

        [Fact]
        public void Transfer_BankFilterDatesAndTotal()
        {
            int a = Bank.Insert(new Bank(0, "ملت گزارش") { FirstAmount = 5000000, No = "1", Cart = "", Shaba = "", Desc = "" });
            int b = Bank.Insert(new Bank(0, "سپه گزارش") { FirstAmount = 0, No = "2", Cart = "", Shaba = "", Desc = "" });
            Func<int, int, DateTime, double, string, int> move = (from, to, day, price, desc) =>
                Transfer.Insert(new Transfer { FromBankInfo = new Bank(from, ""), ToBankInfo = new Bank(to, ""), Date = day, Price = price, Desc = desc });
            // With bank a selected, the matching transfers in Day1..Day1 + 30 are a→b 1200000 and
            // cash→a 300000, which total 1500000. The Day1 + 40 transfer is out of range, and the
            // deleted one is left out.
            move(a, b, Day1, 1200000, "تامین");
            move(0, a, Day1.AddDays(2), 300000, "واریز صندوق");
            move(b, 0, Day1.AddDays(4), 450000, "برداشت");
            move(a, 0, Day1.AddDays(40), 100000, "بیرون بازه");
            Transfer.Delete(move(a, b, Day1.AddDays(1), 999000, "حذف شده"));
            using (var form = Open(new TransferReportForm(), Day1, Day1.AddDays(30)))
            {
                // Selects bank a by finding its index in the form's bank list.
                Own<EasyCompletionToolStripComboBox>(form, "cmbBank").SelectedIndex = Own<List<Bank>>(form, "banks").FindIndex(x => x.ID == a);
                Get<CheckedListBox>(form, "chkListItems").SetItemChecked(1, false);     // without the registration time
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "کد", "تاریخ", "از حساب", "به حساب", "شرح", "مبلغ" }, form.HeadersExcel);
                // newest first
                Assert.Equal(new[] { new[] { "واریز صندوق", "صندوق(نقدی)", "ملت گزارش", Money(300000) }, new[] { "تامین", "ملت گزارش", "سپه گزارش", Money(1200000) } },
                    form.DataExcel.Select(r => new[] { r[5], r[3], r[4], r[6] }));
                // Column 2 holds the date; the newest transfer is on Day1 + 2.
                Assert.Equal(PersianDateHelper.FormatDisplayDate(Day1.AddDays(2)), form.DataExcel[0][2]);
                Assert.Contains(Lines(form), l => l.StartsWith(Fa("جمع کل:")) && l.EndsWith(Fa(Money(1500000))));
                AssertExcel(form);

                // all banks
                Own<EasyCompletionToolStripComboBox>(form, "cmbBank").SelectedIndex = -1;
                Report(form);
                // All banks add b→cash 450000, and 1500000 + 450000 = 1950000.
                Assert.Equal(new[] { "برداشت", "واریز صندوق", "تامین" }, form.DataExcel.Select(r => r[5]));
                Assert.Contains(Lines(form), l => l.StartsWith(Fa("جمع کل:")) && l.EndsWith(Fa(Money(1950000))));

                // no transfer in the range: headers only, no total
                Get<EasyDateTime>(form, "faDateFrom").Value = Day1.AddDays(100);
                Get<EasyDateTime>(form, "faDateTo").Value = Day1.AddDays(101);
                Report(form);
                Assert.Empty(form.DataExcel);
                Assert.DoesNotContain(Lines(form), l => l.StartsWith(Fa("جمع کل:")));
                form.Close();
            }
        }

        [Fact]
        public void Profit_InMinusOutPerKind_InTheRange()
        {
            // The profit rows below are built for the Academy software, so the test requires it to
            // be the one selected.
            Assert.Equal(Softwares.Academy, LauncherSettings.SelectedSoftware);
            DateTime day = new DateTime(2022, 2, 1);
            int pid = Person.Insert(new Person(0, "نیما", "سودی", "0912", "", "P-1") { GroupInfo = new PersonGroup(1, ""), Sex = "M", Type = "Student" });
            Receive.Insert(new Receive(0, "") { PersonInfo = new Person(pid, ""), Date = day, Price = 900000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            Receive.Insert(new Receive(0, "") { PersonInfo = new Person(pid, ""), Date = day.AddDays(3), Price = 600000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            Income.Insert(new Income(0, "") { IncomeTypeInfo = new IncomeType(1, ""), Date = day.AddDays(1), Price = 50000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            Pay.Insert(new Pay(0, "") { PersonInfo = new Person(pid, ""), Date = day.AddDays(2), Price = 400000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(1, ""), Date = day.AddDays(2), Price = 250000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(1, ""), Date = day.AddDays(60), Price = 70000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            // a charge of the person moves no money: not in the profit
            Debtor.Insert(new Debtor { PersonInfo = new Person(pid, ""), Date = day, Price = 5000000, Desc = "" });

            // the rule: receives and incomes in, pays and costs out, summed per kind in the range
            var list = Profit.GetListAcademy("name", true, day, day.AddDays(30));
            Assert.Equal(new Dictionary<string, double> { ["دریافت"] = 1500000, ["درآمد"] = 50000, ["هزینه"] = -250000, ["پرداخت"] = -400000 }, list.ToDictionary(p => p.Name, p => p.SumPrice));
            // GetListClub returns the same sums, here ordered ascending by price.
            Assert.Equal(new[] { -400000.0, -250000, 50000, 1500000 }, Profit.GetListClub("price", true, day, day.AddDays(30)).Select(p => p.SumPrice));

            using (var form = Open(new ProfitReportForm(), day, day.AddDays(30)))
            {
                Report(form);
                AssertPage(form);
                Assert.Equal(new[] { "ردیف", "عنوان", "جمع مبلغ" }, form.HeadersExcel);
                // sorted by title (the database's order of the letters)
                Assert.Equal(new[] { new[] { "1", "درآمد", Money(50000) }, new[] { "2", "دریافت", Money(1500000) }, new[] { "3", "هزینه", Money(-250000) }, new[] { "4", "پرداخت", Money(-400000) } }, form.DataExcel);
                // The period result is 1500000 + 50000 − 250000 − 400000 = 900000, a profit.
                Assert.Contains(Lines(form), l => l.StartsWith(Fa("سود دوره:")) && l.EndsWith(Fa(Money(900000))));
                AssertExcel(form);

                // out of the range of the receives: a loss
                Get<EasyDateTime>(form, "faDateFrom").Value = day.AddDays(2);
                Get<EasyDateTime>(form, "faDateTo").Value = day.AddDays(2);
                Report(form);
                Assert.Equal(2, form.DataExcel.Count);
                Assert.Contains(Lines(form), l => l.StartsWith(Fa("زیان دوره:")) && l.EndsWith(Fa(Money(650000))));

                // nothing in the range: headers only, no total
                Get<EasyDateTime>(form, "faDateFrom").Value = Get<EasyDateTime>(form, "faDateTo").Value = day.AddDays(100);
                Report(form);
                Assert.Empty(form.DataExcel);
                Assert.DoesNotContain(Lines(form), l => l.Contains("دوره:"));
                form.Close();
            }
        }
    }
}
