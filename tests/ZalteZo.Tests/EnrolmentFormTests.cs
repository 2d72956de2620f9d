/*
 * Drives the enrolment forms through their private controls and handlers, then checks the stored
 * PersonClass, PersonClassDetail, Receive and Reminder records. The helpers add people and classes
 * through the entities and open the single or group add form with people already chosen. Answering
 * clicks a message box button on a timer while a click blocks on it. The first fact is one chain
 * on the same two people and classes: enrol, group enrol, renew, edit, score, delete and the two
 * list forms, each step reading the state the one before left. The second fact checks refusals and
 * the price arithmetic on a class with room for one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ZalteZo.PersonManage;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>Enrolment screens driven through their controls: one person, a group, renew, score, delete, the two lists, the rules.</summary>
    public class EnrolmentFormTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Invokes a private instance handler with the object itself as sender and EventArgs.Empty,
        /// the way a click would.
        /// </summary>
        static void Call(object o, string method) =>
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>Runs act; a MessageBoxFa that it opens is answered with the button named answer. Returns the message text.</summary>
        static string Answering(string answer, Action act)
        {
            string text = null;
            // A WinForms Timer ticks on the UI thread, so it still fires while act waits inside a
            // modal message box's loop, and it can click the answer there.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.OfType<MessageBoxFa>().FirstOrDefault();
                // Ticks with no box open do nothing, so the timer can run for the whole of act.
                if (box == null) return;
                List<Control> all = Flatten(box).ToList();
                // Each answered box overwrites text, so the labels of the last box are returned;
                // the result is null if no box appeared.
                text = string.Join(" ", all.OfType<Label>().Select(l => l.Text));
                // First throws if no button has the given text.
                all.OfType<Button>().First(b => b.Text == answer).PerformClick();
            };
            timer.Start();
            // The timer stops even when act throws.
            try { act(); } finally { timer.Stop(); }
            return text;
        }

        static int AddPerson(string first, string type) =>
            Person.Insert(new Person(0, first, "آزمون", "0912", "", "P-" + first) { GroupInfo = new PersonGroup(1, ""), Sex = "M", Type = type });

        /// <summary>
        /// The fixed fee of 1,000,000 is the main price every expected price below starts from, and
        /// StartDate is today; type, credit kind and capacity vary per class.
        /// </summary>
        static int AddClass(string name, int type, string credit, int capacity) =>
            Class.Insert(new Class(0, name)
            {
                SportInfo = new Sport(1, ""), Salon = "سالن", Schedule = "", FixedFee = 1000000, CreditType = credit, Sessions = 30, Sex = "مختلط",
                StartDate = DateTime.Today, FinishDate = DateTime.Today.AddMonths(3), ClassType = type, MaxCapacity = capacity, Desc = ""
            });

        static PersonClassDetailAddForm OpenDetail(int classID, int personID)
        {
            // Going by the calls in this file: a class id adds a new registration, an enrolment id
            // renews, and a detail id edits.
            var f = new PersonClassDetailAddForm(0, 0, classID);
            f.Show();
            // personID 0 leaves the person combo unselected, for the refusal test; otherwise the
            // person's index in the form's own list is selected.
            if (personID > 0)
                F<EasyMultiColumnComboBox>(f, "personComboBox").SelectedIndex = F<List<Person>>(f, "personList").FindIndex(p => p.ID == personID);
            return f;
        }

        static PersonClassGroupAddForm OpenGroup(int classID, params int[] personIDs)
        {
            var f = new PersonClassGroupAddForm(classID);
            f.Show();
            var persons = F<List<Person>>(f, "Personlist");
            CheckedListBox list = F<EasyListCheckedBox>(f, "lst_Persons").CheckedList;
            // Each row is ticked only if its id is among personIDs, so an empty array leaves every
            // row unticked.
            for (int i = 0; i < persons.Count; i++) list.SetItemChecked(i, personIDs.Contains(persons[i].ID));
            return f;
        }

        [Fact]
        public void EnrolOneAndGroup_Renew_Score_Delete_ListsShowCountAndSum()
        {
            int ali = AddPerson("علی", "Student"), sara = AddPerson("سارا", "Student");
            int swim = AddClass("شنا آزاد", 2, "زمانی", 10), volley = AddClass("والیبال", 1, "جلسات", 10);

            // one person, 10% discount, a cash receipt
            var d = OpenDetail(swim, ali);
            F<NumericTextBox>(d, "discountPercentTextBox").Text = "10";
            F<ComboBox>(d, "receiptTypeComboBox").SelectedIndex = 1;
            F<TextBox>(d, "receiveDescTextBox").Text = "شهریه";
            F<Button>(d, "okButton").PerformClick();
            Assert.Equal(DialogResult.OK, d.DialogResult);
            PersonClass pc = PersonClass.Get(swim, ali);
            // 10% of 1,000,000 is 100,000 off, leaving 900,000.
            Assert.Equal(new[] { 1000000.0, 100000, 900000 }, new[] { pc.SumMainPrice, pc.SumDiscountPrice, pc.SumPrice });
            PersonClassDetail first = PersonClassDetail.GetLast(pc.ID);
            // The finish is expected 30 days from today; the receipt is of type 1 with bank id 0
            // and holds the 900,000, and one reminder is set on the finish date.
            Assert.Equal(DateTime.Today.AddDays(30), first.FinishDate);
            Assert.Equal(new object[] { 1, 0, 900000.0 }, new object[] { first.ReceiveInfo.Type, first.BankInfo.ID, Receive.Get(first.ReceiveInfo.ID).Price });
            Assert.Single(Reminder.GetList(ali), r => r.Type == "پایان کلاس" && r.Date == first.FinishDate);

            // a group of two, 5% discount, a receipt each
            var g = OpenGroup(volley, ali, sara);
            F<NumericTextBox>(g, "txt_Discount").Text = "5";
            F<ComboBox>(g, "cbo_Status").SelectedIndex = 1;
            F<Button>(g, "btn_Ok").PerformClick();
            Assert.Equal(DialogResult.OK, g.DialogResult);
            List<PersonClassDetail> group = PersonClassDetail.GetList(null, null, volley, null, null);
            // 5% off 1,000,000 gives 950,000 each, and each person gets a receipt of their own, so
            // there are two distinct receipt ids.
            Assert.Equal(new[] { 950000.0, 950000 }, group.Select(x => x.Price));
            Assert.All(group, x => Assert.Equal(950000, Receive.Get(x.ReceiveInfo.ID).Price));
            Assert.Equal(2, group.Select(x => x.ReceiveInfo.ID).Distinct().Count());

            // the tax is on the price after the discount, whichever is entered first
            var t = OpenGroup(swim, sara);
            F<NumericTextBox>(t, "txt_Tax").Text = "10";
            F<NumericTextBox>(t, "txt_Discount").Text = "5";
            // Tax is typed before the discount, yet it applies after it: 1,000,000 - 5% = 950,000,
            // plus 10% tax of 95,000 = 1,045,000.
            Assert.Equal(1045000, F<NumericTextBox>(t, "txt_Price").GetValue());
            t.Close();

            // renew: the list's renew button opens the add form on the enrolment
            var r = new PersonClassDetailAddForm(0, pc.ID, 0);
            r.Show();
            F<NumericTextBox>(r, "mainPriceTextBox").Text = "800000";
            F<Button>(r, "okButton").PerformClick();
            Assert.Equal(new[] { 900000.0, 800000 }, PersonClassDetail.GetList(null, null, swim, ali, null).Select(x => x.Price).OrderByDescending(x => x));

            // edit the first registration: its receipt is made again for the new price
            var e = new PersonClassDetailAddForm(first.ID, 0, 0);
            e.Show();
            Assert.Equal(1, F<ComboBox>(e, "receiptTypeComboBox").SelectedIndex);
            F<NumericTextBox>(e, "discountPercentTextBox").Text = "20";
            F<Button>(e, "okButton").PerformClick();
            PersonClassDetail edited = PersonClassDetail.Get(first.ID);
            Assert.Equal(new[] { 800000.0, 800000 }, new[] { edited.Price, Receive.Get(edited.ReceiveInfo.ID).Price });

            // score
            var s = new PersonClassScoreForm(pc.ID);
            s.Show();
            F<TextBox>(s, "tbScore").Text = "18.5";
            F<Button>(s, "btnOK").PerformClick();
            // The score is stored as the text entered.
            Assert.Equal("18.5", PersonClass.Get(pc.ID).Score);

            // delete sara's only registration (the class's detail list): her enrolment goes
            var dl = new PersonClassDetailListForm(volley, 0);
            dl.Show();
            ObjectListView lv = F<ObjectListView>(dl, "listView1");
            Assert.Equal(2, lv.Items.Count);
            Assert.Equal(Utils.ToNumberString(1900000, true), F<ToolStripStatusLabel>(dl, "statusSum").Text.Split(' ')[1]);
            // Only sara's row is selected before the delete handler runs with the first button
            // answered; her only detail goes, and her enrolment in volley with it.
            foreach (ListViewItem item in lv.Items) item.Selected = ((PersonClassDetail)item.Tag).PersonInfo.ID == sara;
            string question = Answering("بله", () => Call(dl, "btnDelete_Click"));
            Assert.Contains("حذف شود", question);
            Assert.Null(PersonClass.Get(volley, sara));
            Assert.Single(lv.Items);
            Assert.Equal(Utils.ToNumberString(1, false), F<ToolStripStatusLabel>(dl, "statusCount").Text);
            dl.Close();

            var list = new PersonClassListForm(0, ali);
            list.Show();
            // The names are sorted before comparing, so the list's own order is not tested.
            Assert.Equal(new[] { "شنا آزاد", "والیبال" }, F<ObjectListView>(list, "listView1").Items.Cast<ListViewItem>().Select(i => ((PersonClass)i.Tag).ClassInfo.Name).OrderBy(x => x));
            Assert.Equal(Utils.ToNumberString(2, false), F<ToolStripStatusLabel>(list, "statusCount").Text);
            Assert.Equal("جمع: " + Utils.ToNumberString(1850000, true) + " " + CurrencyLabel.Currency, F<ToolStripStatusLabel>(list, "statusSum").Text);
            list.Close();
        }

        [Fact]
        public void Rules_RequiredFieldsRefused_FullClassRefused_PriceSums()
        {
            // The class's capacity of 1 is what the later refusals rely on.
            int a = AddPerson("امیر", "Student"), b = AddPerson("بهرام", "Student"), c = AddPerson("کاوه", "Student");
            int cls = AddClass("کاراته", 1, "جلسات", 1);
            // Counted first, so the refused attempts can be shown to add nothing.
            int before = PersonClass.GetList(cls).Count;

            // no person chosen: refused, the form stays open
            var d = OpenDetail(cls, 0);
            F<Button>(d, "okButton").PerformClick();
            // The form is not disposed, so the click did not close it.
            Assert.False(d.IsDisposed);
            Assert.Equal(before, PersonClass.GetList(cls).Count);
            // price sums: 10% off 1,000,000, then 9% tax on the rest
            F<NumericTextBox>(d, "discountPercentTextBox").Text = "10";
            F<NumericTextBox>(d, "taxPercentTextBox").Text = "9";
            // 10% of 1,000,000 = 100,000; 9% tax on the remaining 900,000 = 81,000; total 900,000
            // + 81,000 = 981,000.
            Assert.Equal(new[] { 100000.0, 81000, 981000 },
                new[] { "discountTextBox", "taxTextBox", "totalPriceTextBox" }.Select(n => F<NumericTextBox>(d, n).GetValue()));
            d.Close();

            // a group with nobody ticked: refused with a message
            var g = OpenGroup(cls);
            // With no ids every row stays unticked, and the message is confirmed.
            Assert.Contains("انتخاب نشده", Answering("تایید", () => F<Button>(g, "btn_Ok").PerformClick()));
            Assert.False(g.IsDisposed);
            g.Close();

            // capacity 1: the second person is refused when the question is answered No
            d = OpenDetail(cls, a);
            // The first person takes the only place.
            F<Button>(d, "okButton").PerformClick();
            Assert.Single(PersonClass.GetList(cls));
            d = OpenDetail(cls, b);
            // The second person gets a question about the limit; answering No keeps one enrolment,
            // and the group of two gets the same question.
            Assert.Contains("حد نصاب", Answering("خیر", () => F<Button>(d, "okButton").PerformClick()));
            g = OpenGroup(cls, b, c);
            Assert.Contains("حد نصاب", Answering("خیر", () => F<Button>(g, "btn_Ok").PerformClick()));
            Assert.Single(PersonClass.GetList(cls));
            d.Close(); g.Close();
        }
    }
}
