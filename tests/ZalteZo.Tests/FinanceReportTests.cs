/*
 * Tests four report forms on money documents entered through the entities. These are the finance
 * list with its bank opening and closing balance and its Excel export, the bank ledger, the
 * debtors and creditors report with its state filter and SMS list, and the finance chart by month.
 * Reflection helpers read private fields, set combos from the form's own lists and call click
 * handlers directly. Answering clicks through the message boxes and modal forms that open while a
 * handler blocks. Each fact makes its own bank, group or people, and the chart fact moves its
 * dates a year back.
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
using ZalteZo.Charting;
using ZalteZo.Report;

namespace ZalteZo.Tests
{
    /// <summary>The money reports: finance list, finance chart, debtors/creditors and the bank ledger, on documents entered through the entities.</summary>
    public class FinanceReportTests : IClassFixture<DatabaseFixture>
    {
        // Day0 before the range (اسفند ۱۴۰۲), Day1 in فروردین, Day2 and Day3 in اردیبهشت ۱۴۰۳
        static readonly DateTime Day0 = new DateTime(2024, 3, 15), Day1 = new DateTime(2024, 4, 5), Day2 = new DateTime(2024, 5, 2), Day3 = new DateTime(2024, 5, 10),
            From = new DateTime(2024, 4, 1), To = new DateTime(2024, 5, 31);

        /// <summary>
        /// DeclaredOnly finds only fields declared on that exact type, so the loop walks up the
        /// base types until the name is found; an unknown name ends at object, whose BaseType is
        /// null, and the next GetField throws.
        /// </summary>
        static T F<T>(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
        }
        /// <summary>
        /// Calls a private handler as a click would, with the form as sender.
        /// </summary>
        static void Call(ReportForm form, string method) => form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        static string[] Lines(ReportForm form) => F<Control>(form, "webBrowser1").Text.Split('\n');
        static string Money(double v) => Utils.ToNumberString(v, true);
        /// <summary>
        /// Joins cells with tabs after ToDisplayNumber, the shape one row has in the page lines.
        /// </summary>
        static string Show(params string[] cells) => string.Join("\t", cells.Select(PersianDateHelper.ToDisplayNumber));
        static void Dates(ReportForm form, DateTime? from, DateTime? to)
        {
            F<EasyDateTime>(form, "faDateFrom").Value = from;
            F<EasyDateTime>(form, "faDateTo").Value = to;
        }
        /// <summary>
        /// Selects the index of the first item in the form's private list that which accepts; the
        /// index is -1 if none does.
        /// </summary>
        static void Choose<T>(ReportForm form, string combo, string list, Func<T, bool> which) => F<ToolStripComboBox>(form, combo).SelectedIndex = F<List<T>>(form, list).FindIndex(x => which(x));

        // Runs act; a MessageBoxFa it opens is answered "بله"/"تایید", another modal form is handed to other
        static void Answering(Action act, Action<Form> other = null)
        {
            // The timer ticks on the UI thread even inside a modal loop; each tick takes the last
            // visible modal form.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                // A message box is answered with the button, two levels down, whose text is بله or
                // تایید; any other modal form goes to other, which has to close it or the handler
                // keeps blocking.
                if (open is MessageBoxFa)
                    open.Controls.Cast<Control>().SelectMany(x => x.Controls.Cast<Control>()).OfType<Button>().First(x => x.Text == "بله" || x.Text == "تایید").PerformClick();
                else if (open != null && other != null)
                    other(open);
            };
            timer.Start();
            try { act(); } finally { timer.Stop(); }
        }

        static int NewBank(string name, double first) => Bank.Insert(new Bank(0, name) { FirstAmount = first, No = "", Cart = "", Shaba = "", Desc = "" });
        static int NewPerson(string first, string sex, int group = 1) => Person.Insert(new Person(0, first, "آزمون", "0912" + first.Length, "", "F-" + first) { GroupInfo = new PersonGroup(group, ""), Sex = sex });
        /// <summary>
        /// Bank id 0 makes a type 1 document and any other bank a type 2 one; the cash receipt on
        /// Day2 uses 0, so it stays out of the bank report.
        /// </summary>
        static void AddReceive(int person, int bank, DateTime d, double price, string desc) =>
            ZalteZo.Receive.Insert(new Receive(0, "") { PersonInfo = new Person(person, ""), Date = d, Price = price, Type = bank == 0 ? 1 : 2, BankInfo = new Bank(bank, ""), Desc = desc });
        /// <summary>
        /// Pay is always type 2 with the given bank.
        /// </summary>
        static int AddPay(int person, int bank, DateTime d, double price, string desc) =>
            ZalteZo.Pay.Insert(new Pay(0, "") { PersonInfo = new Person(person, ""), Date = d, Price = price, Type = 2, BankInfo = new Bank(bank, ""), Desc = desc });
        static void AddCost(int bank, DateTime d, double price, string desc) =>
            ZalteZo.Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(1, ""), Date = d, Price = price, Type = 2, BankInfo = new Bank(bank, ""), Desc = desc });
        static void AddIncome(int bank, DateTime d, double price) =>
            ZalteZo.Income.Insert(new Income(0, "") { IncomeTypeInfo = new IncomeType(1, ""), Date = d, Price = price, Type = 2, BankInfo = new Bank(bank, ""), Desc = "سود" });

        [Fact]
        public void Finance_BankDocumentsWithOpeningAndBalance_ToExcel()
        {
            // The bank opens at 1,000,000; the 80,000 income on Day0 is before the range and the
            // Day2 receipt has no bank, so three rows remain.
            int bank = NewBank("ملت", 1000000), p = NewPerson("سارا", "F");
            AddIncome(bank, Day0, 80000);
            AddReceive(p, bank, Day1, 300000, "قسط");
            AddReceive(p, 0, Day2, 150000, "نقدی");
            AddPay(p, bank, Day2, 100000, "حق الزحمه");
            AddCost(bank, Day3, 50000, "اجاره سالن");
            using (var form = new FinanceReportForm())
            {
                form.Show();
                Application.DoEvents();
                Dates(form, From, To);
                Choose<Bank>(form, "cboBank", "Banks", b => b.ID == bank);
                F<ToolStripComboBox>(form, "cboPayType").SelectedIndex = 0;   // با مانده قبلی بانک
                var items = F<CheckedListBox>(form, "chkListItems");
                for (int i = 0; i < items.Items.Count; i++) items.SetItemChecked(i, true);
                Call(form, "btnReport_Click");

                Assert.Equal(new[] { "ردیف", "نام", "زمان ثبت", "کد", "نوع عملیات", "تاریخ", "توضیحات", "نوع", "شماره حساب", "مبلغ" }, form.HeadersExcel);
                // newest first; each value under its own header (the name under "نام")
                Assert.Equal(new[] { "هزینه", "پرداخت", "دریافت" }, form.DataExcel.Select(r => r[4]));
                // The cost has no person, so its name cell is empty.
                Assert.Equal(new[] { "", "سارا آزمون", "سارا آزمون" }, form.DataExcel.Select(r => r[1]));
                Assert.Equal(new[] { "اجاره سالن", "حق الزحمه", "قسط" }, form.DataExcel.Select(r => r[6]));
                Assert.Equal(new[] { Day3, Day2, Day1 }.Select(PersianDateHelper.FormatDisplayDate), form.DataExcel.Select(r => r[5]));
                // Money going out is negative: the cost -50,000, the pay -100,000, the receipt
                // +300,000.
                Assert.Equal(new[] { Money(-50000), Money(-100000), Money(300000) }, form.DataExcel.Select(r => r[9]));
                // Column 8 of the pay row holds the person's code.
                Assert.Equal("F-سارا", form.DataExcel[1][8]);
                // opening = first amount + the income before the range; closing = opening + the rows
                string[] lines = Lines(form);
                // Opening 1,000,000 + 80,000 = 1,080,000; closing 1,080,000 + 300,000 - 100,000 -
                // 50,000 = 1,230,000.
                Assert.Contains(Show("مانده قبلی", Money(1080000)), lines);
                Assert.Contains(Show("موجودی بانک", Money(1230000)), lines);
                Assert.Contains(Show(form.HeadersExcel.ToArray()), lines);

                string xlsx = Path.Combine(Path.GetTempPath(), "finance-" + Guid.NewGuid().ToString("N") + ".xlsx");
                Answering(() => Utils.ExportExcel(xlsx, form.HeadersExcel, form.DataExcel));   // the file is saved, then opening it in Excel fails here
                using (var pkg = new ExcelPackage(new FileInfo(xlsx)))
                {
                    var sheet = pkg.Workbook.Worksheets[1];
                    // The header and three rows end at row 4; the sheet is 1-based, so index 4 of
                    // a row is column 5 and index 1 is column 2.
                    Assert.Equal(4, sheet.Dimension.End.Row);
                    Assert.Equal("نام", sheet.Cells[1, 2].Text);
                    Assert.Equal(new[] { "هزینه", "پرداخت", "دریافت" }, Enumerable.Range(2, 3).Select(r => sheet.Cells[r, 5].Text));
                    Assert.Equal("سارا آزمون", sheet.Cells[3, 2].Text);
                }
                File.Delete(xlsx);
                form.Close();
            }
        }

        [Fact]
        public void BankLedger_OpeningBalanceAndState()
        {
            // The bank opens at 500,000, and the 200,000 receipt on Day0 falls before the range.
            int bank = NewBank("تجارت", 500000), p = NewPerson("رضا", "M");
            AddReceive(p, bank, Day0, 200000, "پیش از دوره");
            int pay = AddPay(p, bank, Day2, 50000, "برگشت");
            using (var form = new MoeenHesabReportForm(-1))
            {
                form.Show();
                Application.DoEvents();
                Choose<Bank>(form, "cmbPersonList", "Banks", b => b.ID == bank);
                Assert.True(F<ToolStripComboBox>(form, "cmbComparator").Enabled);   // with the opening row
                Dates(form, From, To);
                Call(form, "btnReport_Click");
                // opening = first amount + documents before the range; money in makes the bank "بدهکار"
                string[] lines = Lines(form);
                // Opening 500,000 + 200,000 = 700,000; the 50,000 pay in range brings it to
                // 650,000, still on the بدهکار side.
                Assert.Contains(Show("مانده سابق از تاریخ شروع", "بدهکار", Utils.ToNumberString(700000)), lines);
                Assert.Equal(new[] { "1", "تجارت", PersianDateHelper.FormatDisplayDate(Day2), pay.ToString(), "پرداخت - برگشت - ", Utils.ToNumberString(50000), "", "بدهکار", Utils.ToNumberString(650000) }, form.DataExcel.Single());
                Assert.Contains(Show("جمع کل", Utils.ToNumberString(50000), "", "بدهکار", Utils.ToNumberString(650000)), lines);

                // no document in the range: the total is the opening balance, with the same state
                Dates(form, To.AddDays(1), null);
                Call(form, "btnReport_Click");
                Assert.Empty(form.DataExcel);
                Assert.Contains(Show("جمع کل", "", Utils.ToNumberString(650000), "بدهکار", Utils.ToNumberString(650000)), Lines(form));

                // without the state and remain columns the opening and total labels span what is left
                var items = F<CheckedListBox>(form, "chkListItems");
                // Columns 7 and 8 are state and remain; with them off, the opening row is only its
                // label, and the total keeps just the two amount cells.
                items.SetItemChecked(7, false);
                items.SetItemChecked(8, false);
                Dates(form, From, To);
                Call(form, "btnReport_Click");
                lines = Lines(form);
                Assert.Contains("مانده سابق از تاریخ شروع", lines);
                Assert.Contains(Show("جمع کل", Utils.ToNumberString(50000), ""), lines);

                // the plain ledger (no opening row) starts from zero
                F<ToolStripComboBox>(form, "cmbComparator").SelectedIndex = 0;
                items.SetItemChecked(8, true);
                Call(form, "btnReport_Click");
                Assert.DoesNotContain(Lines(form), l => l.StartsWith("مانده سابق"));
                Assert.Equal(Utils.ToNumberString(50000), form.DataExcel.Single().Last());
                form.Close();
            }
        }

        [Fact]
        public void DebtorsCreditors_StateFilterTotalsAndSMS()
        {
            // All four people are in a new group, so the group filter leaves out every other
            // test's people.
            int group = PersonGroup.Insert(new PersonGroup(0, "بدهکاران آزمون") { Desc = "" });
            int a = NewPerson("آرزو", "F", group), b = NewPerson("بهرام", "M", group), c = NewPerson("کاوه", "M", group), d = NewPerson("دنیا", "F", group);
            // a: 1,000,000 debt less a 300,000 receipt; b: 400,000 credit and 100,000 paid; c:
            // only a 200,000 service; d has no documents.
            Debtor.Insert(new Debtor { PersonInfo = new Person(a, ""), Date = Day1, Price = 1000000, Desc = "" });
            AddReceive(a, 0, Day2, 300000, "");
            Creditor.Insert(new Creditor { PersonInfo = new Person(b, ""), Date = Day1, Price = 400000, Desc = "" });
            AddPay(b, 0, Day2, 100000, "");
            ZalteZo.Service.Insert(new Service(0, "") { ServiceTypeInfo = new ServiceType(1, ""), PersonInfo = new Person(c, ""), Date = Day1, Price = 200000, Detail = "", Desc = "", BankInfo = new Bank(0, "") });
            using (var form = new DebtorCreditorReportForm())
            {
                form.Show();
                Application.DoEvents();
                Choose<PersonGroup>(form, "cboPersonGroups", "PersonGroupList", g => g.ID == group);
                var state = F<ToolStripComboBox>(form, "cmbState");
                // Sets the state index, runs the report again and returns the name column.
                Func<int, string[]> names = s => { state.SelectedIndex = s; Call(form, "btnReport_Click"); return form.DataExcel.Select(r => r[1]).ToArray(); };

                Assert.Equal(new[] { "آرزو آزمون", "کاوه آزمون" }, names(1));       // debtors
                Assert.Equal(new[] { "بهرام آزمون" }, names(2));                    // creditors
                Assert.Equal(new[] { "دنیا آزمون" }, names(3));                     // zero accounts
                // Index 0 lists all four people.
                Assert.Equal(4, names(0).Length);

                state.SelectedIndex = 1;
                Call(form, "btnReport_Click");
                // a's row: 300,000 in column 3, 1,000,000 in column 5, state بدهکار, remain
                // 1,000,000 - 300,000 = 700,000.
                Assert.Equal(new[] { "1", "آرزو آزمون", "", Money(300000), "", Money(1000000), "", "", "", "بدهکار", Money(700000) }, form.DataExcel[0]);
                // the total of debtors is "بدهکار" and every total sits under its column (zero totals too)
                Assert.Contains(Show("", "0", Money(300000), "0", Money(1000000), "0", "0", Money(200000), "بدهکار", Money(900000)), Lines(form));

                // the SMS button opens the sending list with one message a row
                int messages = -1;
                // The sending list is a modal form; the callback counts its rows and closes it so
                // the click returns, and messages stays -1 if it never opens.
                Answering(() => Call(form, "btnSMS_Click"), sms => { messages = F<ListView>(sms, "listMessages").Items.Count; sms.Close(); });
                // Two messages, one for each debtor row.
                Assert.Equal(2, messages);
                form.Close();
            }
        }

        [Fact]
        public void FinanceChart_ByMonthOfABank_AndItsCosts()
        {
            // a year before the other tests' documents
            DateTime day0 = Day0.AddYears(-1), day1 = Day1.AddYears(-1), day2 = Day2.AddYears(-1), day3 = Day3.AddYears(-1);
            // The bank's opening is zero, so each month's sum is only its documents.
            int bank = NewBank("سپه", 0), p = NewPerson("نگار", "F");
            AddIncome(bank, day0, 80000);
            AddReceive(p, bank, day1, 300000, "");
            AddPay(p, bank, day2, 100000, "");
            AddCost(bank, day3, 50000, "");
            Debtor.Insert(new Debtor { PersonInfo = new Person(p, ""), Date = day1, Price = 999000, Desc = "" });   // not a bank transaction
            using (var form = new FinanceChartForm())
            {
                form.Show();
                Application.DoEvents();
                // From five days before day0 to To a year earlier covers all four bank documents.
                Dates(form, day0.AddDays(-5), To.AddYears(-1));
                F<ToolStripComboBox>(form, "comboSum").SelectedIndex = 1;   // table
                Func<DateTime, string> month = d => PersianDateHelper.FormatHundredsWithMonthName(PersianDateHelper.GetPersianYearMonthKey(d));
                // day0 income 80,000; day1 receipt 300,000; day2 and day3 share one month:
                // -100,000 - 50,000 = -150,000; the 999,000 debtor is absent.
                var expected = new[] { new[] { "1", month(day0), Money(80000) }, new[] { "2", month(day1), Money(300000) }, new[] { "3", month(day2), Money(-150000) } };
                Call(form, "btnReport_Click");
                Assert.Equal(new[] { "ردیف", "ماه", "مبلغ" }, form.HeadersExcel);
                Assert.Equal(expected, form.DataExcel);
                // Choosing the bank gives the same rows, since every bank document in this range
                // is on it.
                Choose<Bank>(form, "cboBankName", "banks", b => b.ID == bank);
                Call(form, "btnReport_Click");
                Assert.Equal(expected, form.DataExcel);
                // 80,000 + 300,000 - 100,000 - 50,000 = 230,000.
                Assert.Contains(Show("مبلغ واریز", Money(230000)), Lines(form));

                F<ToolStripComboBox>(form, "comboTypes").SelectedIndex = 2;   // costs only
                Call(form, "btnReport_Click");
                // Only the cost's month remains.
                Assert.Equal(new[] { new[] { "1", month(day3), Money(-50000) } }, form.DataExcel);

                // the chart page of the three months
                F<ToolStripComboBox>(form, "comboTypes").SelectedIndex = 0;
                F<ToolStripComboBox>(form, "comboSum").SelectedIndex = 0;
                Call(form, "btnReport_Click");
                // Chart mode still fills three month rows, and the first page line is the chart
                // title.
                Assert.Equal(3, form.DataExcel.Count);
                Assert.StartsWith(PersianDateHelper.ToDisplayNumber("نمودار کل تراکنش های بانکی"), Lines(form)[0]);
                var browser = F<Control>(form, "webBrowser1");
                // The chart data starts with the header pair and the first month with a plain
                // 80,000, not the formatted amount.
                Assert.Contains("[['ماه', 'مبلغ'], ['" + PersianDateHelper.ToDisplayNumber(month(day0)) + "',80000], ", (string)browser.GetType().GetProperty("DocumentText").GetValue(browser));
                form.Close();
            }
        }
    }
}
