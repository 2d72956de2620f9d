/*
 * Tests the shared report base through the person ledger and reminders forms, and checks the
 * interval presets that fill the date range. Each test inserts its documents and shows the form so
 * its load runs. It then sets dates and checked columns through ReportForm's private fields and
 * invokes the private report click handler. Results are read from HeadersExcel, DataExcel and the
 * browser control's text and HTML.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Formatting;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Forms;
using Xunit;
using ZalteZo.Report;

namespace ZalteZo.Tests
{
    /// <summary>The report base (columns, dates, page, Excel rows) through the person ledger and the reminders report.</summary>
    public class ReportFormTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// The ledger test enters a debt on Day1, a receive on Day2 and a credit on Day3.
        /// </summary>
        static readonly DateTime Day1 = new DateTime(2024, 4, 1), Day2 = new DateTime(2024, 4, 5), Day3 = new DateTime(2024, 4, 9);

        /// <summary>
        /// Reads only fields declared on ReportForm itself. Type.GetField does not return private
        /// fields of other types in the hierarchy.
        /// </summary>
        static T Get<T>(ReportForm form, string name) => (T)typeof(ReportForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        static void Report(ReportForm form) => form.GetType().GetMethod("btnReport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        /// <summary>
        /// Converted to display digits for matching page text. DataExcel comparisons use
        /// ToNumberString directly.
        /// </summary>
        static string Money(double v) => PersianDateHelper.ToDisplayNumber(Utils.ToNumberString(v, true));
        static string[] Lines(ReportForm form) => Get<Control>(form, "webBrowser1").Text.Split('\n');

        // the checked columns are the page's header line, HeadersExcel, and the width of every DataExcel row
        static void AssertColumns(ReportForm form)
        {
            var items = Get<CheckedListBox>(form, "chkListItems");
            // The headers must be the checked items, in the list's order.
            Assert.Equal(items.CheckedItems.Cast<object>().Select(o => o.ToString()), form.HeadersExcel);
            Assert.Contains(string.Join("\t", form.HeadersExcel.Select(PersianDateHelper.ToDisplayNumber)), Lines(form));
            Assert.All(form.DataExcel, row => Assert.Equal(form.HeadersExcel.Count, row.Length));
        }

        [Fact]
        public void Ledger_RowsTotalsAndOpeningOfAPerson()
        {
            // The debt is 1000000, and the receive of 300000 and the credit of 200000 reduce it,
            // leaving 1000000 − 500000 = 500000 owed.
            int pid = Person.Insert(new Person(0, "سارا", "احمدی", "", "", "L-1") { GroupInfo = new PersonGroup(1, ""), Sex = "F" });
            Debtor.Insert(new Debtor { PersonInfo = new Person(pid, ""), Date = Day1, Price = 1000000, Desc = "شهریه" });
            Receive.Insert(new Receive(0, "") { PersonInfo = new Person(pid, ""), Date = Day2, Price = 300000, Type = 1, BankInfo = new Bank(0, ""), Desc = "قسط" });
            Creditor.Insert(new Creditor { PersonInfo = new Person(pid, ""), Date = Day3, Price = 200000, Desc = "تخفیف" });
            // The constructor takes the person id, and the report runs on opening.
            using (var form = new DaftarMoeenReportForm(pid))
            {
                form.Show();
                Application.DoEvents();
                // opened from the person list: the whole ledger at once
                Assert.Equal(3, form.DataExcel.Count);
                // The total line ends with credits 500000, debits 1000000, the status and the
                // balance 500000.
                Assert.Contains(Lines(form), l => l.StartsWith("جمع کل") && l.EndsWith(string.Join("\t", Money(500000), Money(1000000), "بدهکار", Money(500000))));

                // from the second document on, without the name and document number columns
                Get<EasyDateTime>(form, "faDateFrom").Value = Day2;
                Get<EasyDateTime>(form, "faDateTo").Value = Day3;
                var items = Get<CheckedListBox>(form, "chkListItems");
                items.SetItemChecked(1, false);
                items.SetItemChecked(3, false);
                Report(form);
                AssertColumns(form);
                Assert.Equal(new[] { "ردیف", "سند#تاریخ سند", "سند#شرح سند", "سند#بستانکار", "سند#بدهکار", "سند#وضعیت", "سند#مانده" }, form.HeadersExcel);
                // The running balance starts from the 1000000 opening: 1000000 − 300000 = 700000,
                // then 700000 − 200000 = 500000. The description joins the document kind with its
                // text.
                Assert.Equal(new[] { "1", PersianDateHelper.FormatDisplayDate(Day2), "دریافت (قسط)", Utils.ToNumberString(300000, true), Utils.ToNumberString(0, true), "بدهکار", Utils.ToNumberString(700000, true) }, form.DataExcel[0]);
                Assert.Equal(new[] { "2", PersianDateHelper.FormatDisplayDate(Day3), "بستانکار (تخفیف)", Utils.ToNumberString(200000, true), Utils.ToNumberString(0, true), "بدهکار", Utils.ToNumberString(500000, true) }, form.DataExcel[1]);
                string[] lines = Lines(form);
                Assert.Contains(lines, l => l.StartsWith("ابتدا دوره") && l.EndsWith("بدهکار\t" + Money(1000000)));
                // Inside the range only credits move: 300000 + 200000 = 500000, with 0 debits.
                Assert.Contains(lines, l => l.StartsWith("جمع کل") && l.EndsWith(string.Join("\t", Money(500000), Money(0), "بدهکار", Money(500000))));
                // the opening and total labels span the columns before their figures
                var browser = Get<Control>(form, "webBrowser1");
                // The HTML is read through DocumentText on the control's runtime type.
                string html = (string)browser.GetType().GetProperty("DocumentText").GetValue(browser);
                Assert.Contains("colspan='5'", html);
                Assert.Contains("colspan='3'", html);
                form.Close();
            }
        }

        [Fact]
        public void Reminders_InTheDateRange()
        {
            // Reminders fall on Day1, Day1 + 20 and Day1 + 40. The range Day1..Day1 + 25 keeps the
            // first two.
            for (int d = 0; d < 3; d++)
                Reminder.Insert(new Reminder(0, "تمدید " + d) { Date = Day1.AddDays(d * 20), Number = d + 1, PersonInfo = new Person(1, ""), Type = "R" });
            using (var form = new ReminderReportForm())
            {
                form.Show();
                Application.DoEvents();
                Get<EasyDateTime>(form, "faDateFrom").Value = Day1;
                Get<EasyDateTime>(form, "faDateTo").Value = Day1.AddDays(25);
                var items = Get<CheckedListBox>(form, "chkListItems");
                for (int i = 0; i < items.Items.Count; i++)
                    items.SetItemChecked(i, i <= 2);
                Report(form);
                AssertColumns(form);
                Assert.Equal(new[] { new[] { "1", PersianDateHelper.FormatDisplayDate(Day1), "تمدید 0" }, new[] { "2", PersianDateHelper.FormatDisplayDate(Day1.AddDays(20)), "تمدید 1" } }, form.DataExcel);
                // The label holds a digit, so it is compared in display digits as the page shows
                // it.
                Assert.DoesNotContain(Lines(form), l => l.Contains(PersianDateHelper.ToDisplayNumber("تمدید 2")));
                Assert.Contains(Lines(form), l => l.Contains(PersianDateHelper.ToDisplayNumber("تمدید 1")));
                form.Close();
            }
        }

        [Fact]
        public void IntervalPresets_SetTheDates()
        {
            // The form is never shown, so these checks rely on the presets applied when it is
            // constructed.
            using (var form = new ReminderReportForm())
            {
                var from = Get<EasyDateTime>(form, "faDateFrom");
                var to = Get<EasyDateTime>(form, "faDateTo");
                var interval = Get<ToolStripComboBox>(form, "cmbInterval");
                var pc = new PersianCalendar();
                // Preset 3 covers the current Persian month: from is its first day and to its last
                // day. The day after to falls in the next month, and % 12 + 1 wraps month 12 to 1.
                Assert.Equal(3, interval.SelectedIndex);
                Assert.Equal(new DateTime(pc.GetYear(DateTime.Today), pc.GetMonth(DateTime.Today), 1, pc), from.Value);
                Assert.Equal(pc.GetMonth(DateTime.Today), pc.GetMonth(to.Value.Value));
                Assert.Equal(pc.GetMonth(DateTime.Today) % 12 + 1, pc.GetMonth(to.Value.Value.AddDays(1)));
                // Preset 1 sets both ends to today.
                interval.SelectedIndex = 1;
                Assert.Equal(DateTime.Today, from.Value);
                Assert.Equal(DateTime.Today, to.Value);
                // Preset 7 clears both dates.
                interval.SelectedIndex = 7;
                Assert.Null(from.Value);
                Assert.Null(to.Value);
                // Setting a date by hand moves the preset combo back to index 0.
                to.Value = Day3;
                Assert.Equal(0, interval.SelectedIndex);
            }
        }
    }
}
