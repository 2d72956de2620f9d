/*
 * Drives the class screens through their private click handlers, filling controls as a user would
 * and checking both the stored entities and what the list shows. A dialog opened by a handler is
 * answered by a WhenOpen callback set before the click that opens it. A confirmation box is
 * answered by an Answer call made before the click that raises it. All tests in the class share
 * one fixture database, so rows one test adds can be present in another, and rows are found by
 * their exact names.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor.Controls;
using ZalteZo.Framework;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>The class screens (list, chooser, class and sport forms, certificate), driven through their controls and handlers.</summary>
    public class ClassFormTests : IClassFixture<DatabaseFixture>
    {
        readonly DatabaseFixture db;
        public ClassFormTests(DatabaseFixture db) { this.db = db; }

        /// <summary>
        /// Climbs from the runtime type through its base types and invokes the method on the first
        /// type where GetMethod finds it with the Any flags, so a handler declared on a base form
        /// is reached too.
        /// </summary>
        static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
                if (t.GetMethod(name, Any) != null) return t.GetMethod(name, Any).Invoke(o, args);
        }

        /// <summary>
        /// Runs an event handler as a click would, passing a null sender and EventArgs.Empty as its
        /// two arguments.
        /// </summary>
        static void Click(Form f, string handler) => Call(f, handler, null, EventArgs.Empty);

        /// <summary>
        /// Sets up the class-type chooser, which the list's add handler opens, to click the named
        /// button once it appears; it must therefore be called before btnAdd_Click.
        /// </summary>
        static void Choose(string button) => WhenOpen("ClassSelectTypeAcademyForm", c => F<Button>(c, button).PerformClick());

        /// <summary>
        /// Fills the name, fee, sessions and capacity boxes, then ticks one weekday for each day
        /// spec and types its hours.
        /// </summary>
        static void Fill(Form f, string name, string fee, string sessions, string capacity, params string[] days)
        {
            F<TextBox>(f, "txtClassName").Text = name;
            F<TextBox>(f, "txtFixedFee").Text = fee;
            F<TextBox>(f, "numSessions").Text = sessions;
            F<TextBox>(f, "qtyMaxCapacity").Text = capacity;
            foreach (string d in days) // "picker-from-to", e.g. "sat-16:00-17:30"
            {
                // "sat-16:00-17:30" splits into "sat", "16:00" and "17:30". The two arrays are
                // aligned by position, so "sat" at 0 picks chkSaturday, "weds" at 2 picks chkWeds,
                // and the hours go into satFrom and satTo.
                string[] p = d.Split('-');
                F<CheckBox>(f, "chk" + new[] { "Saturday", "Sunday", "Weds", "Thrs", "Fri", "Monday", "Tue" }[Array.IndexOf(new[] { "sat", "sun", "weds", "thrs", "fri", "mon", "tues" }, p[0])]).Checked = true;
                F<MaskedTextBox>(f, p[0] + "From").Text = p[1];
                F<MaskedTextBox>(f, p[0] + "To").Text = p[2];
            }
        }

        /// <summary>
        /// Index of the row whose fourth column equals the class name, or -1 from FindIndex when no
        /// row has it; the delete check relies on that -1.
        /// </summary>
        static int Row(Form list, string name) => F<ObjectListView>(list, "listView1").Items.Cast<ListViewItem>().ToList().FindIndex(i => i.SubItems[3].Text == name);

        static void Select(Form list, string name)
        {
            ObjectListView lv = F<ObjectListView>(list, "listView1");
            // The selection is cleared first so that only this row is seen by the edit, print,
            // delete or toggle handler.
            lv.SelectedIndices.Clear();
            lv.Items[Row(list, name)].Selected = true;
        }

        /// <summary>
        /// Adds a person in group 1 whose father is حسن and enrols them in class cid from today,
        /// returning the new person ID; the certificate text later shows this father's name.
        /// </summary>
        static int Member(int cid, string first, string last)
        {
            int p = Person.Insert(new Person(0, first, last, "", "", "") { GroupInfo = new PersonGroup(1, ""), Sex = "M", Father = "حسن" });
            PersonClass.Insert(new PersonClass { ClassInfo = new Class(cid, ""), PersonInfo = new Person(p, ""), FirstStartDate = DateTime.Today, LastStartDate = DateTime.Today });
            return p;
        }

        /// <summary>
        /// Adds a time-credit and a session-credit class through the chooser and the class form,
        /// then edits, refuses, prints, deletes and deactivates classes through the list, checking
        /// the stored classes after each step.
        /// </summary>
        [Fact]
        public void Classes_AddEditRefuseToggleDelete_ThroughTheList()
        {
            var list = new ClassListForm();
            list.Show();

            // a time-credit class; its sport is added from the class form
            Choose("btnNew");
            WhenOpen("ClassAddForm", f =>
            {
                // The sport is created from inside the class form: button3_Click opens the lesson
                // form, whose callback is set first, and the new sport then appears in the sport
                // combo.
                WhenOpen("LessonAddForm", l => { F<TextBox>(l, "tbName").Text = "شنا"; Click(l, "btnOK_Click"); });
                Click(f, "button3_Click");
                ComboBox sport = F<ComboBox>(f, "txtSport");
                sport.SelectedIndex = sport.FindStringExact("شنا");
                Fill(f, "شنا مقدماتی", "1500000", "30", "20", "sat-16:00-17:30", "weds-08:15-09:45");
                Click(f, "btnOk_Click");
            });
            Click(list, "btnAdd_Click");
            // a session-credit class
            Choose("btnExit");
            WhenOpen("ClassAddForm", f =>
            {
                Assert.False(F<Control>(f, "txtFinishDate").Enabled);
                Fill(f, "یوگا بانوان", "800000", "12", "0", "sun-18:00-19:00");
                F<ComboBox>(f, "txtSex").SelectedIndex = 2;
                Click(f, "btnOk_Click");
            });
            Click(list, "btnAdd_Click");

            Class swim = Class.GetList((int?)null, null).Single(c => c.Name == "شنا مقدماتی"), yoga = Class.GetList((int?)null, null).Single(c => c.Name == "یوگا بانوان");
            // The schedule holds one entry per ticked day: the day's position, then the hours,
            // each entry ended by $. Saturday is 0, Sunday 1 and Wednesday 2, the same order as
            // the arrays in Fill.
            Assert.Equal(("شنا", "زمانی", 1, "0-16:00-17:30$2-08:15-09:45$"), (swim.SportInfo.Name, swim.CreditType, swim.ClassType, swim.Schedule));
            // For a time credit the 30 sessions count as days, so the finish date is 30 days after
            // the start.
            Assert.Equal(swim.StartDate.AddDays(30), swim.FinishDate);
            Assert.Equal(("جلسات", "بانوان", 0, (DateTime?)null, "1-18:00-19:00$"), (yoga.CreditType, yoga.Sex, yoga.MaxCapacity, yoga.FinishDate, yoga.Schedule));
            // A zero capacity is shown as ∞ in the fourteenth column of the list.
            Assert.Equal("∞", F<ObjectListView>(list, "listView1").Items[Row(list, "یوگا بانوان")].SubItems[13].Text);

            // edit: the schedule comes back; a later finish date gives the sessions (days) of the time credit
            Select(list, "شنا مقدماتی");
            WhenOpen("ClassAddForm", f =>
            {
                Assert.True(F<CheckBox>(f, "chkWeds").Checked);
                Assert.Equal("08:15", F<MaskedTextBox>(f, "wedsFrom").Text);
                // Moving the finish date to 40 days after the start rewrites the sessions box to
                // 40, and both that value and the new fee are saved.
                F<ValdaLor.EasyDateTime>(f, "txtFinishDate").Value = swim.StartDate.AddDays(40);
                Assert.Equal("40", F<TextBox>(f, "numSessions").Text);
                F<TextBox>(f, "txtFixedFee").Text = "1750000";
                Click(f, "btnOk_Click");
            });
            Click(list, "btnEdit_Click");
            swim = Class.Get(swim.ID);
            Assert.Equal((1750000.0, 40.0), (swim.FixedFee, swim.Sessions));

            // a class with no name is refused: the form stays open and nothing is saved
            int count = Class.GetList((int?)null, null).Count;
            Choose("btnNew");
            WhenOpen("ClassAddForm", f =>
            {
                Fill(f, "", "1000", "10", "5");
                Click(f, "btnOk_Click");
                // After OK with an empty name the form is still shown; Cancel then closes it so
                // that the add handler can return.
                Assert.True(f.Visible);
                Click(f, "btnCancel_Click");
            });
            Click(list, "btnAdd_Click");
            Assert.Equal(count, Class.GetList((int?)null, null).Count);

            // members printed; then the class with members is deleted with them (cascade)
            Member(yoga.ID, "سارا", "کریمی");
            Member(yoga.ID, "مینا", "رضایی");
            string page = null;
            Select(list, "یوگا بانوان");
            // The print form is read and closed inside its callback, and its report text must hold
            // both members' surnames.
            WhenOpen("ClassMembersPrintForm", p => { page = F<Control>(p, "WbReport").Text; p.Close(); });
            Click(list, "btnPrint_Click");
            Assert.Contains("کریمی", page);
            Assert.Contains("رضایی", page);
            Select(list, "یوگا بانوان");
            Answer("بله");
            Click(list, "btnDelete_Click");
            Assert.Null(Class.Get(yoga.ID));
            // The deleted class's enrolments go with it, and its row leaves the list.
            Assert.Empty(PersonClass.GetList(yoga.ID));
            Assert.Equal(-1, Row(list, "یوگا بانوان"));

            // deactivated, the class stays in the list (grey) and can be turned back on
            Select(list, "شنا مقدماتی");
            // Double-clicking the selected row switches the class's status off; the row stays in
            // the list, painted light grey.
            Click(list, "listViewReceipt_DoubleClick");
            Assert.False(Class.Get(swim.ID).Status);
            Assert.Equal(Color.LightGray, F<ObjectListView>(list, "listView1").Items[Row(list, "شنا مقدماتی")].BackColor);
            list.Close();
        }

        /// <summary>
        /// Enrols two members in a new class, puts a background image where the form reads it, then
        /// checks the preview, the filled-in text and the saved certificate for the second member.
        /// </summary>
        [Fact]
        public void Certificate_OfAMember_Previews_AndIsSaved()
        {
            int cid = Class.Insert(new Class(0, "گواهی") { SportInfo = new Sport(1, ""), Salon = "", Schedule = "", CreditType = "جلسات", Sessions = 8, Sex = "مختلط", StartDate = DateTime.Today, ClassType = 1 });
            Member(cid, "رضا", "صالحی");
            int pid = Member(cid, "علی", "رضایی");
            // The frame image is written under the fixture folder, which is the working folder;
            // its 1123 by 794 size comes back as the preview box size.
            Directory.CreateDirectory(Path.Combine(db.Folder, "PhotoFrame"));
            using (var bg = new Bitmap(1123, 794)) bg.Save(Path.Combine(db.Folder, "PhotoFrame", "DefBack1.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);

            var form = new PersonCertificateForm(cid, pid);
            form.Show();
            Application.DoEvents();
            // Once source index 1 is chosen, the person combo shows the member passed to the
            // constructor, not the first member enrolled.
            F<ToolStripComboBox>(form, "certificateSourceComboBox").SelectedIndex = 1;
            Assert.Equal("علی رضایی", F<EasyMultiColumnToolStripComboBox>(form, "personComboBox").ComboBox.Text);
            Assert.Equal(new Size(1123, 794), F<PictureBox>(form, "previewBox").Size);
            // ReplacePlaceholders is private and is invoked by reflection on the template text;
            // the result holds the member's name with the father set by Member, and the class
            // name.
            string text = (string)Call(form, "ReplacePlaceholders", F<TextBox>(form, "messageTextBox").Text);
            Assert.Contains("علی رضایی فرزند حسن", text);
            Assert.Contains("دوره گواهی", text);

            Answer("تایید");
            Click(form, "OnSaveClick");
            // The message stored for the class is the template as it stands in the box, not the
            // replaced text.
            Assert.Equal(F<TextBox>(form, "messageTextBox").Text, Certificate.Get(cid).Message);
            form.Close();
        }

        /// <summary>
        /// Each sport from Sport.GetList is switched with ChangeStatus before the form is built,
        /// then switched again in finally from the same list, so later tests find the sports as
        /// they were.
        /// </summary>
        [Fact]
        public void ClassForm_WithNoActiveSport_ClosesItself()
        {
            var active = Sport.GetList();
            active.ForEach(s => Sport.ChangeStatus(s.ID));
            try
            {
                Answer("تایید");
                var f = new ClassAddForm(1, "زمانی");
                // The form is built after Answer is set; once its notice is answered with تایید,
                // ShowDialog returns Cancel.
                Assert.Equal(DialogResult.Cancel, f.ShowDialog());
            }
            finally { active.ForEach(s => Sport.ChangeStatus(s.ID)); }
        }

        [Fact]
        public void EditingAMonthlyTimeClass_KeepsOrTakesItsFinishDate()
        {
            DateTime fin = DateTime.Today.AddDays(60);
            // A ClassType 2 time-credit class with a stored finish date 60 days out.
            int cid = Class.Insert(new Class(0, "ماهانه") { SportInfo = new Sport(1, ""), Salon = "", Schedule = "", FixedFee = 1000, CreditType = "زمانی", Sessions = 30, Sex = "مختلط", StartDate = DateTime.Today, FinishDate = fin, ClassType = 2, Desc = "" });
            var f = new ClassAddForm(cid);
            f.Show();
            F<TextBox>(f, "txtFixedFee").Text = "2000";
            Click(f, "btnOk_Click");
            // Editing only the fee keeps the stored finish date.
            Assert.Equal((2000.0, (DateTime?)fin), (Class.Get(cid).FixedFee, Class.Get(cid).FinishDate));
            // A second form is opened on the same class; the finish date set 90 days out is saved,
            // and the form closes with OK.
            f = new ClassAddForm(cid);
            f.Show();
            F<ValdaLor.EasyDateTime>(f, "txtFinishDate").Value = DateTime.Today.AddDays(90);
            Click(f, "btnOk_Click");
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal((DateTime?)DateTime.Today.AddDays(90), Class.Get(cid).FinishDate);
        }
    }
}
