/*
 * Drives the service, cost and income report forms through reflection against the fixture's
 * database. Each test inserts its own rows, opens a form and sets its filter combos. Run then
 * picks a mode, a date range and the checked columns, and invokes the form's private report click
 * handler. Run also checks the shape every report must keep: one header per checked column, each
 * row as wide as the headers, and the header line and every row present as tab-joined lines of the
 * browser control's text. The tests compare HeadersExcel and DataExcel with exact values built by
 * the program's own number and date formatters, and AssertTotal checks the line under the last
 * row.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Formatting;
using OfficeOpenXml;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Forms;
using Xunit;
using ZalteZo.Report;

namespace ZalteZo.Tests
{
    /// <summary>The service, cost and income reports, each in its list / per type (person) / per bank modes, over a date range.</summary>
    public class ServiceCostIncomeReportTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// May1 to May31 is the default range Run applies, so Jun10 rows stay out of every report
        /// unless a test passes Jun10 as its range.
        /// </summary>
        static readonly DateTime May1 = new DateTime(2024, 5, 1), May5 = new DateTime(2024, 5, 5), May31 = new DateTime(2024, 5, 31), Jun10 = new DateTime(2024, 6, 10);

        /// <summary>
        /// Walks from the runtime type up through its base types, because DeclaredOnly finds a
        /// private field only on the type that declares it. It returns null when no type has the
        /// name, so a misspelt name fails later, at first use, with a NullReferenceException.
        /// </summary>
        static T Get<T>(object form, string name) where T : class
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                // This is a reference cast, so asking for the wrong control type throws
                // InvalidCastException.
                if (f != null) return (T)f.GetValue(form);
            }
            return null;
        }
        /// <summary>
        /// Formats amounts through the same helper, with the same flag, that the forms use, so
        /// expected cells compare equal as strings.
        /// </summary>
        static string Money(double v) => Utils.ToNumberString(v, true);
        /// <summary>
        /// Each line of the browser control's text is one rendered row of cells separated by tabs,
        /// the shape that Page builds.
        /// </summary>
        static string[] Lines(ReportForm form) => Get<Control>(form, "webBrowser1").Text.Split('\n');
        /// <summary>
        /// DataExcel keeps plain digits, while the rendered page shows display digits, so cells are
        /// tab-joined and then converted with ToDisplayNumber before lines are compared.
        /// </summary>
        static string Page(params string[] cells) => PersianDateHelper.ToDisplayNumber(string.Join("\t", cells));

        // mode, dates and the checked columns (by index, 0 = row number), then the report as btnReport_Click makes it
        static void Run(ReportForm form, string modeCombo, int mode, int[] columns, DateTime? from = null, DateTime? to = null)
        {
            // The meaning of each mode index depends on the form's combo, for example 0 for the
            // list and 3 for the per-bank report on the service form.
            Get<ToolStripComboBox>(form, modeCombo).SelectedIndex = mode;
            Get<EasyDateTime>(form, "faDateFrom").Value = from ?? May1;
            Get<EasyDateTime>(form, "faDateTo").Value = to ?? May31;
            var items = Get<CheckedListBox>(form, "chkListItems");
            // A null columns array checks every item; otherwise only the listed indices are
            // checked, and all others are unchecked so that earlier runs leave nothing behind.
            for (int i = 0; i < items.Items.Count; i++)
                items.SetItemChecked(i, columns == null || columns.Contains(i));
            // The handler is private and is called with the form as sender, as a button click
            // would call it.
            form.GetType().GetMethod("btnReport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            // Modes that write their own headers must still keep to the checklist: one header per
            // checked item.
            Assert.Equal(items.CheckedItems.Count, form.HeadersExcel.Count);
            Assert.All(form.DataExcel, row => Assert.Equal(form.HeadersExcel.Count, row.Length));
            // Lines are matched whole and in any order, so each row must render as exactly one
            // line; the order of rows is checked separately by the tests' DataExcel equality.
            Assert.Contains(Page(form.HeadersExcel.ToArray()), Lines(form));
            foreach (string[] row in form.DataExcel)
                Assert.Contains(Page(row), Lines(form));
        }

        // the line under the last row: the total in the last column (its label spans the others), or no total
        static void AssertTotal(ReportForm form, double? total)
        {
            string[] lines = Lines(form);
            // Needs at least one data row, since Last throws on an empty DataExcel; the empty
            // report is checked directly in the cost test.
            string next = lines[Array.IndexOf(lines, Page(form.DataExcel.Last())) + 1];
            if (total.HasValue)
            {
                // The total is the last tab-separated cell of the line under the rows, in display
                // digits.
                Assert.EndsWith("\t" + PersianDateHelper.ToDisplayNumber(Money(total.Value)), next);
                var browser = Get<Control>(form, "webBrowser1");
                // Get returns the browser as Control, so DocumentText is read by reflection. The
                // label spans every column but the amount: with 7 headers the page must hold
                // colspan='6'.
                Assert.Contains($"colspan='{form.HeadersExcel.Count - 1}'", (string)browser.GetType().GetProperty("DocumentText").GetValue(browser));
            }
            else
                Assert.DoesNotMatch("\t[۰-۹]+$", next);
        }

        /// <summary>
        /// Show followed by DoEvents lets the form's load code run and fill its combos before a
        /// test sets SelectedIndex on them.
        /// </summary>
        static T Open<T>() where T : ReportForm, new()
        {
            var form = new T();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void Services_List_PerType_PerPerson_PerBank()
        {
            int women = PersonGroup.Insert(new PersonGroup(0, "بانوان"));
            int ali = Person.Insert(new Person(0, "علی", "رضایی", "", "", "S-1") { GroupInfo = new PersonGroup(1, ""), Sex = "M" });
            int maryam = Person.Insert(new Person(0, "مریم", "کریمی", "", "", "S-2") { GroupInfo = new PersonGroup(women, ""), Sex = "F" });
            int bank = Bank.Insert(new Bank(0, "ملت") { No = "1", Cart = "", Shaba = "", Desc = "" });
            int locker = ServiceType.Insert(new ServiceType(0, "کمد") { Price = 0, Desc = "" }), buffet = ServiceType.Insert(new ServiceType(0, "بوفه") { Price = 0, Desc = "" });
            // Tuples hold type, person, date, price and bank. A bank of 0 means no bank, and the
            // reports show such a row under the cash-box name. The Jun10 locker row lies outside
            // the default range.
            foreach (var s in new[] { (locker, ali, May1, 100000.0, bank), (locker, maryam, May5, 250000.0, 0), (buffet, ali, May5, 40000.0, 0), (locker, ali, Jun10, 400000.0, bank) })
                Service.Insert(new Service(0, "") { ServiceTypeInfo = new ServiceType(s.Item1, ""), PersonInfo = new Person(s.Item2, ""), Date = s.Item3, Price = s.Item4, BankInfo = new Bank(s.Item5, ""), Detail = "", Desc = "" });
            using (var form = Open<ServiceReportForm>())
            {
                // FindIndex over GetList assumes the combo holds the service types in the same
                // order as GetList.
                Get<ToolStripComboBox>(form, "cmdServiceType").SelectedIndex = ServiceType.GetList().FindIndex(t => t.ID == locker);
                // Checklist indices 0, 3, 4, 6, 7, 22 and 24 give the seven headers asserted
                // below; in the expected rows the May 5 row comes before the May 1 row.
                Run(form, "cmdListName", 0, new[] { 0, 3, 4, 6, 7, 22, 24 });
                Assert.Equal(new[] { "ردیف", "نوع خدمت", "تاریخ", "کد عضویت", "نام و نام خانوادگی", "بانک", "مبلغ" }, form.HeadersExcel);
                Assert.Equal(new[] {
                    new[] { "1", "کمد", PersianDateHelper.FormatDisplayDate(May5), "S-2", "مریم کریمی", "صندوق(نقدی)", Money(250000) },
                    new[] { "2", "کمد", PersianDateHelper.FormatDisplayDate(May1), "S-1", "علی رضایی", "ملت", Money(100000) } }, form.DataExcel);
                // Only locker rows in May count because of the type filter: 250000 + 100000 =
                // 350000.
                AssertTotal(form, 350000);

                // the Excel file holds the headers and the rows
                string xlsx = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
                // after saving it opens the file in Excel; without Excel here it says so in a message box, closed here
                var timer = new Timer { Interval = 50 };
                // ExportExcel blocks inside a modal message box, and this timer ticks on the UI
                // thread meanwhile, finds the box by type name and closes it.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxFa")?.Close();
                timer.Start();
                Utils.ExportExcel(xlsx, form.HeadersExcel, form.DataExcel);
                timer.Stop();
                using (var package = new ExcelPackage(new FileInfo(xlsx)))
                {
                    var sheet = package.Workbook.Worksheets[1];
                    // Row 1 of the sheet holds the seven headers, and data starts at row 2, so row
                    // 3 column 7 is the second row's amount.
                    Assert.Equal(form.HeadersExcel, Enumerable.Range(1, 7).Select(c => sheet.Cells[1, c].Text));
                    Assert.Equal("مریم کریمی", sheet.Cells[2, 5].Text);
                    // The amount is stored as a number, 100000.0, not as the formatted text shown
                    // in DataExcel.
                    Assert.Equal(100000.0, sheet.Cells[3, 7].Value);
                }
                File.Delete(xlsx);

                // An index of -1 clears the type filter, so every service type is counted again.
                Get<ToolStripComboBox>(form, "cmdServiceType").SelectedIndex = -1;
                Run(form, "cmdListName", 1, null);
                // Per type in May: the buffet row gives 40000, and the locker rows give 100000 +
                // 250000 = 350000; the June locker row is left out.
                Assert.Equal(new[] { new[] { "1", "بوفه", Money(40000) }, new[] { "2", "کمد", Money(350000) } }, form.DataExcel);
                AssertTotal(form, 390000);

                Run(form, "cmdListName", 2, null);
                // Per person: the first member has 100000 + 40000 = 140000, and the second member
                // has 250000.
                Assert.Equal(new[] { new[] { "1", "علی رضایی", Money(140000) }, new[] { "2", "مریم کریمی", Money(250000) } }, form.DataExcel);
                // The group filter leaves only the member placed in the women's group.
                Get<ToolStripComboBox>(form, "cmdPersonGroup").SelectedIndex = PersonGroup.GetList().FindIndex(g => g.ID == women);
                Run(form, "cmdListName", 2, null);
                Assert.Equal(new[] { new[] { "1", "مریم کریمی", Money(250000) } }, form.DataExcel);

                Run(form, "cmdListName", 3, null);
                // Per bank: the cash rows give 250000 + 40000 = 290000, and the bank row gives
                // 100000, for a total of 390000.
                Assert.Equal(new[] { new[] { "1", "صندوق(نقدی)", Money(290000) }, new[] { "2", "ملت", Money(100000) } }, form.DataExcel);
                AssertTotal(form, 390000);
                // without the amount column no total stands under the bank names
                Run(form, "cmdListName", 3, new[] { 0, 1 });
                AssertTotal(form, null);
                // A range of Jun10 to Jun10 leaves only the June row, which has a bank.
                Run(form, "cmdListName", 3, null, Jun10, Jun10);
                Assert.Equal(new[] { new[] { "1", "ملت", Money(400000) } }, form.DataExcel);
                form.Close();
            }
        }

        [Fact]
        public void Costs_List_PerType_PerBank()
        {
            int bank = Bank.Insert(new Bank(0, "تجارت") { No = "2", Cart = "", Shaba = "", Desc = "" });
            int rent = CostType.Insert(new CostType(0, "اجاره")), bill = CostType.Insert(new CostType(0, "قبض"));
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(rent, ""), Date = May1, Price = 3000000, Type = 2, BankInfo = new Bank(bank, ""), Desc = "اردیبهشت" });
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(bill, ""), Date = May5, Price = 500000, Type = 1, BankInfo = new Bank(0, ""), Desc = "برق" });
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(rent, ""), Date = Jun10, Price = 3000000, Type = 2, BankInfo = new Bank(bank, ""), Desc = "خرداد" });
            using (var form = Open<CostReportForm>())
            {
                Assert.Equal("گزارش هزینه ها", form.Text);
                // Checklist indices 0, 3, 4, 6, 7 and 8 map to row number, type, date, bank,
                // description and amount.
                Run(form, "reportTypeCmb", 0, new[] { 0, 3, 4, 6, 7, 8 });
                Assert.Equal(new[] { "ردیف", "نوع هزینه", "تاریخ", "بانک", "شرح", "مبلغ" }, form.HeadersExcel);
                Assert.Equal(new[] {
                    new[] { "1", "قبض", PersianDateHelper.FormatDisplayDate(May5), "صندوق(نقدی)", "برق", Money(500000) },
                    new[] { "2", "اجاره", PersianDateHelper.FormatDisplayDate(May1), "تجارت", "اردیبهشت", Money(3000000) } }, form.DataExcel);
                // The two May costs give 500000 + 3000000 = 3500000; the June rent is outside the
                // range.
                AssertTotal(form, 3500000);
                // With the bank filter set, only the May rent paid through that bank remains.
                Get<ToolStripComboBox>(form, "bankCmb").SelectedIndex = Bank.GetList().FindIndex(b => b.ID == bank);
                Run(form, "reportTypeCmb", 0, new[] { 0, 3, 8 });
                Assert.Equal(new[] { new[] { "1", "اجاره", Money(3000000) } }, form.DataExcel);

                Run(form, "reportTypeCmb", 1, null);
                Assert.Equal(new[] { new[] { "1", "اجاره", Money(3000000) }, new[] { "2", "قبض", Money(500000) } }, form.DataExcel);
                AssertTotal(form, 3500000);

                // the headers written over BeginReport's keep to the checked columns
                Get<ToolStripComboBox>(form, "bankCmb").SelectedIndex = -1;
                // Mode 2 writes its own headers, yet with only items 0 and 2 checked the bank name
                // column is dropped. The rows are the bank's 3000000 and the cash box's 500000.
                Run(form, "reportTypeCmb", 2, new[] { 0, 2 });
                Assert.Equal(new[] { "ردیف", "جمع هزینه (ریال)" }, form.HeadersExcel);
                Assert.Equal(new[] { new[] { "1", Money(3000000) }, new[] { "2", Money(500000) } }, form.DataExcel);
                AssertTotal(form, 3500000);
                // No cost falls between Jun 11 and Jun 15, so the report is empty and AssertTotal,
                // which needs a last row, cannot be used.
                Run(form, "reportTypeCmb", 2, null, Jun10.AddDays(1), Jun10.AddDays(5));
                Assert.Empty(form.DataExcel);
                string[] lines = Lines(form);
                // The line after the header must not end in a number, so an empty report shows no
                // total line.
                Assert.DoesNotMatch("\t[۰-۹]+$", lines[Array.IndexOf(lines, Page(form.HeadersExcel.ToArray())) + 1]);
                form.Close();
            }
        }

        [Fact]
        public void Incomes_List_PerType_PerBank()
        {
            int bank = Bank.Insert(new Bank(0, "سپه") { No = "3", Cart = "", Shaba = "", Desc = "" });
            int buffet = IncomeType.Insert(new IncomeType(0, "اجاره بوفه"));
            Income.Insert(new Income(0, "") { IncomeTypeInfo = new IncomeType(buffet, ""), Date = May1, Price = 800000, Type = 2, BankInfo = new Bank(bank, ""), Desc = "" });
            // Income type 1 is not inserted here; the per-type report below shows it under its
            // seeded name.
            Income.Insert(new Income(0, "") { IncomeTypeInfo = new IncomeType(1, ""), Date = May5, Price = 60000, Type = 2, BankInfo = new Bank(bank, ""), Desc = "سود" });
            Income.Insert(new Income(0, "") { IncomeTypeInfo = new IncomeType(buffet, ""), Date = May5, Price = 700000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            Income.Insert(new Income(0, "") { IncomeTypeInfo = new IncomeType(buffet, ""), Date = Jun10, Price = 900000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            using (var form = Open<IncomeReportForm>())
            {
                Get<ToolStripComboBox>(form, "cmbIncomeType").SelectedIndex = IncomeType.GetList().FindIndex(t => t.ID == buffet);
                Run(form, "cmbOperation", 0, new[] { 0, 2, 3, 4, 6, 8 });
                Assert.Equal(new[] { "ردیف", "شماره", "نوع درآمد", "تاریخ", "بانک", "مبلغ" }, form.HeadersExcel);
                // With the type filter, the two May buffet incomes remain, 700000 and 800000; the
                // June income is outside the range.
                Assert.Equal(new[] { "اجاره بوفه", "اجاره بوفه" }, form.DataExcel.Select(r => r[2]));
                Assert.Equal(new[] { Money(700000), Money(800000) }, form.DataExcel.Select(r => r[5]));
                // In list mode, the total line starts with its label and ends with 700000 + 800000
                // = 1500000.
                Assert.Contains(Lines(form), l => l.StartsWith("جمع کل:") && l.EndsWith(PersianDateHelper.ToDisplayNumber(Money(1500000))));

                Get<ToolStripComboBox>(form, "cmbIncomeType").SelectedIndex = -1;
                Run(form, "cmbOperation", 1, null);
                // Per type: 1500000 for the buffet, plus the 60000 seeded-type income, totals
                // 1560000.
                Assert.Equal(new[] { new[] { "1", "اجاره بوفه", Money(1500000) }, new[] { "2", "سود بانکی", Money(60000) } }, form.DataExcel);
                AssertTotal(form, 1560000);

                Get<ToolStripComboBox>(form, "cmbBank").SelectedIndex = Bank.GetList().FindIndex(b => b.ID == bank);
                // With the bank filter and only items 1 and 2 checked, there is no row-number
                // column. The bank's 800000 + 60000 = 860000, and the 700000 cash income is
                // filtered out.
                Run(form, "cmbOperation", 2, new[] { 1, 2 });
                Assert.Equal(new[] { "بانک", "جمع درآمد (ریال)" }, form.HeadersExcel);
                Assert.Equal(new[] { new[] { "سپه", Money(860000) } }, form.DataExcel);
                form.Close();
            }
        }
    }
}
