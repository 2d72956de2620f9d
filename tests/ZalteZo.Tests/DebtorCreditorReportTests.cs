/*
 * Drives the debtor and creditor report forms end to end. Enter writes two people, a group and
 * five documents, one of them deleted. Run, shared by both facts, opens the form, sets the range
 * and columns through private fields, runs the report and checks the Excel rows, the page lines
 * and the HTML. The same form instance is then reused in sequence: one person with fewer columns,
 * an Excel export read back with EPPlus, the sums per person filtered by group and by a wider
 * range, and an empty range. Each step relies on the combo, date and checkbox state left by the
 * step before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Formatting;
using OfficeOpenXml;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Xunit;
using ZalteZo.Report;
using static ZalteZo.Tests.ReceivePayReportTests;

namespace ZalteZo.Tests
{
    /// <summary>Debtor and creditor reports: the documents and the sums per person, in a date range, with a group or a person.</summary>
    public class DebtorCreditorReportTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Cells appear on the rendered page as PersianDateHelper.ToDisplayNumber gives them, so
        /// Excel values are passed through it before being compared with page lines.
        /// </summary>
        static string Shown(string s) => PersianDateHelper.ToDisplayNumber(s);

        // ali (general group): 300,000 on Day1 and 200,000 on Day3; sara (vip): 500,000 on Day2 and 999,000 later; one deleted
        static (int ali, int sara, int vip) Enter(bool creditor)
        {
            // The new group is made first so sara can be put in it; ali goes in group 1, so the
            // group filter later keeps only sara.
            int vip = PersonGroup.Insert(new PersonGroup(0, creditor ? "فروشندگان" : "بدهکاران ویژه"));
            int ali = Person.Insert(new Person(0, "علی", creditor ? "کریمی" : "رضایی", "0912", "", creditor ? "C-1" : "D-1") { GroupInfo = new PersonGroup(1, ""), Sex = "M" });
            int sara = Person.Insert(new Person(0, "سارا", creditor ? "نوری" : "احمدی", "0935", "", creditor ? "C-2" : "D-2") { GroupInfo = new PersonGroup(vip, ""), Sex = "F" });
            // Each tuple is person, date, price and a deleted flag; ali's 70,000 on Day2 is
            // inserted and then deleted, so its absence from every result shows deleted documents
            // are left out.
            foreach (var (person, date, price, deleted) in new[] { (ali, Day1, 300000.0, false), (sara, Day2, 500000.0, false), (ali, Day3, 200000.0, false), (sara, Later, 999000.0, false), (ali, Day2, 70000.0, true) })
            {
                int id = creditor ? Creditor.Insert(new Creditor { PersonInfo = new Person(person, ""), Date = date, Price = price, Desc = "طلب" })
                    : Debtor.Insert(new Debtor { PersonInfo = new Person(person, ""), Date = date, Price = price, Desc = "بدهی" });
                // The document is deleted through the same entity it was inserted with.
                if (deleted && creditor) Creditor.Delete(id);
                else if (deleted) Debtor.Delete(id);
            }
            return (ali, sara, vip);
        }

        /// <summary>
        /// The combo's SelectedIndex is set by reflection to the index of the first item in the
        /// form's private list that matches which; FindIndex gives -1 when nothing matches, which
        /// is how the person filter is cleared later.
        /// </summary>
        static void Select<T>(ReportForm form, string list, string combo, Predicate<T> which) =>
            Field<ToolStripItem>(form, combo).GetType().GetProperty("SelectedIndex").SetValue(Field<ToolStripItem>(form, combo), Field<List<T>>(form, list).FindIndex(which));

        // list (person filter) and sums per person (group filter) between Day1 and Day3; price column of the list at priceIndex
        void Run(Func<ReportForm> create, bool creditor, int priceIndex, int nameIndex)
        {
            var ids = Enter(creditor);
            var form = create();
            string ali = creditor ? "علی کریمی" : "علی رضایی", sara = creditor ? "سارا نوری" : "سارا احمدی";
            // Show runs the form's Load and DoEvents pumps pending messages, so the lists and
            // combos are filled before the fields are set.
            form.Show();
            Application.DoEvents();
            Field<EasyDateTime>(form, "faDateFrom").Value = Day1;
            Field<EasyDateTime>(form, "faDateTo").Value = Day3;
            var items = Field<CheckedListBox>(form, "chkListItems");
            // Every column item is checked, giving the full 20-column layout asserted next.
            for (int k = 0; k < items.Items.Count; k++)
                items.SetItemChecked(k, true);
            ReceivePayReportTests.Report(form);
            Assert.Equal(20, form.HeadersExcel.Count);
            Assert.Equal(creditor ? "قیمت" : "مبلغ", form.HeadersExcel[priceIndex]);
            // newest first; the deleted document and the one after Day3 are out
            Assert.Equal(new[] { Day3, Day2, Day1 }.Select(PersianDateHelper.FormatDisplayDate), form.DataExcel.Select(r => r[creditor ? 6 : 3]));
            // Prices in the same newest-first order: 200,000 on Day3, sara's 500,000 on Day2,
            // 300,000 on Day1; sara's 999,000 after Day3 is out of range.
            Assert.Equal(new[] { 200000.0, 500000, 300000 }.Select(Money), form.DataExcel.Select(r => r[priceIndex]));
            // The creditor report shows the full name in its name column, the debtor report only
            // the first name.
            Assert.Equal(creditor ? new[] { ali, sara, ali } : new[] { "علی", "سارا", "علی" }, form.DataExcel.Select(r => r[nameIndex]));
            string[] lines = Lines(form);
            // Page lines are tab-joined cells; the header line is found by its exact text, and the
            // three data rows follow directly after it.
            int header = Array.IndexOf(lines, string.Join("\t", form.HeadersExcel.Select(Shown)));
            Assert.Equal(form.DataExcel.Select(row => string.Join("\t", row.Select(Shown))), lines.Skip(header + 1).Take(3));
            // the total under the price column: the label spans the columns before it, empty cells after it
            Assert.Equal("جمع کل:\t" + Shown(Money(1000000)) + string.Concat(Enumerable.Repeat("\t", 19 - priceIndex)), lines[header + 4]);
            // In the HTML the label cell's colspan equals priceIndex, the number of columns to the
            // left of the price.
            Assert.Contains("colspan='" + priceIndex + "'", (string)Field<Control>(form, "webBrowser1").GetType().GetProperty("DocumentText").GetValue(Field<Control>(form, "webBrowser1")));

            // one person, a few columns: the rows are the checked cells
            Select<Person>(form, "persons", "cmbPerson", p => p.ID == ids.ali);
            // Column 0 keeps its check; of the rest only the name and price stay, so each row is
            // row number, name and price.
            for (int k = 1; k < 20; k++)
                items.SetItemChecked(k, k == nameIndex || k == priceIndex);
            ReceivePayReportTests.Report(form);
            string aliName = creditor ? ali : "علی";
            // ali's two documents in the range, newest first: 200,000 on Day3, then 300,000 on
            // Day1.
            Assert.Equal(new[] { new[] { "1", aliName, Money(200000) }, new[] { "2", aliName, Money(300000) } }, form.DataExcel);
            // The header and two rows put the total line three lines below the header; it ends
            // with 200,000 + 300,000 = 500,000.
            Assert.EndsWith("\t" + Shown(Money(500000)), Lines(form)[Array.IndexOf(Lines(form), string.Join("\t", form.HeadersExcel.Select(Shown))) + 3]);
            string path = Path.Combine(Path.GetTempPath(), "debtor-report-" + Guid.NewGuid().ToString("N") + ".xlsx");
            // Any MessageBoxFa opened during the export is closed every 300 ms, so ExportExcel
            // does not wait on it.
            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) => { foreach (var box in Application.OpenForms.OfType<MessageBoxFa>().ToList()) box.Close(); };
            closer.Start();
            Utils.ExportExcel(path, form.HeadersExcel, form.DataExcel);
            closer.Stop();
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                // Row 1 holds the headers, rows 2 and 3 the two prices as numbers rather than
                // formatted text, and nothing follows them.
                var sheet = package.Workbook.Worksheets[1];
                Assert.Equal(form.HeadersExcel[2], sheet.Cells[1, 3].Value);
                Assert.Equal(200000.0, sheet.Cells[2, 3].Value);
                Assert.Equal(300000.0, sheet.Cells[3, 3].Value);
                Assert.Null(sheet.Cells[4, 1].Value);
            }
            File.Delete(path);

            // the sums per person: each one's documents in the range
            Select<Person>(form, "persons", "cmbPerson", p => false);
            // Operation index 1 switches from the document list to the sums per person.
            Field<ToolStripComboBox>(form, "cmbOperation").SelectedIndex = 1;
            ReceivePayReportTests.Report(form);
            Assert.Equal(new[] { "ردیف", "نام و نام خانوادگی", "جمع مبلغ" }, form.HeadersExcel);
            // Both totals are 500,000: sara's single Day2 document, and ali's 200,000 + 300,000.
            Assert.Equal(new[] { new[] { "1", sara, Money(500000) }, new[] { "2", ali, Money(500000) } }, form.DataExcel);
            AssertPage(form, Money(1000000));
            // Only sara is in the group made by Enter; ali is in group 1.
            Select<PersonGroup>(form, "personGroups", "cmbPersonGroup", g => g.ID == ids.vip);
            ReceivePayReportTests.Report(form);
            Assert.Equal(new[] { new[] { "1", sara, Money(500000) } }, form.DataExcel);
            // Moving the end to Later brings in sara's 999,000: 500,000 + 999,000 = 1,499,000.
            Field<EasyDateTime>(form, "faDateTo").Value = Later;
            ReceivePayReportTests.Report(form);
            Assert.Equal(new[] { new[] { "1", sara, Money(1499000) } }, form.DataExcel);

            // no document in the range: an empty table
            Field<EasyDateTime>(form, "faDateFrom").Value = Later.AddDays(1);
            Field<EasyDateTime>(form, "faDateTo").Value = Later.AddDays(2);
            // The list (0) and the sums (1) both give no rows, yet the header line is still on the
            // page.
            foreach (int m in new[] { 0, 1 })
            {
                Field<ToolStripComboBox>(form, "cmbOperation").SelectedIndex = m;
                ReceivePayReportTests.Report(form);
                Assert.Empty(form.DataExcel);
                Assert.Contains(string.Join("\t", form.HeadersExcel.Select(Shown)), Lines(form));
            }
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// The debtor report has its price at column 4 and its name at column 2.
        /// </summary>
        [Fact]
        public void Debtors_ListAndTotalPerPerson() => Run(() => new DebtorReportForm(), false, 4, 2);

        /// <summary>
        /// The creditor report has its price at column 13 and its name at column 1.
        /// </summary>
        [Fact]
        public void Creditors_ListAndTotalPerPerson() => Run(() => new CreditorReportForm(), true, 13, 1);
    }
}
