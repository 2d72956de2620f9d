/*
 * Drives the pay, receive and transfer list forms the way a user would. Each test opens a list,
 * sets its date filter wide open, then adds, edits, prints and deletes entries through the list's
 * button handlers, checking the rows shown and the bank balances the money moves. A modal form is
 * handled by registering a WhenOpen callback before the click that opens it, because the click
 * does not return until that form closes. F finds controls by name and Click calls handlers by
 * name, so the tests rely on the forms' control and method names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ZalteZo.Evidence;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>The pay, receive and transfer lists, driven through their buttons and add forms.</summary>
    public class PayReceiveTransferListTests : IClassFixture<DatabaseFixture>
    {
        static readonly DateTime Day = DateTime.Today;

        /// <summary>
        /// Selects the first item whose text contains the given text. A null text, or one matching
        /// no item, leaves SelectedIndex at -1, which the tests use to save with no person chosen.
        /// </summary>
        static void Pick(ComboBox c, string text) => c.SelectedIndex = text == null ? -1 : c.Items.Cast<object>().ToList().FindIndex(x => x.ToString().Contains(text));

        /// <summary>
        /// Reads one column from every shown row. Column 5 holds the description in all three
        /// lists, and rows are found and compared by it.
        /// </summary>
        static List<string> Rows(Form f, int col) => F<ObjectListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToList();

        static void Select(Form f, string desc)
        {
            ObjectListView lv = F<ObjectListView>(f, "listView1");
            lv.SelectedIndices.Clear();
            // First throws when no row has this description, so a missing row fails the test here
            // rather than at a later assertion.
            lv.Items.Cast<ListViewItem>().First(i => i.SubItems[5].Text == desc).Selected = true;
        }

        /// <summary>
        /// Searches only one level below the form's own controls, that is, buttons inside its
        /// container controls, and clicks the first one with the given caption.
        /// </summary>
        static void Button(Form m, string text) => m.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().First(b => b.Text == text).PerformClick();

        // Fills the add form: party = person (pay, receive) or from bank, bank = bank or to bank; true when it saved and closed.
        static bool Save(Form f, string party, string price, string bank, string desc)
        {
            Pick(f is TransferAddForm ? F<ComboBox>(f, "cmbFromBank") : F<ComboBox>(f, "cmbPerson"), party);
            Pick(f is TransferAddForm ? F<ComboBox>(f, "cmbToBank") : F<ComboBox>(f, "cmbBank"), bank);
            F<EasyDateTime>(f, "edtDate").Value = Day;
            F<NumericTextBox>(f, "txtPrice").Text = price;
            F<TextBox>(f, "txtDesc").Text = desc;
            Click(f, "btnSave_Click");
            return f.DialogResult == DialogResult.OK;
        }

        // Adds through the list's add button, trying each (party, price) in turn; whether each try saved.
        static List<bool> Add(Form list, string form, string bank, string desc, params (string party, string price)[] tries)
        {
            var saved = new List<bool>();
            // Every try runs against the same form instance. If the last try was refused the form
            // is still visible, so it is closed here to let the click below return.
            WhenOpen(form, f => { foreach (var t in tries) saved.Add(Save(f, t.party, t.price, bank, desc)); if (f.Visible) f.Close(); });
            Click(list, "btnAdd_Click");
            return saved;
        }

        static Form Open(Form list)
        {
            list.Show();
            F<ToolStripComboBox>(list, "cmbInterval").SelectedIndex = 7;   // all dates
            return list;
        }

        static string Print(Form list, string desc, string button)
        {
            Select(list, desc);
            string text = null;
            // The text stays null if no print form opens, and the caller's Assert.Contains then
            // fails.
            WhenOpen("FinancialPrintForm", f => { text = F<Control>(f, "webBrowser1").Text; f.Close(); });
            Click(list, button);
            return text;
        }

        [Fact]
        public void Pays_AddEditDeletePrint()
        {
            int bank = Bank.Insert(new Bank(0, "ملت پرداخت") { FirstAmount = 3000000, No = "1", Cart = "", Shaba = "", Desc = "" });
            Person.Insert(new Person(0, "رضا", "مربی", "0912", "", "P1") { GroupInfo = new PersonGroup(1, ""), Sex = "M" });
            Form list = Open(new PayListForm());
            Assert.Equal(new[] { false, true }, Add(list, "PayAddForm", "ملت پرداخت", "حق التدریس", ("رضا مربی", ""), ("رضا مربی", "900000")));   // no price: refused
            Assert.Equal(new[] { true }, Add(list, "PayAddForm", "صندوق", "پاداش", ("رضا مربی", "150000")));
            // Sorted by length so the comparison does not depend on the list's own sort order.
            Assert.Equal(new[] { "پاداش", "حق التدریس" }, Rows(list, 5).OrderBy(x => x.Length));
            // Traced: 3,000,000 minus the 900,000 bank pay gives 2,100,000. The 150,000 pay went
            // to the cash box, which is stored as Type 1 with bank ID 0, as the next lines check.
            Assert.Equal(2100000, Bank.GetAmount(bank));
            Pay cash = Pay.GetList().Single(x => x.Desc == "پاداش");
            Assert.Equal(1, cash.Type);
            Assert.Equal(0, cash.BankInfo.ID);

            Select(list, "حق التدریس");
            // The edit form opens filled with the stored price. Raising it to 1,000,000 leaves the
            // bank at 3,000,000 − 1,000,000 = 2,000,000, so the edit replaces the old amount
            // rather than adding to it.
            WhenOpen("PayAddForm", f => { Assert.Equal("900000", F<NumericTextBox>(f, "txtPrice").Text); Save(f, "رضا مربی", "1000000", "ملت پرداخت", "حق التدریس مهر"); });
            Click(list, "btnEdit_Click");
            Assert.Contains("حق التدریس مهر", Rows(list, 5));
            Assert.Equal(2000000, Bank.GetAmount(bank));
            Assert.Contains("رضا مربی", Print(list, "حق التدریس مهر", "btnPrint_Click"));

            Select(list, "حق التدریس مهر");
            // Confirming the delete removes the pay and returns its 1,000,000, putting the bank
            // back at its first amount of 3,000,000.
            WhenOpen("MessageBoxFa", m => Button(m, "بله"));
            Click(list, "btnDelete_Click");
            Assert.Equal(new[] { "پاداش" }, Rows(list, 5));
            Assert.Equal(3000000, Bank.GetAmount(bank));
            list.Close();
        }

        [Fact]
        public void Receives_AddEditDelete_UsedByServiceStays()
        {
            // This bank has no first amount, so its balance equals the receives into it: 600,000
            // after the first add. The 100,000 receive goes to the cash box and does not count.
            int bank = Bank.Insert(new Bank(0, "ملت دریافت") { No = "2", Cart = "", Shaba = "", Desc = "" });
            int person = Person.Insert(new Person(0, "مینا", "شاگرد", "0912", "", "R1") { GroupInfo = new PersonGroup(1, ""), Sex = "F" });
            Form list = Open(new ReceiveListForm());
            Assert.Equal(new[] { true }, Add(list, "ReceiveAddForm", "ملت دریافت", "شهریه", ("مینا شاگرد", "600000")));
            Assert.Equal(new[] { false, true }, Add(list, "ReceiveAddForm", "صندوق", "ثبت نام", (null, "100000"), ("مینا شاگرد", "100000")));   // no person: refused
            Assert.Equal(2, Rows(list, 0).Count);
            Assert.Equal(600000, Bank.GetAmount(bank));

            Select(list, "ثبت نام");
            // Re-saving the cash-box receive at 120,000 replaces its price, as the stored list
            // read below shows.
            WhenOpen("ReceiveAddForm", f => Save(f, "مینا شاگرد", "120000", "صندوق", "ثبت نام"));
            Click(list, "btnEdit_Click");
            Assert.Equal(120000, Receive.GetList().Single(x => x.Desc == "ثبت نام").Price);
            // This list prints through a separate roll button rather than btnPrint_Click.
            Assert.Contains("مینا شاگرد", Print(list, "ثبت نام", "btnPrintRoll_Click"));

            // a receive that a service points to is refused, with the reason; the other one goes
            int used = Receive.GetList().Single(x => x.Desc == "شهریه").ID;
            // The service's ReceiveID pointing at the first receive is what makes
            // Receive.CanDelete report HasService.
            Service.Insert(new Service(0, "") { ServiceTypeInfo = new ServiceType(2, ""), PersonInfo = new Person(person, ""), Date = Day, Price = 600000,
                Detail = "", Desc = "", ReceiveType = 2, BankInfo = new Bank(bank, ""), ReceiveID = used });
            Assert.Equal(ReceiveDeleteState.HasService, Receive.CanDelete(used));
            string message = null;
            Select(list, "شهریه");
            // The message label may sit at the top level or one level down, so both are searched.
            // The box is dismissed with its confirm button and nothing is deleted, so the row and
            // the 600,000 balance stay.
            WhenOpen("MessageBoxFa", m => { message = m.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).OfType<Label>().First().Text; Button(m, "تایید"); });
            Click(list, "btnDelete_Click");
            Assert.Contains("خدمات", message);
            Assert.Contains("شهریه", Rows(list, 5));
            Assert.Equal(600000, Bank.GetAmount(bank));
            Select(list, "ثبت نام");
            WhenOpen("MessageBoxFa", m => Button(m, "بله"));
            Click(list, "btnDelete_Click");
            Assert.Equal(new[] { "شهریه" }, Rows(list, 5));
            list.Close();
        }

        [Fact]
        public void Transfers_MoveBothBalances()
        {
            int a = Bank.Insert(new Bank(0, "ملت انتقال") { FirstAmount = 5000000, No = "3", Cart = "", Shaba = "", Desc = "" });
            int b = Bank.Insert(new Bank(0, "تجارت انتقال") { FirstAmount = 1000000, No = "4", Cart = "", Shaba = "", Desc = "" });
            // Bank ID 0 is the cash box. Its starting balance is kept so the checks below compare
            // only the change in it.
            double cash = Bank.GetAmount(0);
            Form list = Open(new TransferListForm());
            const string ml = "ملت انتقال";                  // no price, zero, negative: refused
            // In the transfer form the party goes to the from-bank and the bank to the to-bank, so
            // these tries move money out of the first bank into the second.
            Assert.Equal(new[] { false, false, false, true }, Add(list, "TransferAddForm", "تجارت انتقال", "تامین موجودی", (ml, ""), (ml, "0"), (ml, "-5"), (ml, "1200000")));
            Assert.Equal(new[] { false }, Add(list, "TransferAddForm", ml, "یک بانک", (ml, "300000")));   // the same bank both sides: refused
            Assert.Equal(new[] { true }, Add(list, "TransferAddForm", "صندوق", "برداشت نقدی", ("تجارت انتقال", "450000")));
            // Traced: 5,000,000 − 1,200,000 = 3,800,000, and 1,000,000 + 1,200,000 − 450,000 =
            // 1,750,000, while the cash box gains 450,000. The leading 3800000.0 makes the whole
            // array double.
            Assert.Equal(new[] { 3800000.0, 1750000, cash + 450000 }, new[] { Bank.GetAmount(a), Bank.GetAmount(b), Bank.GetAmount(0) });
            Assert.Equal(new[] { "برداشت نقدی", "تامین موجودی" }, Rows(list, 5).OrderBy(x => x));

            Select(list, "برداشت نقدی");
            // The edit form opens on the stored from-bank. Changing the source to the first bank
            // at 500,000 undoes the old transfer: 3,800,000 − 500,000 = 3,300,000, 1,750,000 +
            // 450,000 = 2,200,000, and the cash box ends 500,000 up.
            WhenOpen("TransferAddForm", f => { Assert.Equal("تجارت انتقال", F<ComboBox>(f, "cmbFromBank").Text); Save(f, "ملت انتقال", "500000", "صندوق", "برداشت نقدی"); });
            Click(list, "btnEdit_Click");                    // the edit moves the money from the new bank instead
            Assert.Equal(new[] { 3300000.0, 2200000, cash + 500000 }, new[] { Bank.GetAmount(a), Bank.GetAmount(b), Bank.GetAmount(0) });
            string print = Print(list, "تامین موجودی", "btnPrint_Click");
            Assert.Contains("ملت انتقال", print);
            Assert.Contains("تجارت انتقال", print);

            var combo = F<EasyCompletionToolStripComboBox>(list, "comboBank");
            Pick(combo.ComboBox, "تجارت انتقال");                // bank filter: from or to that bank
            // Only the first transfer still touches the second bank, since the edit moved the
            // other one's source away from it.
            Assert.Equal(new[] { "تامین موجودی" }, Rows(list, 5));
            combo.SelectedIndex = -1;
            // Reloads the list through its private fill method after the filter is cleared, so
            // both transfers show again before one is picked.
            list.GetType().GetMethod("FillMethod", Any).Invoke(list, null);
            Select(list, "تامین موجودی");
            WhenOpen("MessageBoxFa", m => Button(m, "بله"));
            Click(list, "btnDelete_Click");
            Assert.Equal(new[] { "برداشت نقدی" }, Rows(list, 5));
            // Deleting the 1,200,000 transfer hands the money back: 3,300,000 + 1,200,000 =
            // 4,500,000 and 2,200,000 − 1,200,000 = 1,000,000. The cash box keeps its 500,000
            // gain.
            Assert.Equal(new[] { 4500000.0, 1000000, cash + 500000 }, new[] { Bank.GetAmount(a), Bank.GetAmount(b), Bank.GetAmount(0) });
            Assert.Equal(BankDeleteState.HasTransfer, Bank.CanDelete(b));   // a bank with transfers stays
            list.Close();
        }
    }
}
