/*
 * Drives four base-data list forms through their handlers, scripting each modal add form and
 * message box with FormDriver.WhenOpen registered just before the click that opens it.
 * ThroughAddForm checks that an empty name is refused before it saves. Delete tells a confirmation
 * from a refusal by whether a "بله" button is present. Grey reads whether a row is shown as
 * disabled. Names, Select, Delete and Grey all key on column 1 of listView1. Each test also checks
 * the data classes, so a list that looks right but saved nothing fails.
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
    /// <summary>The base-data lists (person groups, lessons, cost and service types), driven through their buttons and add forms.</summary>
    public class BaseDataListTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Every descendant control, depth first, each parent before its children.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        static List<ListViewItem> Items(Form list) => F<ObjectListView>(list, "listView1").Items.Cast<ListViewItem>().ToList();

        /// <summary>
        /// Column 1 holds the name in all four lists.
        /// </summary>
        static List<string> Names(Form list) => Items(list).Select(i => i.SubItems[1].Text).ToList();

        static void Select(Form list, string name)
        {
            // Cleared so the handler sees only this row; First throws when the name is missing.
            F<ObjectListView>(list, "listView1").SelectedIndices.Clear();
            Items(list).First(i => i.SubItems[1].Text == name).Selected = true;
        }

        // add (or edit/copy) through the add form: an empty name is refused first, then `name` (and `price`) is saved
        static void ThroughAddForm(Form list, string button, string form, string name, string price = null)
        {
            bool refused = false;
            WhenOpen(form, f =>
            {
                // The name is cleared first because an edit or copy form may open with the name
                // filled in.
                F<TextBox>(f, "tbName").Text = "";
                Click(f, "btnOK_Click");
                // Refused means the form stayed open with no DialogResult set.
                refused = !f.IsDisposed && f.DialogResult == DialogResult.None;
                F<TextBox>(f, "tbName").Text = name;
                // A price is typed only when one is given, which here is only for service types.
                if (price != null) F<NumericTextBox>(f, "nTBPrice").Text = price;
                Click(f, "btnOK_Click");
            });
            Click(list, button);
            // Checked after the click returns, once the handler has run.
            Assert.True(refused);
        }

        // delete the row `name`: returns the refusal shown, or "" when it was confirmed and deleted
        static string Delete(Form list, string name)
        {
            Select(list, name);
            string message = "";
            WhenOpen("MessageBoxFa", m =>
            {
                // A confirmation has a "بله" button and leaves message empty; a refusal has none,
                // so its labels are kept and its first button is pressed.
                Button yes = All(m).OfType<Button>().FirstOrDefault(b => b.Text == "بله");
                if (yes == null) message = string.Join(" ", All(m).OfType<Label>().Select(l => l.Text));
                (yes ?? All(m).OfType<Button>().First()).PerformClick();
            });
            Click(list, "btnDelete_Click");
            return message;
        }

        /// <summary>
        /// True when the named row uses the list's disabled back colour.
        /// </summary>
        static bool Grey(Form list, string name) => Items(list).First(i => i.SubItems[1].Text == name).BackColor == F<ObjectListView>(list, "listView1").DisabledRowBackColor;

        [Fact]
        public void PersonGroups_AddEditCopyDelete_DefaultAndUsedStay()
        {
            var list = new PersonGroupListForm();
            list.Show();
            // A new database has only the default group.
            Assert.Equal(new[] { "عمومی" }, Names(list));
            ThroughAddForm(list, "btnAdd_Click", "PersonGroupAddForm", "بانوان");
            ThroughAddForm(list, "btnAdd_Click", "PersonGroupAddForm", "آقایان");
            Select(list, "آقایان");
            ThroughAddForm(list, "btnEdit_Click", "PersonGroupAddForm", "آقایان بزرگسال");
            Select(list, "بانوان");
            ThroughAddForm(list, "btnCopy_Click", "PersonGroupAddForm", "بانوان سالمند");
            // An edit keeps its row and a copy is appended.
            Assert.Equal(new[] { "عمومی", "بانوان", "آقایان بزرگسال", "بانوان سالمند" }, Names(list));
            // The list order matches PersonGroup.GetList.
            Assert.Equal(Names(list), PersonGroup.GetList().Select(g => g.Name));

            int women = PersonGroup.GetList().Single(g => g.Name == "بانوان").ID;
            // A person in this group blocks its delete.
            Person.Insert(new Person(0, "سارا", "کریمی", "", "", "") { GroupInfo = new PersonGroup(women, ""), Sex = "F" });
            Assert.Contains("دارای شخص", Delete(list, "بانوان"));
            Assert.Contains("پیش فرض", Delete(list, "عمومی"));
            Assert.Equal("", Delete(list, "آقایان بزرگسال"));
            Assert.Equal(new[] { "عمومی", "بانوان", "بانوان سالمند" }, Names(list));
            Assert.Equal(3, PersonGroup.GetList().Count);
            list.Close();
        }

        [Fact]
        public void Lessons_AddEditDeleteStatus_DefaultAndUsedStay()
        {
            var list = new LessonListForm();
            list.Show();
            Assert.Equal(new[] { "عمومی" }, Names(list));
            ThroughAddForm(list, "btnAdd_Click", "LessonAddForm", "شنا");
            ThroughAddForm(list, "btnAdd_Click", "LessonAddForm", "کاراته");
            Select(list, "کاراته");
            ThroughAddForm(list, "btnEdit_Click", "LessonAddForm", "کاراته کیوکوشین");
            // The expected order differs from the order of adding.
            Assert.Equal(new[] { "شنا", "عمومی", "کاراته کیوکوشین" }, Names(list));

            int swim = Sport.GetList().Single(s => s.Name == "شنا").ID;
            // A class on this sport blocks its delete.
            Class.Insert(new Class(0, "شنای صبح") { SportInfo = new Sport(swim, ""), Salon = "", Schedule = "", CreditType = "", Sex = "M", StartDate = DateTime.Today, ClassType = 1, Desc = "" });
            Assert.Contains("کلاس", Delete(list, "شنا"));
            Assert.Contains("پیش فرض", Delete(list, "عمومی"));
            Assert.Equal("", Delete(list, "کاراته کیوکوشین"));
            Assert.Equal(new[] { "شنا", "عمومی" }, Names(list));

            Select(list, "شنا");
            Click(list, "btnStatus_Click");
            // The first status click disables the sport.
            Assert.False(Sport.Get(swim).Status);
            Assert.True(Grey(list, "شنا"));
            Assert.DoesNotContain(Sport.GetList(), s => s.ID == swim);   // the class form offers the active ones
            Select(list, "شنا");
            // A second click enables it again.
            Click(list, "btnStatus_Click");
            Assert.False(Grey(list, "شنا"));
            list.Close();
        }

        [Fact]
        public void CostTypes_AddEditCopyDeleteStatus_DefaultAndUsedStay()
        {
            var list = new CostTypeListForm();
            list.Show();
            Assert.Equal(new[] { "متفرقه" }, Names(list));
            ThroughAddForm(list, "btnAdd_Click", "CostTypeAddForm", "اجاره سالن");
            ThroughAddForm(list, "btnAdd_Click", "CostTypeAddForm", "قبض");
            Select(list, "قبض");
            ThroughAddForm(list, "btnEdit_Click", "CostTypeAddForm", "قبض برق");
            Select(list, "قبض برق");
            ThroughAddForm(list, "btnCopy_Click", "CostTypeAddForm", "قبض گاز");
            Assert.Equal(new[] { "اجاره سالن", "قبض برق", "قبض گاز", "متفرقه" }, Names(list));

            int rent = CostType.GetList().Single(t => t.Name == "اجاره سالن").ID;
            // A cost of this type blocks its delete.
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(rent, ""), Date = DateTime.Today, Price = 3000000, Type = 1, BankInfo = new Bank(0, ""), Desc = "" });
            Assert.Contains("هزینه ثبت شده", Delete(list, "اجاره سالن"));
            Assert.Contains("پیش فرض", Delete(list, "متفرقه"));
            // CostType.Delete retires the type (Status = False): it leaves the types offered to a new cost
            Assert.Equal("", Delete(list, "قبض گاز"));
            Assert.True(Grey(list, "قبض گاز"));
            Assert.Equal(new[] { "اجاره سالن", "قبض برق", "متفرقه" }, CostType.GetList().Select(t => t.Name));

            Select(list, "قبض برق");
            Click(list, "btnStatus_Click");
            Assert.True(Grey(list, "قبض برق"));
            // GetList with null includes inactive types, so the disabled row can still be found.
            Assert.False(CostType.GetList((bool?)null).Single(t => t.Name == "قبض برق").Status);
            list.Close();
        }

        [Fact]
        public void ServiceTypes_AddEditCopyDeleteStatus_OwnAndUsedStay()
        {
            var list = new ServiceTypeListForm();
            list.Show();
            // Two fixed types exist from the start.
            Assert.Equal(new[] { "ثبت نام", "شهریه" }, Names(list));
            ThroughAddForm(list, "btnAdd_Click", "ServiceTypeAddForm", "کمد", "300000");
            ThroughAddForm(list, "btnAdd_Click", "ServiceTypeAddForm", "بوفه", "50000");
            Select(list, "بوفه");
            ThroughAddForm(list, "btnEdit_Click", "ServiceTypeAddForm", "بوفه ورزشی", "60000");
            Select(list, "کمد");
            ThroughAddForm(list, "btnCopy_Click", "ServiceTypeAddForm", "کمد بزرگ", "450000");
            Assert.Equal(new[] { "بوفه ورزشی", "ثبت نام", "شهریه", "کمد", "کمد بزرگ" }, Names(list));
            // Prices in list order; the fixed types cost 0.
            Assert.Equal(new[] { 60000.0, 0, 0, 300000, 450000 }, ServiceType.GetList().Select(t => t.Price));
            // The price column shows the formatted number, not the raw value.
            Assert.Equal(ValdaLor.Code.Utils.ToNumberString(60000, true), Items(list)[0].SubItems[2].Text);

            int locker = ServiceType.GetList().Single(t => t.Name == "کمد").ID;
            // A service of this type blocks its delete.
            Service.Insert(new Service(0, "") { ServiceTypeInfo = new ServiceType(locker, ""), PersonInfo = new Person(1, ""), Date = DateTime.Today, Price = 300000, BankInfo = new Bank(0, ""), Detail = "", Desc = "" });
            Assert.Contains("خدمت ثبت شده", Delete(list, "کمد"));
            // Both fixed types refuse deletion.
            Assert.Contains("ثابت", Delete(list, "شهریه"));
            Assert.Contains("ثابت", Delete(list, "ثبت نام"));
            Assert.Equal("", Delete(list, "بوفه ورزشی"));
            Assert.Equal(new[] { "ثبت نام", "شهریه", "کمد", "کمد بزرگ" }, Names(list));

            Select(list, "کمد");
            Click(list, "btnStatus_Click");
            Assert.True(Grey(list, "کمد"));
            // A disabled type is no longer offered by ServiceType.GetList.
            Assert.DoesNotContain(ServiceType.GetList(), t => t.ID == locker);
            list.Close();
        }
    }
}
