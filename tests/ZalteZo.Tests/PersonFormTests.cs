/*
 * Drives the person list form and the forms it opens (add, copy, code change, card) through their
 * handler methods. The tests check the names, count and debt sum the list shows, and the stored
 * person data. Run starts a WinForms timer before the action. A modal form runs its own message
 * loop, so the timer still ticks while the click is blocked; it then passes that form to a
 * callback, or answers a message box and keeps its text. Each Run handles only the first modal
 * form it finds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ZalteZo.Framework;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>The person list (students, coaches) and its add, code and card forms, driven through their handlers.</summary>
    public class PersonFormTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>Runs act; each modal form it opens goes to handle (a MessageBoxFa is answered "بله"/"تایید" and its text kept).</summary>
        static string Run(Action act, Action<Form> handle = null)
        {
            string text = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The last visible modal form is the one just opened. Nothing is done until it
                // appears.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null) return;
                // Stopped before handling so the same form is not handled again on a later tick
                // while it closes.
                timer.Stop();
                if (f is MessageBoxFa)
                {
                    // All label texts are joined so the caller can search the message for a
                    // phrase.
                    text = string.Join(" ", Flatten(f).OfType<Label>().Select(l => l.Text));
                    Flatten(f).OfType<Button>().First(b => b.Text == "بله" || b.Text == "تایید").PerformClick();
                }
                else handle(f);
            };
            timer.Start();
            // The timer is stopped even when the action throws, so a leftover tick cannot act on a
            // later test's forms.
            try { act(); } finally { timer.Stop(); }
            return text;
        }

        static void Fill(Form d, string first, string last, string preDebt)
        {
            F<TextBox>(d, "txtFirstName").Text = first;
            F<TextBox>(d, "txtLastName").Text = last;
            F<NumericTextBox>(d, "txtPreDebt").Text = preDebt;
            Click(d, "btnOK_Click");
        }

        /// <summary>
        /// Column 2 holds the full name.
        /// </summary>
        static List<string> Names(Form list) => F<ObjectListView>(list, "listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToList();

        static Person Select(Form list, string name)
        {
            ObjectListView lv = F<ObjectListView>(list, "listView1");
            lv.SelectedIndices.Clear();
            ListViewItem item = lv.Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text == name);
            item.Selected = true;
            // The row's Tag is the Person shown, so callers get its ID and, after a refill, its
            // current code.
            return (Person)item.Tag;
        }

        /// <summary>
        /// Matches the sum formatted the way the list shows it, so the check does not depend on the
        /// words around it.
        /// </summary>
        static void AssertSum(Form list, double sum) => Assert.Contains(sum.ToNumberString(true), F<ToolStripStatusLabel>(list, "statusSum").Text);

        [Theory]
        [InlineData("Student")]
        [InlineData("Coach")]
        public void List_AddEditCopyDeactivateDelete_CountSumAndCard(string type)
        {
            var list = new PersonListForm(type);
            list.Show();
            Assert.Empty(Names(list));
            // Traced: 150,000 + 250,000 = 400,000. Editing the first person to 100,000 later gives
            // 350,000.
            Run(() => Click(list, "btnAdd_Click"), d => Fill(d, "علی", "رضایی " + type, "150000"));
            Run(() => Click(list, "btnAdd_Click"), d => { F<ComboBox>(d, "cmbSex").SelectedIndex = 1; Fill(d, "مریم", "احمدی " + type, "250000"); });
            Assert.Equal(new[] { "علی رضایی " + type, "مریم احمدی " + type }, Names(list));
            Assert.Equal(DisplayCount(2), F<ToolStripStatusLabel>(list, "statusCount").Text);
            AssertSum(list, 400000);

            Person ali = Select(list, "علی رضایی " + type);
            Run(() => Click(list, "btnEdit_Click"), d => Fill(d, "علی", "کریمی " + type, "100000"));
            Assert.Contains("علی کریمی " + type, Names(list));
            AssertSum(list, 350000);
            Assert.Equal(type, Person.Get(ali.ID).Type);

            Select(list, "مریم احمدی " + type);
            // The copy starts from the selected person, so it keeps her sex and the list's type.
            // Its 250,000 pre-debt brings the sum to 600,000.
            Run(() => Click(list, "btnCopy_Click"), d => Fill(d, "سارا", "احمدی " + type, "250000"));
            Person sara = Person.GetList(type).Single(p => p.FirstName == "سارا");
            Assert.Equal(new object[] { "F", type, 3 }, new object[] { sara.Sex, sara.Type, Names(list).Count });
            AssertSum(list, 600000);

            // the form's own check: an empty first name is refused, the form stays open
            Run(() => Click(list, "btnAdd_Click"), d => { Fill(d, "", "بی نام", "0"); Assert.False(d.IsDisposed); d.Close(); });
            Assert.Equal(3, Names(list).Count);

            Select(list, "علی کریمی " + type);
            Click(list, "btnDeactive_Click");
            Assert.False(Person.Get(ali.ID).Status);
            // The deactivated person keeps a row but is drawn light grey; Items[0] is that
            // person's row.
            Assert.Equal(Color.LightGray, F<ObjectListView>(list, "listView1").Items[0].BackColor);

            Select(list, "سارا احمدی " + type);
            Run(() => Click(list, "btnDelete_Click"));
            Assert.Null(Person.Get(sara.ID));
            Assert.Equal(2, Names(list).Count);
            // Deleting the copy removes its 250,000, so the sum falls back to 350,000.
            AssertSum(list, 350000);

            Select(list, "علی کریمی " + type);
            Bitmap card = null;
            // The image is cloned before the card form closes, so its pixels can still be read
            // afterwards.
            Run(() => Click(list, "btnPrintFa_Click"), c => { card = (Bitmap)Flatten(c).OfType<PictureBox>().Single().Image.Clone(); c.Close(); });
            Assert.Equal(Color.SteelBlue.ToArgb(), card.GetPixel(827 - 60 - 100, 70).ToArgb());   // the card's header, top right (Persian)
            list.Close();
        }

        /// <summary>
        /// Formats the count the way the status label shows it, using the app's Persian number
        /// helper.
        /// </summary>
        static string DisplayCount(int n) => Formatting.PersianDateHelper.ToDisplayNumberSeparated(n.ToString());

        [Fact]
        public void Rules_RequiredAndDuplicateRefused_DeleteRefusedWhileUsed_Codes()
        {
            var add = new PersonAddForm(0, "Student");
            add.Show();
            // Empty names are refused, then an empty last name, and the form stays open each time.
            // Only with both names does the save close and dispose it.
            Fill(add, "", "", "");                                   // required names
            Fill(add, "حسن", "", "");
            Assert.False(add.IsDisposed);
            Fill(add, "حسن", "نوری", "");
            Assert.True(add.IsDisposed);
            var again = new PersonAddForm(0, "Student");
            again.Show();
            // A second person with the same first and last name is refused, so exactly one is
            // stored.
            Fill(again, "حسن", "نوری", "");                            // same name twice
            Assert.False(again.IsDisposed);
            again.Close();
            Assert.Single(Person.GetList("Student"), p => p.Name == "حسن نوری");

            var list = new PersonListForm("Student");
            list.Show();
            Run(() => Click(list, "btnAdd_Click"), d => Fill(d, "رضا", "صالحی", "0"));
            Person hasan = Select(list, "حسن نوری"), reza = Person.GetList("Student").Single(p => p.FirstName == "رضا");
            Receive.Insert(new Receive(0, "") { PersonInfo = hasan, Date = DateTime.Today, Price = 500000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            int cid = Class.Insert(new Class(0, "شنا") { SportInfo = new Sport(1, ""), Salon = "", Schedule = "", CreditType = "", Sex = "M", StartDate = DateTime.Today, ClassType = 1, Desc = "" });
            PersonClass.Insert(new PersonClass { ClassInfo = new Class(cid, ""), PersonInfo = reza, FirstStartDate = DateTime.Today, LastStartDate = DateTime.Today });
            // Run returns the message box's text. Each refusal names its reason: a receive for the
            // first person, a class enrolment for the second.
            Assert.Contains("دارای سند", Run(() => Click(list, "btnDelete_Click")));
            Select(list, "رضا صالحی");
            Assert.Contains("دارای نام نویسی", Run(() => Click(list, "btnDelete_Click")));
            Assert.NotNull(Person.Get(hasan.ID));
            Assert.NotNull(Person.Get(reza.ID));

            // codes for the active persons of the list that have none: prefix + running number
            Run(() => Click(list, "btnChangeCode_Click"), c => { F<TextBox>(c, "txtPrefix").Text = "S-"; F<NumericTextBox>(c, "txtStart").Text = "7"; Click(c, "btnOK_Click"); });
            Assert.All(Person.GetList(null, "Student", true), p => Assert.StartsWith("S-", p.Code));
            Assert.Equal(int.Parse(Person.Get(hasan.ID).Code.Substring(2)) + 1, int.Parse(Person.Get(reza.ID).Code.Substring(2)));
            // Selecting again returns the refreshed Person, whose code now carries the prefix.
            Assert.StartsWith("S-", Select(list, "رضا صالحی").Code);
            list.Close();
        }
    }
}
