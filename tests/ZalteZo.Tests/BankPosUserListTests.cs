/*
 * Drives the bank, card-terminal and user list forms through their click handlers against the
 * database fixture. It answers the dialogs they open with FormDriver.WhenOpen. Each add-form
 * callback first saves with bad input and expects a refusal, then fixes the input on the same form
 * and expects it to close. The test then checks the stored rows and the list columns. The user
 * test ends by changing the current user's password through UserPassForm and checking a login with
 * the old and new values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ZalteZo.Setting;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>The bank, card terminal and user lists, their add forms and the password form, driven through their handlers.</summary>
    public class BankPosUserListTests : IClassFixture<DatabaseFixture>
    {
        // The next MessageBoxFa is answered with `button`; its text is kept in `said`.
        static string said;
        /// <summary>
        /// Must be called before the click that opens the box: the button is searched one level
        /// inside the box's controls, and all the box's label text is joined into said for the
        /// caller to assert on.
        /// </summary>
        static void Answer(string button) => WhenOpen("MessageBoxFa", m =>
        {
            said = string.Join(" ", m.Controls.OfType<Label>().Select(l => l.Text));
            m.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().First(b => b.Text == button).PerformClick();
        });

        /// <summary>
        /// Picks the first item whose text contains the fragment; with no match FindIndex gives -1,
        /// which clears the selection.
        /// </summary>
        static void Pick(ComboBox c, string text) => c.SelectedIndex = c.Items.Cast<object>().ToList().FindIndex(x => x.ToString().Contains(text));

        /// <summary>
        /// Reads one column from each displayed row; column 0 holds the name that Select matches
        /// on.
        /// </summary>
        static List<string> Rows(Form f, int col) => F<ObjectListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToList();

        static ListViewItem Select(Form f, string first)
        {
            ObjectListView lv = F<ObjectListView>(f, "listView1");
            // Clearing first leaves only the given row selected when the next handler runs.
            lv.SelectedIndices.Clear();
            // First throws when no row has that text, so a missing row fails the test here.
            ListViewItem item = lv.Items.Cast<ListViewItem>().First(i => i.Text == first);
            item.Selected = true;
            return item;
        }

        // Sets the text boxes named in pairs, then saves; true when the form closed (was not refused).
        static bool Save(Form f, params string[] fields)
        {
            // fields alternate box name and value, so they must come in pairs.
            for (int i = 0; i < fields.Length; i += 2)
                F<TextBox>(f, fields[i]).Text = fields[i + 1];
            Click(f, "btnSave_Click");
            // A refused save leaves the form open with DialogResult None; a save that goes through
            // sets OK and closes, so either sign counts as saved.
            return f.IsDisposed || f.DialogResult == DialogResult.OK;
        }

        [Fact]
        public void Banks_AddEditDeleteRefusedWhileUsed_DefaultUnique_Status()
        {
            var list = new BankListForm();
            list.Show();
            // The fixture starts with only the cash-box row.
            Assert.Equal(new[] { "صندوق(نقدی)" }, Rows(list, 0));
            bool refused = false, saved = false;
            // One form instance is saved twice: empty first, then filled in.
            WhenOpen("BankAddForm", f => { refused = !Save(f); saved = Save(f, "txtName", "ملت", "txtFirstAmount", "2000000", "txtNo", "4455"); });
            Click(list, "btnAdd_Click");
            Assert.True(refused && saved);                         // an empty name is refused, then saved
            WhenOpen("BankAddForm", f => { refused = !Save(f, "txtName", "ملت"); saved = Save(f, "txtName", "تجارت"); });
            Click(list, "btnAdd_Click");
            Assert.True(refused && saved);                         // a duplicate name is refused
            Assert.Equal(new[] { "صندوق(نقدی)", "ملت", "تجارت" }, Rows(list, 0));

            Select(list, "تجارت");
            // The edit form opens filled from the selected row, and the new first amount comes
            // back as Amount.
            WhenOpen("BankAddForm", f => { Assert.Equal("تجارت", F<TextBox>(f, "txtName").Text); Save(f, "txtName", "تجارت مرکزی", "txtFirstAmount", "5000000"); });
            Click(list, "btnEdit_Click");
            Bank edited = Bank.GetList().Single(b => b.Name == "تجارت مرکزی");
            Assert.Equal(5000000, edited.Amount);
            Assert.Contains("تجارت مرکزی", Rows(list, 0));

            // a bank with a receive, and the cash box, are not deleted; an unused bank is
            int mellat = Bank.GetList().Single(b => b.Name == "ملت").ID;
            // A receive against this bank puts it in use, so the delete below must be refused with
            // a message that mentions receives.
            ZalteZo.Receive.Insert(new Receive(0, "") { PersonInfo = new Person(1, ""), Date = DateTime.Today, Price = 300000, Type = 2, BankInfo = new Bank(mellat, ""), Desc = "" });
            Select(list, "ملت");
            // A refused delete shows a box with only a confirm button, so it is answered with that
            // caption; a delete that can go ahead asks yes or no.
            Answer("تایید");
            Click(list, "btnDelete_Click");
            Assert.Contains("دریافت", said);
            Select(list, "صندوق(نقدی)");
            Answer("تایید");
            Click(list, "btnDelete_Click");
            Assert.Contains("صندوق", said);
            Select(list, "تجارت مرکزی");
            Answer("بله");
            Click(list, "btnDelete_Click");
            Assert.Equal(new[] { "صندوق(نقدی)", "ملت" }, Rows(list, 0));

            // one default bank at a time
            Select(list, "ملت");
            // Exactly one bank keeps Default == 1, and column 7 shows the mark only on the second
            // of the two remaining rows.
            Click(list, "btnDefault_Click");
            Assert.Equal(mellat, Bank.GetDefault().ID);
            Assert.Single(Bank.GetList(new ValdaLor.Code.SearchFilter()), b => b.Default == 1);
            Assert.Equal(new[] { "", "✓" }, Rows(list, 7));
            // status: the bank leaves the active list, stays grey in this one
            Select(list, "ملت");
            // The bank leaves the active GetList but still shows in this list with the disabled
            // row color.
            Click(list, "btnStatus_Click");
            Assert.DoesNotContain(Bank.GetList(), b => b.ID == mellat);
            Assert.Equal(F<ObjectListView>(list, "listView1").DisabledRowBackColor, Select(list, "ملت").BackColor);
            list.Close();
        }

        [Fact]
        public void Terminals_AddEditDefaultStatusDelete()
        {
            var list = new PosListForm();
            list.Show();
            Assert.Empty(Rows(list, 0));
            bool refused = false, noIP = false, saved = false;
            // The empty save is refused; with the LAN connection chosen, the filled save is
            // refused again until an IP and port are given.
            WhenOpen("PosAddForm", f =>
            {
                refused = !Save(f);
                Pick(F<ComboBox>(f, "cmbDevice"), "Parsian");
                Pick(F<ComboBox>(f, "cmbConType"), "شبکه (LAN)");
                Pick(F<ComboBox>(f, "cmbBank"), "صندوق");
                noIP = !Save(f, "txtName", "پذیرش", "txtTerminal", "12345678", "txtPSP", "5"); // LAN needs an IP
                saved = Save(f, "txtIP", "127.0.0.1:8888");
            });
            Click(list, "btnAdd_Click");
            Assert.True(refused && noIP && saved);
            WhenOpen("PosAddForm", f =>
            {
                Pick(F<ComboBox>(f, "cmbDevice"), "Dej");
                Pick(F<ComboBox>(f, "cmbConType"), "پورت سریال");
                Pick(F<ComboBox>(f, "cmbBank"), "صندوق");
                Save(f, "txtName", "بوفه", "txtCom", "COM3");
            });
            Click(list, "btnAdd_Click");
            Assert.Equal(new[] { "پذیرش", "بوفه" }, Rows(list, 0));
            Assert.Equal(new[] { "Parsian", "Dej" }, Rows(list, 1));

            Select(list, "بوفه");
            WhenOpen("PosAddForm", f => { Assert.Equal("COM3", F<TextBox>(f, "txtCom").Text); Pick(F<ComboBox>(f, "cmbConType"), "کیوسک شبکه"); Save(f, "txtIP", "127.0.0.1:9000"); });
            Click(list, "btnEdit_Click");
            Pos buffet = Pos.GetList(null, false).Single(p => p.Name == "بوفه");
            // The network kiosk connection stores ConType 3 with the new IP, and DeviceID stays 1
            // from the device picked when the terminal was added.
            Assert.Equal((3, "127.0.0.1:9000", 1), (buffet.ConType, buffet.IP, buffet.DeviceID));

            Select(list, "بوفه");
            Click(list, "btnDefault_Click");
            Assert.Equal(buffet.ID, Pos.GetDefault().ID);
            // The default set through the list is the terminal that CreateCopy returns.
            Assert.Equal("بوفه", Pos.CreateCopy().Name);           // the payment's terminal follows the list
            Select(list, "پذیرش");
            Click(list, "btnStatus_Click");
            // After the other terminal's status is toggled, GetList(true, true) returns only the
            // default one.
            Assert.Equal(new[] { buffet.ID }, Pos.GetList(true, true).Select(p => p.ID));
            Select(list, "پذیرش");
            Answer("بله");
            Click(list, "btnDelete_Click");
            Assert.Equal(new[] { "بوفه" }, Rows(list, 0));
            list.Close();
        }

        [Fact]
        public void Users_AddEditDeleteAdminRefused_PasswordChange()
        {
            var list = new UserListForm();
            list.Show();
            // Only the built-in admin exists at the start.
            Assert.Equal(new[] { "admin" }, Rows(list, 0));
            bool empty = false, mismatch = false, saved = false;
            WhenOpen("UserAddForm", f =>
            {
                empty = !Save(f);
                // The password and its repeat differ by two swapped digits, so this save is
                // refused; the next save fixes only the repeat.
                mismatch = !Save(f, "txtUserName", "reza", "txtFirstName", "رضا", "txtPassword", "1234", "txtPassword2", "1243");
                saved = Save(f, "txtPassword2", "1234");
            });
            Click(list, "btnAdd_Click");
            Assert.True(empty && mismatch && saved);
            // The same flag records the refusal of a taken user name here; the second save changes
            // only the name and last name and keeps the password typed in the first attempt.
            WhenOpen("UserAddForm", f => { mismatch = !Save(f, "txtUserName", "admin", "txtPassword", "1", "txtPassword2", "1"); saved = Save(f, "txtUserName", "sara", "txtLastName", "کریمی"); });
            Click(list, "btnAdd_Click");
            Assert.True(mismatch && saved);                        // a taken user name is refused
            Assert.Equal(new[] { "admin", "reza", "sara" }, Rows(list, 0));

            Select(list, "sara");
            // Only the last name is retyped, so the password boxes still hold the loaded hash and
            // it is saved unchanged; the login check below confirms this.
            WhenOpen("UserAddForm", f => Save(f, "txtLastName", "کریمی نژاد"));
            Click(list, "btnEdit_Click");
            Assert.Contains("کریمی نژاد", Rows(list, 2));
            Select(list, "admin");
            Answer("تایید");
            // Deleting user 1 is refused with a confirm-only box; the row check after the next
            // delete shows it stays.
            Click(list, "btnDelete_Click");                       // user 1 stays
            Select(list, "reza");
            Answer("بله");
            Click(list, "btnDelete_Click");
            Assert.Equal(new[] { "admin", "sara" }, Rows(list, 0));
            Select(list, "sara");
            Click(list, "btnDefault_Click");
            // Column 3 carries the default mark, now only on the chosen user.
            Assert.Equal(new[] { "", "✓" }, Rows(list, 3));
            list.Close();

            // the password: a wrong current one is refused, the right one changes it
            Func<string, string, bool> login = (name, pass) => User.GetList().Exists(u => u.UserName == name && User.CheckPassword(pass, u.Password));
            Assert.True(login("sara", "1") && !login("sara", "2"));      // an edit that leaves the password keeps it
            // No stored value equals a typed password, so passwords are kept hashed.
            Assert.DoesNotContain(User.GetList(), u => u.Password == "1" || u.Password == "admin");   // kept as a hash, not as typed
            // The current user is expected to be admin with password admin, which the later login
            // checks rely on.
            var pass1 = new UserPassForm(User.CurrentUser.ID);
            pass1.Show();
            // A wrong current password is refused even though the new password and its repeat
            // match.
            Assert.False(Save(pass1, "txtOld", "wrong", "txtNew", "nimda", "txtNew2", "nimda"));
            // Only the current password and the repeat are retyped; the new box keeps its earlier
            // text, so the differing repeat is refused.
            Assert.False(Save(pass1, "txtOld", "admin", "txtNew2", "nimdx"));
            // Fixing the repeat saves, and after that admin logs in only with the new password.
            Assert.True(Save(pass1, "txtNew2", "nimda"));
            Assert.True(login("admin", "nimda"));
            Assert.False(login("admin", "admin"));
            Assert.DoesNotContain(User.GetList(), u => u.Password == "nimda");
        }
    }
}
