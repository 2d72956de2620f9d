/*
 * Tests the print forms for receipts and class rosters by reading, by reflection, the text of each
 * form's browser control after it loads. Amounts are expected as Utils.ToNumberString output
 * passed through PersianDateHelper.ToDisplayNumber, and roster rows as tab-joined cells. The last
 * test calls Utils.ExportPdf with a WebBrowser created by reflection, and expects a false return
 * plus a PdfPrinterForm, which a timer closes while recording its title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;
using ZalteZo.Financial;
using ZalteZo.Framework;

namespace ZalteZo.Tests
{
    /// <summary>Receipts and rosters: the print forms build their HTML, and the WebBrowser stand-in shows its text.</summary>
    public class PrintTests : IClassFixture<DatabaseFixture>
    {
        // The text that the form's WebBrowser shows, once the form has loaded.
        static string Shown(Form form, string browser, string check = null)
        {
            form.Show();
            Application.DoEvents();
            // The optional checkbox is ticked after load, and the browser text is read only after
            // that.
            if (check != null) ((ValdaLor.Controls.ToolStripCheckBox)form.GetType().GetField(check, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Checked = true;
            // The browser control's field name differs between forms, so the caller passes it in.
            string text = ((Control)form.GetType().GetField(browser, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text;
            form.Close();
            return text;
        }

        [Fact]
        public void CostReceipt_ShowsTypeAndAmount()
        {
            int type = CostType.Insert(new CostType(0, "قبض برق"));
            // The description and amount set here must appear in the receipt, and the amount also
            // appears in words.
            int id = Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(type, ""), Date = new DateTime(2024, 3, 10), Price = 2750000, Type = 1, BankInfo = new Bank(0, ""), Desc = "اسفند" });
            // Both print modes are checked against the same cost.
            foreach (PrintTypes mode in new[] { PrintTypes.A4, PrintTypes.Thermal })
            {
                // checkBoxDescription is ticked, so the description is expected on the receipt.
                string text = Shown(new FinancialPrintForm(id, mode, FinanceTypes.Cost), "webBrowser1", "checkBoxDescription");
                Assert.Contains("قبض برق", text);
                Assert.Contains("اسفند", text);
                // The amount as ToNumberString makes it, with display digits.
                Assert.Contains(PersianDateHelper.ToDisplayNumber(Utils.ToNumberString(2750000, true)), text);
                Assert.Contains("هفتصد", text);   // the amount in words: دو میلیون و هفتصد و پنجاه هزار
            }
            // a receive, a pay and an income, each on its own table
            int receive = Receive.Insert(new Receive(0, "") { PersonInfo = new Person(1, ""), Date = DateTime.Today, Price = 90000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            // Each record goes to its own table. Each form is opened with the FinanceTypes value
            // that matches the record.
            int pay = Pay.Insert(new Pay(0, "") { PersonInfo = new Person(1, ""), Date = DateTime.Today, Price = 91000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            int income = Income.Insert(new Income(0, "") { IncomeTypeInfo = new IncomeType(1, ""), Date = DateTime.Today, Price = 92000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            Assert.Contains(PersianDateHelper.ToDisplayNumber(Utils.ToNumberString(90000, true)), Shown(new FinancialPrintForm(receive, PrintTypes.A5, FinanceTypes.Received), "webBrowser1"));
            Assert.Contains(PersianDateHelper.ToDisplayNumber(Utils.ToNumberString(91000, true)), Shown(new FinancialPrintForm(pay, PrintTypes.A4, FinanceTypes.Pay), "webBrowser1"));
            // The income receipt must show the name of income type 1 as it is stored in the
            // database.
            Assert.Contains("سود بانکی", Shown(new FinancialPrintForm(income, PrintTypes.A4, FinanceTypes.Income), "webBrowser1"));
        }

        [Fact]
        public void ClassRoster_ListsTheMembers()
        {
            int cid = Class.Insert(new Class(0, "ژیمناستیک") { SportInfo = new Sport(1, ""), Salon = "", Schedule = "", CreditType = "جلسات", Sessions = 8, Sex = "F", StartDate = DateTime.Today, ClassType = 1, Desc = "" });
            // Inserts two persons and enrols each in the new class in the same statement.
            foreach (string[] name in new[] { new[] { "سارا", "احمدی" }, new[] { "مینا", "رضایی" } })
                PersonClass.Insert(new PersonClass
                {
                    ClassInfo = new Class(cid, ""), PersonInfo = new Person(Person.Insert(new Person(0, name[0], name[1], "", "", "G-" + name[0]) { GroupInfo = new PersonGroup(1, ""), Sex = "F" }), ""),
                    ValidateType = ValidateTypes.LimitedCount, FirstStartDate = DateTime.Today, LastStartDate = DateTime.Today, SumSessions = 8, SumRemainSessions = 8
                });
            // Members are loaded through the same filter used on the roster form.
            List<PersonClass> members = PersonClass.GetList(new SearchFilter { ClassID = cid });
            string[] lines = Shown(new ClassMembersPrintForm(members, PrintTypes.A4), "WbReport").Split('\n');
            Assert.Contains(lines, l => l.Contains("ژیمناستیک"));
            // Each member row holds first name, last name and code as adjacent cells.
            Assert.Contains(lines, l => l.Contains("سارا\tاحمدی\tG-سارا"));
            Assert.Contains(lines, l => l.Contains("مینا\tرضایی\tG-مینا"));
        }

        [Fact]
        public void ClassRoster_BlankRows_HaveAsManyCellsAsTheMemberRows()
        {
            int cid = Class.Insert(new Class(0, "والیبال") { SportInfo = new Sport(1, ""), Salon = "", Schedule = "", CreditType = "جلسات", Sessions = 8, Sex = "F", StartDate = DateTime.Today, ClassType = 1, Desc = "" });
            PersonClass.Insert(new PersonClass
            {
                ClassInfo = new Class(cid, ""), PersonInfo = new Person(Person.Insert(new Person(0, "نرگس", "امینی", "09121110000", "", "V-1") { GroupInfo = new PersonGroup(1, ""), Sex = "F" }), ""),
                ValidateType = ValidateTypes.LimitedCount, FirstStartDate = DateTime.Today, LastStartDate = DateTime.Today, SumSessions = 8, SumRemainSessions = 8
            });
            // One member only, so the blank row follows that member's line directly.
            var form = new ClassMembersPrintForm(PersonClass.GetList(new SearchFilter { ClassID = cid }), PrintTypes.A4);
            form.Show();
            Application.DoEvents();
            ((ValdaLor.Controls.ToolStripCheckBox)typeof(ClassMembersPrintForm).GetField("ChkMobile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Checked = true;
            ((ToolStripComboBox)typeof(ClassMembersPrintForm).GetField("CmbNumBlankRow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).SelectedIndex = 1;
            string[] lines = ((Control)typeof(ClassMembersPrintForm).GetField("WbReport", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text.Split('\n');
            form.Close();
            // Finds the member's line by its first three cells.
            int member = Array.FindIndex(lines, l => l.Contains("نرگس\tامینی\tV-"));
            string blank = lines[member + 1];                       // the blank row under the one member: number ۲, then empty cells
            Assert.StartsWith(PersianDateHelper.ToDisplayNumber("2") + "\t", blank);
            // The blank row has as many tab-separated cells as the member row, with the mobile
            // column turned on.
            Assert.Equal(lines[member].Split('\t').Length, blank.Split('\t').Length);
        }

        [Fact]
        public void Pdf_WithNoPdfPrinter_ShowsHowToInstallOne()
        {
            string shown = null;
            // Every 200 ms, the tick closes each PdfPrinterForm it finds and keeps its title for
            // the assertion.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f is ValdaLor.Forms.PdfPrinterForm) { shown = f.Text; f.Close(); } };
            timer.Start();
            // Creates the WebBrowser type defined in Utils' own assembly by name, and passes it to
            // ExportPdf.
            object browser = Activator.CreateInstance(typeof(Utils).Assembly.GetType("System.Windows.Forms.WebBrowser"));
            // ExportPdf must return false when no PDF printer is found. The finally block stops
            // the timer even if the assertion fails.
            try { Assert.False((bool)typeof(Utils).GetMethod("ExportPdf").Invoke(null, new[] { browser })); }
            finally { timer.Stop(); }
            // The title shows that the printer form was opened.
            Assert.Equal("چاپگر PDF", shown);
        }
    }
}
