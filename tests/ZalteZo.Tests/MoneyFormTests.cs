/*
 * Drives the cost and service screens as a user would: it sets their controls, calls their
 * handlers, and handles each dialog a handler opens with a callback given to WhenOpen before the
 * click that opens it. Results are checked both on the list form (row texts by column and the
 * status sum label) and in the stored Cost, CostType, Receive, Reminder and Service records. The
 * helpers read list view columns by index, select a row by predicate, fill a cost form, and call a
 * list's FillMethod to reload it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ZalteZo.Financial;
using ZalteZo.Framework;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>The cost and service screens, driven through their controls and handlers.</summary>
    public class MoneyFormTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// A fixed date keeps the interval filter and the day offsets below reproducible.
        /// </summary>
        static readonly DateTime Day = new DateTime(2025, 5, 10);

        /// <summary>
        /// Unlike the exact match in the settings tests, this matches by substring, so a surname
        /// alone picks the person whose display text contains it. The first match wins, and no
        /// match clears the selection with -1.
        /// </summary>
        static void Pick(ComboBox c, string text) => c.SelectedIndex = c.Items.Cast<object>().ToList().FindIndex(x => x.ToString().Contains(text));

        /// <summary>
        /// Returns column col of every list row as text. Below, column 0 is used to count rows, 6
        /// holds a cost's description, and 2 holds a cost's bank or a service's person.
        /// </summary>
        static List<string> Rows(Form f, int col) => F<ObjectListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToList();

        /// <summary>
        /// Clears any earlier selection so only the matched row is selected. First throws if no row
        /// matches, which fails the test at that point.
        /// </summary>
        static void Select(Form f, Func<ListViewItem, bool> which)
        {
            ObjectListView lv = F<ObjectListView>(f, "listView1");
            lv.SelectedIndices.Clear();
            lv.Items.Cast<ListViewItem>().First(which).Selected = true;
        }

        static string Sum(Form f) => F<ToolStripStatusLabel>(f, "statusSum").Text;

        /// <summary>
        /// Fills the five fields of an open CostAddForm; the type and bank are picked through the
        /// substring Pick.
        /// </summary>
        static void FillCost(Form f, string type, DateTime date, string price, string bank, string desc)
        {
            Pick(F<ComboBox>(f, "cmbCostType"), type);
            F<EasyDateTime>(f, "edtDate").Value = date;
            F<NumericTextBox>(f, "txtPrice").Text = price;
            Pick(F<ComboBox>(f, "cmbBank"), bank);
            F<TextBox>(f, "txtDesc").Text = desc;
        }

        [Fact]
        public void Costs_TypesFilterSumEditCopyDeletePrint()
        {
            Bank.Insert(new Bank(0, "ملت") { No = "1", Cart = "", Shaba = "", Desc = "" });
            var typeForm = new CostTypeAddForm(0);
            typeForm.Show();
            // A refused save leaves the form open, while an accepted one disposes it. IsDisposed
            // is how these tests tell acceptance from refusal.
            Click(typeForm, "btnOK_Click");                       // an empty name is refused
            Assert.False(typeForm.IsDisposed);
            F<TextBox>(typeForm, "tbName").Text = "اجاره سالن";
            Click(typeForm, "btnOK_Click");
            Assert.True(typeForm.IsDisposed);

            var add = new CostAddForm(0);
            add.Show();
            // The callback is registered first because btnAddCostType_Click opens CostTypeAddForm.
            // The type created in it is then shown as the cost form's selection.
            WhenOpen("CostTypeAddForm", t => { F<TextBox>(t, "tbName").Text = "حقوق مربی"; Click(t, "btnOK_Click"); });
            Click(add, "btnAddCostType_Click");                   // the quick-added type is the one selected
            Assert.Equal("حقوق مربی", F<ComboBox>(add, "cmbCostType").Text);
            FillCost(add, "حقوق مربی", Day, "-5", "صندوق", "منفی");
            Click(add, "btnSave_Click");                          // a negative price is refused, an empty one too
            F<NumericTextBox>(add, "txtPrice").Text = "";
            Click(add, "btnSave_Click");
            // The form stays undisposed after both the "-5" and the empty-price attempts, so
            // neither was saved; the valid price then closes it.
            Assert.False(add.IsDisposed);
            F<NumericTextBox>(add, "txtPrice").Text = "800000";
            Click(add, "btnSave_Click");
            Assert.True(add.IsDisposed);
            // Adds two more costs of the first type: one dated 3 days before Day into the bank
            // inserted above, and one dated 40 days before into the other account.
            foreach (var c in new[] { ("اجاره سالن", Day.AddDays(-3), "1500000", "ملت", "اجاره"), ("اجاره سالن", Day.AddDays(-40), "1400000", "صندوق", "ماه پیش") })
            {
                add = new CostAddForm(0);
                add.Show();
                FillCost(add, c.Item1, c.Item2, c.Item3, c.Item4, c.Item5);
                Click(add, "btnSave_Click");
            }
            Cost bankCost = Cost.GetList().Single(x => x.Desc == "اجاره");
            // The cost paid into a bank is stored with Type 2. The one paid into the other account
            // is stored with Type 1 and bank ID 0.
            Assert.Equal(2, bankCost.Type);
            Assert.Equal(1, Cost.GetList().Single(x => x.Desc == "منفی").Type);
            Assert.Equal(0, Cost.GetList().Single(x => x.Desc == "منفی").BankInfo.ID);

            var list = new CostListForm();
            list.Show();
            // Interval index 7 lists all three costs, so the sum is 800000 + 1500000 + 1400000 =
            // 3700000.
            F<ToolStripComboBox>(list, "cmbInterval").SelectedIndex = 7;
            Assert.Equal(3, Rows(list, 0).Count);
            Assert.Equal("sum" + Utils.ToNumberString(3700000, true) + " " + CurrencyLabel.Currency, Sum(list));
            Assert.Contains("حقوق مربی", Rows(list, 1));          // type, bank and description columns
            Assert.Contains("ملت", Rows(list, 2));
            Assert.Contains("ماه پیش", Rows(list, 6));
            Pick(F<EasyCompletionToolStripComboBox>(list, "comboCostType").ComboBox, "اجاره سالن");
            // After the type filter and Fill, only the two costs of the first type remain. Setting
            // the date pickers to Day-10 through Day then leaves only the one dated 3 days back,
            // with sum 1500000; no Fill is called between the date change and that assert.
            Fill(list);                                           // type filter
            Assert.Equal(new[] { "اجاره", "ماه پیش" }, Rows(list, 6));
            F<EasyDateTime>(list, "faDateFrom").Value = Day.AddDays(-10);
            F<EasyDateTime>(list, "faDateTo").Value = Day;         // and dates
            Assert.Equal(new[] { "اجاره" }, Rows(list, 6));
            Assert.Equal("sum" + Utils.ToNumberString(1500000, true) + " " + CurrencyLabel.Currency, Sum(list));
            // Clearing the type filter and reselecting interval 7 brings all costs back before
            // editing.
            F<EasyCompletionToolStripComboBox>(list, "comboCostType").SelectedIndex = -1;
            F<ToolStripComboBox>(list, "cmbInterval").SelectedIndex = 7;

            Select(list, x => x.SubItems[6].Text == "اجاره");
            // The edit callback checks that the stored bank was loaded into the form and raises
            // the price to 1600000. The copy then starts from that edited row, so the new "کپی"
            // cost also carries 1600000. The total becomes 800000 + 1600000 + 1400000 + 1600000 =
            // 5400000.
            WhenOpen("CostAddForm", f => { Assert.Equal("ملت", F<ComboBox>(f, "cmbBank").Text); F<NumericTextBox>(f, "txtPrice").Text = "1600000"; Click(f, "btnSave_Click"); });
            Click(list, "btnEdit_Click");
            Select(list, x => x.SubItems[6].Text == "اجاره");
            WhenOpen("CostAddForm", f => { F<TextBox>(f, "txtDesc").Text = "کپی"; Click(f, "btnSave_Click"); });
            Click(list, "btnCopy_Click");
            Assert.Equal(4, Rows(list, 0).Count);
            Assert.Equal(1600000, Cost.GetList().Single(x => x.Desc == "کپی").Price);
            Assert.Equal("sum" + Utils.ToNumberString(5400000, true) + " " + CurrencyLabel.Currency, Sum(list));

            // Both print handlers run for the copied row. Each opens FinancialPrintForm, whose
            // browser text must contain the row's description before the callback closes it.
            foreach (string print in new[] { "btnPrint_Click", "btnPrintRoll_Click" })
            {
                Select(list, x => x.SubItems[6].Text == "کپی");
                string text = null;
                WhenOpen("FinancialPrintForm", f => { text = F<Control>(f, "webBrowser1").Text; f.Close(); });
                Click(list, print);
                Assert.Contains("کپی", text);
            }
            Select(list, x => x.SubItems[6].Text == "کپی");
            // Deletion asks for confirmation in MessageBoxFa, which Yes answers.
            WhenOpen("MessageBoxFa", Yes);
            Click(list, "btnDelete_Click");
            Assert.DoesNotContain("کپی", Rows(list, 6));
            // a cost type in use stays
            int rent = CostType.GetList().Single(x => x.Name == "اجاره سالن").ID;
            // Deleting a cost type that still has costs reports HasCost, and the type stays
            // listed.
            Assert.Equal(CostTypeDeleteState.HasCost, CostType.Delete(rent, true));
            Assert.Contains(CostType.GetList(), x => x.ID == rent);
            list.Close();
        }

        /// <summary>
        /// Calls the list form's FillMethod through reflection to reload its rows with the current
        /// filters.
        /// </summary>
        static void Fill(Form f) => f.GetType().GetMethod("FillMethod", Any).Invoke(f, null);

        /// <summary>
        /// Searches only one level down: buttons that are children of the message box's direct
        /// child controls. A button placed directly on the form or nested deeper is not found, and
        /// First throws.
        /// </summary>
        static void Yes(Form m) => m.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().First(b => b.Text == "بله").PerformClick();

        [Fact]
        public void Services_OneAndGroupWithReceiptEditDelete()
        {
            // Setup for the service test: a bank, and a person group holding three people.
            int bank = Bank.Insert(new Bank(0, "تجارت") { No = "2", Cart = "", Shaba = "", Desc = "" });
            int women = PersonGroup.Insert(new PersonGroup(0, "بانوان"));
            foreach (string n in new[] { "سارا رضایی", "مریم کریمی", "نگار احمدی" })
                Person.Insert(new Person(0, n.Split(' ')[0], n.Split(' ')[1], "0912", "", "") { GroupInfo = new PersonGroup(women, ""), Sex = "F" });
            var typeForm = new ServiceTypeAddForm(0);
            typeForm.Show();
            Click(typeForm, "btnOK_Click");                       // an empty name is refused
            Assert.False(typeForm.IsDisposed);
            F<TextBox>(typeForm, "tbName").Text = "بدنسازی";
            // The type's price is what the single-service form fills in once this type is picked,
            // as the assert inside the next callback checks.
            F<NumericTextBox>(typeForm, "nTBPrice").Text = "500000";
            Click(typeForm, "btnOK_Click");
            int fitness = ServiceType.GetList().Single(x => x.Name == "بدنسازی").ID;

            var list = new ServiceListForm();
            list.Show();
            F<ToolStripComboBox>(list, "cmbInterval").SelectedIndex = 7;
            // one person, a receipt into the bank and a reminder at the end of the validity
            WhenOpen("ServiceAddForm", f =>
            {
                Pick(F<ComboBox>(f, "cmbServiceType"), "بدنسازی");
                Assert.Equal("500000", F<NumericTextBox>(f, "txtPrice").Text);
                Pick(F<EasyCompletionComboBox>(f, "cmbPerson"), "رضایی");
                F<EasyDateTime>(f, "edtDate").Value = Day;
                F<CheckBox>(f, "chkNoFace").Checked = F<CheckBox>(f, "chkCallTell").Checked = true;
                F<EasyDateTime>(f, "edtValidate").Value = Day.AddDays(30);
                // Receive type index 1 together with the chosen bank is stored as a receipt of
                // Type 2 bound to that bank, as asserted below.
                F<ComboBox>(f, "cmbReceiveType").SelectedIndex = 1;
                Pick(F<ComboBox>(f, "cmbBank"), "تجارت");
                F<TextBox>(f, "txtDetail").Text = "تک";
                F<NumericTextBox>(f, "txtPrice").Text = "-1";
                Click(f, "btnSave_Click");                        // a negative price is refused
                Assert.False(f.IsDisposed);
                F<NumericTextBox>(f, "txtPrice").Text = "500000";
                Click(f, "btnSave_Click");
            });
            Click(list, "btnAdd_Click");
            Service one = Service.GetList().Single();
            Receive rec = Receive.Get(one.ReceiveID);
            // Type is an int and is promoted to double here so both values fit one array.
            Assert.Equal(new[] { 500000.0, 2 }, new[] { rec.Price, rec.Type });
            Assert.Equal(bank, rec.BankInfo.ID);
            // The reminder is found by its date, the person's ID and the localized message key.
            // Its name joins the service type and the person's full name.
            Reminder rem = Reminder.Get(Day.AddDays(30), one.PersonInfo.ID, Localization.Get(Loc.ExperienceMessageLocalKey, "fa"));
            Assert.Equal("تمدید خدمت بدنسازی برای سارا رضایی", rem.Name);

            // the group: two of the three women, a receipt and a reminder each
            WhenOpen("ServiceGroupAddForm", f =>
            {
                Pick(F<ComboBox>(f, "cmbPersonGroup"), "بانوان");
                CheckedListBox people = F<EasyListCheckedBox>(f, "PersonListCheckedBox").CheckedList;
                Assert.Equal(3, people.Items.Count);
                // Checks every person except the one whose text contains "احمدی", so two of the
                // three get a service.
                for (int i = 0; i < 3; i++) people.SetItemChecked(i, !people.Items[i].ToString().Contains("احمدی"));
                Pick(F<ComboBox>(f, "cmbService"), "بدنسازی");
                F<EasyDateTime>(f, "dtpDate").Value = Day;
                F<NumericTextBox>(f, "NumPrice").Text = "450000";
                F<TextBox>(f, "txtDetail").Text = "گروهی";
                F<CheckBox>(f, "chkValidate").Checked = F<CheckBox>(f, "chkReminder").Checked = true;
                F<EasyDateTime>(f, "dtpValidate").Value = Day.AddDays(60);
                F<ComboBox>(f, "cmbPayType").SelectedIndex = 1;
                // Runs the group form's save handler.
                Click(f, "button1_Click");
            });
            Click(list, "btnGroupAdd_Click");
            // One single service plus two group ones gives three rows, with sum 500000 + 2 ×
            // 450000 = 1400000. This screen's sum label uses a different prefix than the cost
            // list.
            Assert.Equal(3, Rows(list, 0).Count);
            Assert.Equal("مجموع : " + 1400000.0.ToNumberString(true) + " " + CurrencyLabel.Currency, Sum(list));
            // The names are sorted and then reversed so the check does not depend on the list's
            // own order.
            Assert.Equal(new[] { "مریم کریمی", "سارا رضایی", "سارا رضایی" }, Rows(list, 2).OrderBy(x => x).Reverse());
            Assert.Equal(3, Receive.GetList().Count);
            // Each of the two group members gets one reminder dated Day + 60, named after that
            // member.
            Assert.Equal(2, Reminder.GetList().Count(x => x.Name == "تمدید خدمت بدنسازی برای " + x.PersonInfo.Name && x.Date == Day.AddDays(60)));

            // edit: the reminder is found again, then dropped; the receipt follows the price
            Select(list, x => ((Service)x.Tag).Detail == "تک");
            WhenOpen("ServiceAddForm", f =>
            {
                // The reminder flag shows checked again on edit, because the saved reminder is
                // found. Unchecking it and saving removes the reminder, and the new price 550000
                // is carried over to the linked receipt.
                Assert.True(F<CheckBox>(f, "chkCallTell").Checked);
                F<NumericTextBox>(f, "txtPrice").Text = "550000";
                F<CheckBox>(f, "chkCallTell").Checked = false;
                Click(f, "btnSave_Click");
            });
            Click(list, "btnEdit_Click");
            Assert.Equal(550000, Receive.Get(one.ReceiveID).Price);
            Assert.Null(Reminder.Get(Day.AddDays(30), one.PersonInfo.ID, rem.Type));
            // Deletes one group service: two rows remain, and the sum is 550000 + 450000 =
            // 1000000.
            Select(list, x => ((Service)x.Tag).PersonInfo.LastName == "کریمی");
            WhenOpen("MessageBoxFa", Yes);
            Click(list, "btnDelete_Click");
            Assert.Equal(2, Rows(list, 0).Count);
            Assert.Equal("مجموع : " + 1000000.0.ToNumberString(true) + " " + CurrencyLabel.Currency, Sum(list));
            // The type is still in use by the two remaining services, so it is not deleted.
            Assert.Equal(ServiceTypeDeleteState.HasService, ServiceType.Delete(fitness, true));
            list.Close();
        }
    }
}
