/*
 * Drives the receive, pay and bank reports through their real forms against the fixture database,
 * then checks the tables and the page they produce. Entities are inserted through their Insert
 * methods and the form is shown. Private controls are then reached by reflection to set the dates,
 * filters and checked columns, and the private report click handler is invoked. Each run is
 * checked on HeadersExcel, DataExcel and the browser control's text, split into tab-separated
 * lines. RunModes takes one form through its list, per-person and per-bank modes in a fixed order,
 * because each step keeps the filters left by the step before it.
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
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Xunit;
using ZalteZo.Report;

namespace ZalteZo.Tests
{
    /// <summary>Receive and pay reports: the list, the sums per person and per bank, in a date range and with one other filter.</summary>
    public class ReceivePayReportTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Day1 to Day3 bound the report range used by RunModes. Later falls outside it, so the
        /// fourth document that Enter inserts must be missing from every in-range result.
        /// </summary>
        internal static readonly DateTime Day1 = new DateTime(2024, 4, 1), Day2 = new DateTime(2024, 4, 5), Day3 = new DateTime(2024, 4, 9), Later = new DateTime(2024, 5, 20);

        /// <summary>
        /// DeclaredOnly finds a private field only on the type that declares it, so the loop walks
        /// from the runtime type up through each base type. Some fields sit on the concrete form
        /// and others on ReportForm. Throws MissingFieldException when no type in the chain has the
        /// name.
        /// </summary>
        internal static T Field<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(form);
            }
            throw new MissingFieldException(name);
        }
        /// <summary>
        /// Calls the private click handler directly, with the form as sender, so the report is
        /// built synchronously without pressing the button.
        /// </summary>
        internal static void Report(ReportForm form) => form.GetType().GetMethod("btnReport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        /// <summary>
        /// Splits the browser control's text on newline only. Each row is then compared as its
        /// tab-joined cells.
        /// </summary>
        internal static string[] Lines(ReportForm form) => Field<Control>(form, "webBrowser1").Text.Split('\n');
        /// <summary>
        /// The raw money text as the reports store it in DataExcel. Page comparisons pass it
        /// through Shown.
        /// </summary>
        internal static string Money(double v) => Utils.ToNumberString(v, true);
        static string Shown(string s) => PersianDateHelper.ToDisplayNumber(s);

        // the page shows the checked headers over the rows and the total (label spanning the columns before it)
        internal static void AssertPage(ReportForm form, string total)
        {
            string[] lines = Lines(form);
            // The page shows numbers in display digits while HeadersExcel keeps the raw text, so
            // each header goes through Shown. At least one line, the title, must come before the
            // header line, hence header > 0.
            int header = Array.IndexOf(lines, string.Join("\t", form.HeadersExcel.Select(Shown)));
            Assert.True(header > 0);
            // The rows must follow the header line directly, in DataExcel order.
            Assert.Equal(form.DataExcel.Select(row => string.Join("\t", row.Select(Shown))), lines.Skip(header + 1).Take(form.DataExcel.Count));
            Assert.All(form.DataExcel, row => Assert.Equal(form.HeadersExcel.Count, row.Length));
            // The line right after the last row carries the total. When no total is expected, the
            // last visible character of that line must not be a digit.
            string after = lines[header + 1 + form.DataExcel.Count];
            if (total == null)
                Assert.False(char.IsDigit(after.TrimEnd().LastOrDefault()), after);
            else
                Assert.EndsWith("\t" + Shown(total), after);
        }

        /// <summary>
        /// Inserts one new person group and two people, the second in that group and the first in
        /// group 1. It also inserts two banks and four documents of one kind, pay or receive, and
        /// returns the new ids.
        /// </summary>
        static (int ali, int sara, int mellat, int tejarat, int vip) Enter(bool pay)
        {
            int vip = PersonGroup.Insert(new PersonGroup(0, pay ? "کارکنان" : "ویژه"));
            int ali = Person.Insert(new Person(0, "علی", pay ? "کریمی" : "رضایی", "", "", pay ? "P-1" : "R-1") { GroupInfo = new PersonGroup(1, ""), Sex = "M" });
            int sara = Person.Insert(new Person(0, "سارا", pay ? "نوری" : "احمدی", "", "", pay ? "P-2" : "R-2") { GroupInfo = new PersonGroup(vip, ""), Sex = "F" });
            int mellat = Bank.Insert(new Bank(0, pay ? "سپه" : "ملت") { No = "1", Cart = "", Shaba = "", Desc = "" });
            int tejarat = Bank.Insert(new Bank(0, pay ? "صادرات" : "تجارت") { No = "2", Cart = "", Shaba = "", Desc = "" });
            // The documents in Day1..Day3 sum to 300000 + 500000 + 200000 = 1000000, and the
            // 999000 on Later falls outside. Bank 0 marks the cash document, which is entered with
            // Type 1; the others get Type 2.
            var docs = new[] { (ali, Day1, 300000.0, mellat), (sara, Day2, 500000.0, tejarat), (ali, Day3, 200000.0, 0), (sara, Later, 999000.0, mellat) };
            foreach (var (person, date, price, bank) in docs)
                if (pay)
                    Pay.Insert(new Pay(0, "") { PersonInfo = new Person(person, ""), Date = date, Price = price, Type = bank == 0 ? 1 : 2, BankInfo = new Bank(bank, ""), Desc = "واریز" });
                else
                    Receive.Insert(new Receive(0, "") { PersonInfo = new Person(person, ""), Date = date, Price = price, Type = bank == 0 ? 1 : 2, BankInfo = new Bank(bank, ""), Desc = "قسط" });
            return (ali, sara, mellat, tejarat, vip);
        }

        /// <summary>
        /// Sets SelectedIndex by reflection on the combo's runtime type, to the index of the first
        /// match in the form's private list. A predicate matching nothing makes FindIndex return
        /// -1, which the bank sums step uses to drop the bank filter.
        /// </summary>
        static void Select<T>(ReportForm form, string list, string combo, Predicate<T> which) =>
            Field<ToolStripItem>(form, combo).GetType().GetProperty("SelectedIndex").SetValue(Field<ToolStripItem>(form, combo), Field<List<T>>(form, list).FindIndex(which));

        // mode 0 list (bank filter), mode 1 sums per person (group filter), mode 2 sums per bank, all between Day1 and Day3
        void RunModes(Func<ReportForm> create, string modeCombo, bool pay)
        {
            // Runs before the form is created, so the lists the form loads already hold the new
            // group and banks.
            var ids = Enter(pay);
            var form = create();
            string bankA = pay ? "سپه" : "ملت", bankB = pay ? "صادرات" : "تجارت";
            // Showing the form and pumping messages lets its load run before any control is set.
            form.Show();
            Application.DoEvents();
            var mode = Field<ToolStripComboBox>(form, modeCombo);
            Field<EasyDateTime>(form, "faDateFrom").Value = Day1;
            Field<EasyDateTime>(form, "faDateTo").Value = Day3;

            var items = Field<CheckedListBox>(form, "chkListItems");
            for (int k = 0; k < items.Items.Count; k++)
                items.SetItemChecked(k, true);
            Report(form);
            // The list is newest first, Day3, Day2, then Day1, and column 3 holds the date.
            Assert.Equal(new[] { Day3, Day2, Day1 }.Select(PersianDateHelper.FormatDisplayDate), form.DataExcel.Select(r => r[3]));
            // The person column is 6 for pay and 5 for receive. Only the first word, the first
            // name, is compared.
            Assert.Equal(new[] { "علی", "سارا", "علی" }, form.DataExcel.Select(r => r[pay ? 6 : 5].Split(' ')[0]));
            Assert.Equal(pay ? "نام خانوادگی" : "نام", form.HeadersExcel[pay ? 6 : 5]);
            // Column 19 names the bank, and the cash document shows the fixed label used for bank
            // 0.
            Assert.Equal(new[] { "صندوق(نقدی)", bankB, bankA }, form.DataExcel.Select(r => r[19]));
            AssertPage(form, Money(1000000));
            // With the bank filter on, only the 300000 document of Day1 remains.
            Select<Bank>(form, pay ? "_Banks" : "banks", "cmbBank", b => b.ID == ids.mellat);
            // Unchecks columns 1 to 18 except the date (3). Column 0 and the columns from 19 on
            // stay checked, which gives the five cells expected below.
            for (int k = 1; k < 19; k++)
                items.SetItemChecked(k, k == 3);
            Report(form);
            Assert.Equal(new[] { new[] { "1", PersianDateHelper.FormatDisplayDate(Day1), bankA, pay ? "واریز" : "قسط", Money(300000) } }, form.DataExcel);
            AssertPage(form, null);

            // The bank selection left from the list step does not narrow this mode. Ali's 300000 +
            // 200000 and Sara's 500000 give 500000 each and 1000000 in total.
            mode.SelectedIndex = 1;
            Report(form);
            Assert.Equal(new[] { "ردیف", pay ? "نام" : "نام و نام خانوادگی", pay ? "مبلغ" : "جمع مبلغ" }, form.HeadersExcel);
            // ordered on the name: pay on title and last name (آقای کریمی، خانم نوری), receive on the full name
            string[] ali = { pay ? "علی کریمی" : "علی رضایی", Money(500000) }, sara = { pay ? "سارا نوری" : "سارا احمدی", Money(500000) };
            // Row numbers are assigned from 1 after ordering.
            Assert.Equal((pay ? new[] { ali, sara } : new[] { sara, ali }).Select((r, i) => new[] { (i + 1).ToString(), r[0], r[1] }), form.DataExcel);
            AssertPage(form, Money(1000000));
            // The group filter keeps only Sara, the one person placed in the new group.
            Select<PersonGroup>(form, pay ? "_PersonGroups" : "personGroups", "cmbPersonGroup", g => g.ID == ids.vip);
            Report(form);
            Assert.Equal(new[] { new[] { "1", pay ? "سارا نوری" : "سارا احمدی", Money(500000) } }, form.DataExcel);
            Assert.Contains(Lines(form), l => l.Contains(pay ? "گروه: کارکنان" : "گروه: ویژه"));

            // The bank filter is still set, so only that bank's 300000 remains.
            mode.SelectedIndex = 2;
            Report(form);
            Assert.Equal(new[] { new[] { "1", bankA, Money(300000) } }, form.DataExcel);
            Select<Bank>(form, pay ? "_Banks" : "banks", "cmbBank", b => false);
            Report(form);
            Assert.Equal(new[] { "ردیف", pay ? "نام بانک" : "بانک", pay ? "مبلغ" : "جمع مبلغ" }, form.HeadersExcel);
            // The cash label stands for the 200000 document with bank 0. The expected order is the
            // names under ordinal comparison, numbered after sorting.
            var sums = new[] { new[] { bankA, Money(300000) }, new[] { bankB, Money(500000) }, new[] { "صندوق(نقدی)", Money(200000) } };
            Assert.Equal(sums.OrderBy(r => r[0], StringComparer.Ordinal).Select((r, i) => new[] { (i + 1).ToString(), r[0], r[1] }), form.DataExcel);
            AssertPage(form, Money(1000000));
            // sorted on the sum, largest first
            Field<ComboBox>(form, "cmbSort1").SelectedIndex = 1;
            Field<CheckBox>(form, "chkAsc1").Checked = false;
            Report(form);
            // 500000, 300000, 200000 in descending order of the sum.
            Assert.Equal(new[] { bankB, bankA, "صندوق(نقدی)" }, form.DataExcel.Select(r => r[1]));

            // no document in the range: an empty table, no total
            Field<EasyDateTime>(form, "faDateFrom").Value = Later.AddDays(1);
            Field<EasyDateTime>(form, "faDateTo").Value = Later.AddDays(2);
            // The group and sort settings from the earlier steps stay in place while each mode
            // runs.
            foreach (int m in new[] { 0, 1, 2 })
            {
                mode.SelectedIndex = m;
                Report(form);
                Assert.Empty(form.DataExcel);
                // The header line is still printed over an empty table.
                Assert.Contains(string.Join("\t", form.HeadersExcel.Select(Shown)), Lines(form));
            }
            // The form is not in a using block, so it is closed and disposed here.
            form.Close();
            form.Dispose();
        }

        [Fact]
        public void Receives_ListPersonSumsBankSums()
        {
            // The receive form keeps its mode in cmbOperation, the pay form in cmbType.
            RunModes(() => new ReceiveReportForm(), "cmbOperation", false);
        }

        [Fact]
        public void Pays_ListPersonSumsBankSums()
        {
            RunModes(() => new PayReportForm(), "cmbType", true);
        }
    }

    /// <summary>The bank accounts report: balances from the opening amount and the documents, the total, the chart, the Excel file.</summary>
    public class BankReportTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void Banks_BalancesTotalChartAndExcel()
        {
            // The bank opens at 1000000, gets a 250000 receive and a 50000 pay, and a separate
            // 80000 receive goes to cash (bank 0). That gives 1000000 + 250000 − 50000 = 1200000
            // for the bank and 80000 for cash, 1280000 in total.
            int mellat = Bank.Insert(new Bank(0, "ملت") { FirstAmount = 1000000, No = "111", Cart = "6104", Shaba = "IR01", Desc = "جاری" });
            Receive.Insert(new Receive(0, "") { PersonInfo = new Person(1, ""), Date = ReceivePayReportTests.Day1, Price = 250000, Type = 2, BankInfo = new Bank(mellat, ""), Desc = "" });
            Pay.Insert(new Pay(0, "") { PersonInfo = new Person(1, ""), Date = ReceivePayReportTests.Day2, Price = 50000, Type = 2, BankInfo = new Bank(mellat, ""), Desc = "" });
            Receive.Insert(new Receive(0, "") { PersonInfo = new Person(1, ""), Date = ReceivePayReportTests.Day2, Price = 80000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            using (var form = new BankReportForm())
            {
                form.Show();
                Application.DoEvents();
                string money(double v) => ReceivePayReportTests.Money(v);
                // run on opening; the registration time column is off
                Assert.Equal(new[] { "ردیف", "نام", "موجودی اولیه", "شماره", "شماره کارت", "شماره شبا", "شرح", "موجودی" }, form.HeadersExcel);
                // Cash is row 1 with an opening of 0 and empty account fields.
                Assert.Equal(new[] { new[] { "1", "صندوق(نقدی)", money(0), "", "", "", "", money(80000) }, new[] { "2", "ملت", money(1000000), "111", "6104", "IR01", "جاری", money(1200000) } }, form.DataExcel);
                ReceivePayReportTests.AssertPage(form, money(1280000));

                // Turning on grid lines and running the report again must still put the bank's
                // name on the page.
                ReceivePayReportTests.Field<ToolStripCheckBox>(form, "cbShowGrids").Checked = true;
                ReceivePayReportTests.Report(form);
                Assert.Contains(ReceivePayReportTests.Lines(form), l => l.Contains("ملت"));

                // A GUID keeps the temporary file name unique.
                string path = Path.Combine(Path.GetTempPath(), "bank-report-" + Guid.NewGuid().ToString("N") + ".xlsx");
                // The UI-thread timer ticks inside the message box's modal loop and closes every
                // open MessageBoxFa, so ExportExcel can return.
                var closer = new Timer { Interval = 300 };
                closer.Tick += (s, e) => { foreach (var box in Application.OpenForms.OfType<MessageBoxFa>().ToList()) box.Close(); };
                closer.Start();
                Utils.ExportExcel(path, form.HeadersExcel, form.DataExcel);
                closer.Stop();
                using (var package = new ExcelPackage(new FileInfo(path)))
                {
                    // Sheet row 1 holds the headers, so the bank, which is the second data row,
                    // lands on sheet row 3. Money is written as a number and reads back as a
                    // double. An empty row 4 shows that only the two data rows were written.
                    var sheet = package.Workbook.Worksheets[1];
                    Assert.Equal("موجودی", sheet.Cells[1, 8].Value);
                    Assert.Equal("ملت", sheet.Cells[3, 2].Value);
                    Assert.Equal(1200000.0, sheet.Cells[3, 8].Value);
                    Assert.Null(sheet.Cells[4, 1].Value);
                }
                File.Delete(path);
                form.Close();
            }
        }
    }
}
