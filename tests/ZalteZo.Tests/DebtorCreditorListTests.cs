/*
 * Runs one shared driver against the debtor screens and the creditor screens. It passes in the
 * list form, the add form's name, a reader of stored prices, a group name and two last names. The
 * driver adds documents after refused inputs, then edits, copies, filters and deletes. After each
 * step it checks the rows, the stored prices and the status-bar count and sum. A separate test
 * builds an Excel sheet and imports it into creditors. It checks that the row given by member code
 * is inserted and the row given by name fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OfficeOpenXml;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ZalteZo.Evidence;
using Xunit;
using static ZalteZo.Tests.FormDriver;
using ExcelRow = ValdaLor.Forms.ExcelRow;

namespace ZalteZo.Tests
{
    /// <summary>The debtor and creditor screens, driven through their list and add forms.</summary>
    public class DebtorCreditorListTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// The fixed document date; the date-range checks are relative to it.
        /// </summary>
        static readonly DateTime Day = new DateTime(2025, 6, 10);

        static void Pick(ComboBox c, string text) => c.SelectedIndex = c.Items.Cast<object>().ToList().FindIndex(x => x.ToString().Contains(text));

        static List<string> Rows(Form f, int col) => F<ObjectListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToList();

        static void Select(Form f, string desc)
        {
            ObjectListView lv = F<ObjectListView>(f, "listView1");
            lv.SelectedIndices.Clear();
            // Rows are found by the description in column 5; First throws when none matches.
            lv.Items.Cast<ListViewItem>().First(i => i.SubItems[5].Text == desc).Selected = true;
        }

        /// <summary>
        /// The expected status text for a total, formatted with ToNumberString(true) and followed
        /// by CurrencyLabel.Currency.
        /// </summary>
        static string Sum(double sum) => "مجموع : " + sum.ToNumberString(true) + " " + CurrencyLabel.Currency;

        /// <summary>
        /// Answers a confirmation box by clicking its yes button, searched one level inside its
        /// controls.
        /// </summary>
        static void Yes(Form m) => m.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().First(b => b.Text == "بله").PerformClick();

        static void Fill(Form f, string person, DateTime date, string price, string desc)
        {
            Pick(F<ComboBox>(f, "cmbPerson"), person);
            F<EasyDateTime>(f, "edtDate").Value = date;
            F<NumericTextBox>(f, "txtPrice").Text = price;
            F<TextBox>(f, "txtDesc").Text = desc;
        }

        /// <summary>
        /// Add two documents (after an empty person, an empty price and a negative price are refused), edit, copy,
        /// filter by person and dates, delete; the status bar counts and sums what the list shows.
        /// </summary>
        static void Drive(Form list, string addForm, Func<List<double>> prices, string group, string a, string b)
        {
            // Each run makes its own group and two persons in it, so the group column and the
            // person filter have known values.
            int g = PersonGroup.Insert(new PersonGroup(0, group));
            foreach (string n in new[] { a, b })
                Person.Insert(new Person(0, "علی", n, "0912", "", "") { GroupInfo = new PersonGroup(g, ""), Sex = "M" });
            list.Show();
            // The list starts empty with interval 7 selected, and its sum shows zero.
            F<ToolStripComboBox>(list, "cmbInterval").SelectedIndex = 7;
            Assert.Empty(Rows(list, 0));
            Assert.Equal(Sum(0), F<ToolStripStatusLabel>(list, "statusSum").Text);

            bool refused = false;
            WhenOpen(addForm, f =>
            {
                // Saves with nothing entered, no person, no price and a negative price must each
                // leave the form open; refused is read once after the fourth, from the form still
                // showing with no result.
                Click(f, "btnSave_Click");                                      // nothing entered
                Fill(f, "", Day, "1500000", "شهریه");
                F<ComboBox>(f, "cmbPerson").SelectedIndex = -1;
                Click(f, "btnSave_Click");                                      // no person
                Fill(f, a, Day, "", "شهریه");
                Click(f, "btnSave_Click");                                      // no price
                F<NumericTextBox>(f, "txtPrice").Text = "-5";
                Click(f, "btnSave_Click");                                      // a negative price
                refused = f.Visible && f.DialogResult == DialogResult.None;
                F<NumericTextBox>(f, "txtPrice").Text = "1500000";
                Click(f, "btnSave_Click");
            });
            Click(list, "btnAdd_Click");
            Assert.True(refused);
            // This document is dated 40 days before Day, which puts it outside the 10-day range
            // filtered below.
            WhenOpen(addForm, f => { Fill(f, b, Day.AddDays(-40), "2500000", "مانده"); Click(f, "btnSave_Click"); });
            Click(list, "btnAdd_Click");
            Assert.Equal(new[] { 1500000.0, 2500000 }, prices().OrderBy(x => x));
            Assert.Equal(new[] { "مانده", "شهریه" }.OrderBy(x => x), Rows(list, 5).OrderBy(x => x));
            Assert.Contains(a, string.Join(",", Rows(list, 1)));
            Assert.Equal(new[] { group, group }, Rows(list, 2));
            // 1,500,000 + 2,500,000 = 4,000,000.
            Assert.Equal(Sum(4000000), F<ToolStripStatusLabel>(list, "statusSum").Text);

            Select(list, "شهریه");
            WhenOpen(addForm, f =>
            {
                Assert.Contains(a, F<ComboBox>(f, "cmbPerson").Text);
                Assert.Equal(Day, F<EasyDateTime>(f, "edtDate").Value);
                F<NumericTextBox>(f, "txtPrice").Text = "1800000";
                Click(f, "btnSave_Click");
            });
            // The edit opens with the person and date of the selected document and raises its
            // price to 1,800,000.
            Click(list, "btnEdit_Click");
            Select(list, "شهریه");
            WhenOpen(addForm, f => { F<TextBox>(f, "txtDesc").Text = "کپی"; Click(f, "btnSave_Click"); });
            // The copy opens filled from the selected document and saves a new one under its own
            // description: 1,800,000 + 1,800,000 + 2,500,000 = 6,100,000.
            Click(list, "btnCopy_Click");
            Assert.Equal(new[] { 1800000.0, 1800000, 2500000 }, prices().OrderBy(x => x));
            Assert.Equal(Sum(6100000), F<ToolStripStatusLabel>(list, "statusSum").Text);

            ComboBox person = F<EasyMultiColumnToolStripComboBox>(list, "cbPerson").ComboBox;
            // Filtering by the second person leaves only its document, and the sum follows the
            // shown rows: 2,500,000.
            person.SelectedIndex = person.Items.Cast<object>().ToList().FindIndex(x => x.ToString().Contains(b));
            Assert.Equal(new[] { "مانده" }, Rows(list, 5));
            Assert.Equal(Sum(2500000), F<ToolStripStatusLabel>(list, "statusSum").Text);
            person.SelectedIndex = -1;
            // With the person cleared, a range from 10 days before Day to Day keeps the two
            // documents dated Day and drops the one 40 days earlier; the count shows 2 in Persian
            // digits.
            F<EasyDateTime>(list, "faDateFrom").Value = Day.AddDays(-10);
            F<EasyDateTime>(list, "faDateTo").Value = Day;
            Assert.Equal(new[] { "شهریه", "کپی" }.OrderBy(x => x), Rows(list, 5).OrderBy(x => x));
            Assert.Equal("۲", F<ToolStripStatusLabel>(list, "statusCount").Text);
            F<ToolStripComboBox>(list, "cmbInterval").SelectedIndex = 7;

            Select(list, "کپی");
            WhenOpen("MessageBoxFa", Yes);
            Click(list, "btnDelete_Click");
            Assert.DoesNotContain("کپی", Rows(list, 5));
            Assert.Equal(new[] { 1800000.0, 2500000 }, prices().OrderBy(x => x));
            // After the copy is deleted: 1,800,000 + 2,500,000 = 4,300,000, which shows that
            // resetting the interval brought the older document back into the list.
            Assert.Equal(Sum(4300000), F<ToolStripStatusLabel>(list, "statusSum").Text);
            list.Close();
        }

        [Fact]
        public void Debtors_AddEditCopyFilterDelete() => Drive(new DebtorListForm(), "DebtorAddForm", () => Debtor.GetList().Select(x => x.Price).ToList(), "بدهکاران", "رضایی", "کریمی");

        [Fact]
        public void Creditors_AddEditCopyFilterDelete() => Drive(new CreditorListForm(), "CreditorAddForm", () => Creditor.GetList().Select(x => x.Price).ToList(), "بستانکاران", "احمدی", "موسوی");

        /// <summary>The creditors' excel import: its first column asks for the code that the rows are found by.</summary>
        [Fact]
        public void Creditors_ImportExcel_ByTheCodeItsFirstColumnAsksFor()
        {
            // This person carries the member code that the sheet's first data row refers to.
            int id = Person.Insert(new Person(0, "مریم", "صادقی", "0912", "", "C-77") { GroupInfo = new PersonGroup(1, ""), Sex = "F" });
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Creditors");
                // A header row, then one row keyed by the member code and one keyed by the full
                // name.
                object[][] cells = { new object[] { "کد عضو", "تاریخ", "قیمت", "توضیحات" }, new object[] { "C-77", Day, 50000, "ودیعه" }, new object[] { "مریم صادقی", Day, 100, "" } };
                for (int r = 0; r < cells.Length; r++)
                    for (int c = 0; c < 4; c++)
                        sheet.Cells[r + 1, c + 1].Value = cells[r][c];
                package.Save();
            }
            string title = null;
            List<ExcelRow> rows = null;
            WhenOpen("ExcelImportWizardForm", w =>
            {
                // The wizard is driven directly: it reads the first field's title, reads the rows
                // from the file, saves them with false as the second argument, and closes.
                title = F<ExcelData>(w, "data").Fields[0].Title;
                rows = ((ExcelImportWizardForm)w).ReadRows(file);
                F<ExcelData>(w, "data").Save(rows, false);
                w.Close();
            });
            var list = new CreditorListForm();
            list.Show();
            Click(list, "btnExcel_Click");
            list.Close();
            // The file is deleted only after the wizard has closed and the list is gone.
            File.Delete(file);
            Assert.Equal("کد عضو", title);
            // Each row reports its result in order: the row given by code is inserted and the row
            // given by name fails.
            Assert.Equal("Insert Fail", string.Join(" ", rows.Select(r => r.AddResult)));
            // The inserted creditor belongs to the coded person and has the sheet's price and
            // description.
            Assert.Contains(Creditor.GetList(), c => c.PersonInfo.ID == id && c.Price == 50000 && c.Desc == "ودیعه");
        }
    }
}
