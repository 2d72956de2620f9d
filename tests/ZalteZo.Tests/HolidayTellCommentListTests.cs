/*
 * Drives the holiday, phone-book and notes list forms by calling their private click handlers
 * through FormDriver, then checks both the rows shown in listView1 and what the data classes read
 * back from the database. Each step that opens an add or edit dialog first arms a WhenOpen action
 * and only then calls the handler. The dialog is shown modally, so the handler blocks while the
 * timer fires inside the dialog's message loop, fills the fields and presses OK. By the time Click
 * returns, the list has been refreshed; arming after the call would never start the timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccountingData;
using OfficeOpenXml;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ZalteZo.About;
using ZalteZo.Setting;
using ZalteZo.Tools;
using Xunit;
using static ZalteZo.Tests.FormDriver;
using ExcelRow = ValdaLor.Forms.ExcelRow;

namespace ZalteZo.Tests
{
    /// <summary>The holiday, phone book and notes screens, driven through their handlers and their add forms.</summary>
    public class HolidayTellCommentListTests : IClassFixture<DatabaseFixture>
    {

        /// <summary>
        /// Leaves exactly one row selected, clearing the old selection first so that handlers
        /// acting on the selection see only this row. A row of -1, as IndexOf gives for a missing
        /// title, makes Items throw.
        /// </summary>
        static void Select(Form f, int row)
        {
            ObjectListView lv = F<ObjectListView>(f, "listView1");
            lv.SelectedIndices.Clear();
            lv.Items[row].Selected = true;
        }

        /// <summary>
        /// Reads the text of column col from every row of listView1 in displayed order; SubItems
        /// throws if a row has fewer columns than col + 1.
        /// </summary>
        static List<string> Rows(Form f, int col) => F<ObjectListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToList();

        // the query MainForm.DisplayHoliday runs for the status bar
        static string TodayHoliday()
        {
            // Opens the connection for this one query and closes it again afterwards, so every
            // call leaves it closed.
            ValdaLor.Code.Utils.OpenConnection();
            // The OleDb command type is taken from the connection's own assembly and driven by
            // reflection. Its single positional parameter is bound to today's date, and
            // ExecuteScalar yields null when no enabled holiday matches, which the as-cast passes
            // on as null.
            Type type = DataAccess.MainConnection.GetType().Assembly.GetType("System.Data.OleDb.OleDbCommand");
            object cmd = Activator.CreateInstance(type, "SELECT Title FROM Holiday WHERE ? = (HolidayDate) AND Enabled = true", DataAccess.MainConnection);
            object parameters = type.GetProperty("Parameters").GetValue(cmd);
            parameters.GetType().GetMethod("AddWithValue").Invoke(parameters, new object[] { "", DateTime.Today });
            object title = type.GetMethod("ExecuteScalar").Invoke(cmd, null);
            DataAccess.MainConnection.Close();
            return title as string;
        }

        [Fact]
        public void Holidays_AddEditCopyToggleDelete()
        {
            var list = new HolidayListForm();
            list.Show();
            // The first OK with an empty title must leave the dialog visible, so the title check
            // runs before anything is saved.
            WhenOpen("HolidayAddForm", f =>
            {
                Click(f, "btnOK_Click");                        // no title: refused, the form stays
                Assert.True(f.Visible);
                F<TextBox>(f, "txtTitle").Text = "تعطیلی امروز";
                Click(f, "btnOK_Click");
            });
            Click(list, "btnAdd_Click");
            Assert.Equal(new[] { "تعطیلی امروز" }, Rows(list, 1));
            // Only the title was set, so this check relies on the add dialog defaulting its date
            // to today.
            Assert.Equal("تعطیلی امروز", TodayHoliday());

            Select(list, 0);
            // Copy opens the dialog filled from the selected row; a changed title and a date moved
            // to tomorrow are saved as a second holiday rather than replacing the first, which the
            // count of two checks.
            WhenOpen("HolidayAddForm", f =>
            {
                F<TextBox>(f, "txtTitle").Text = "عید";
                F<ValdaLor.EasyDateTime>(f, "txtDate").Value = DateTime.Today.AddDays(1);
                Click(f, "btnOK_Click");
            });
            Click(list, "btnCopy_Click");
            Assert.Equal(2, Holiday.GetList(null, null).Count);
            // The original is found by its date, since the copy moved to tomorrow; its ID is used
            // afterwards to read edits back.
            Holiday today = Holiday.GetList(null, null).Single(h => h.HolidayDate == DateTime.Today);

            // Rows are found by title rather than by position, so the checks do not depend on the
            // order the list uses after a refresh.
            Select(list, Rows(list, 1).IndexOf("تعطیلی امروز"));
            WhenOpen("HolidayAddForm", f => { F<TextBox>(f, "txtTitle").Text = "تعطیل رسمی"; Click(f, "btnOK_Click"); });
            Click(list, "btnEdit_Click");
            Assert.Equal("تعطیل رسمی", Holiday.Get(today.ID).Title);
            Assert.Equal("تعطیل رسمی", TodayHoliday());

            // disabled: grey in the list, gone from the status bar; and back
            Select(list, Rows(list, 1).IndexOf("تعطیل رسمی"));
            // The status button flips Enabled on the selected holiday; the row is selected again
            // before the second press below, which turns it back on.
            Click(list, "toolStripBtnStatus_Click");
            Assert.False(Holiday.Get(today.ID).Enabled);
            Assert.Null(TodayHoliday());
            Assert.Equal(System.Drawing.Color.LightGray, F<ObjectListView>(list, "listView1").Items[Rows(list, 1).IndexOf("تعطیل رسمی")].BackColor);
            Select(list, Rows(list, 1).IndexOf("تعطیل رسمی"));
            Click(list, "toolStripBtnStatus_Click");
            Assert.True(Holiday.Get(today.ID).Enabled);

            Select(list, Rows(list, 1).IndexOf("عید"));
            // Answer is armed before the delete handler because that handler's confirmation box is
            // modal; the given button text is pressed on it.
            Answer("بله");
            Click(list, "btnDelete_Click");
            Assert.Equal(new[] { "تعطیل رسمی" }, Rows(list, 1));
            list.Close();
        }

        [Fact]
        public void PhoneBook_AddEditFilterDeleteImportExcel()
        {
            var list = new TellListForm();
            list.Show();
            WhenOpen("TellAddForm", f =>
            {
                Click(f, "btnOK_Click");                        // no title: refused
                Assert.True(f.Visible);
                F<TextBox>(f, "txtName").Text = "آتش نشانی";
                F<ComboBox>(f, "cmbGroup").Text = "اضطراری";
                F<TextBox>(f, "txtPhone").Text = "125";
                Click(f, "btnOK_Click");
            });
            Click(list, "btnAdd_Click");
            Select(list, 0);
            // The copy dialog keeps the group of the copied entry, and an OK with the same name as
            // an existing entry is refused until the name changes.
            WhenOpen("TellAddForm", f =>
            {
                Assert.Equal("اضطراری", F<ComboBox>(f, "cmbGroup").Text);
                Click(f, "btnOK_Click");                        // the same title again: refused
                Assert.True(f.Visible);
                F<TextBox>(f, "txtName").Text = "اورژانس";
                F<TextBox>(f, "txtPhone").Text = "115";
                Click(f, "btnOK_Click");
            });
            Click(list, "btnCopy_Click");
            // Name and phone columns are paired and sorted ordinally so the check ignores row
            // order; the expected text shows the phone in Persian digits although Latin digits
            // were typed, so the list converts the digits it shows.
            Assert.Equal(new[] { "آتش نشانی ۱۲۵", "اورژانس ۱۱۵" }, Rows(list, 0).Zip(Rows(list, 2), (n, p) => n + " " + p).OrderBy(x => x, StringComparer.Ordinal));

            Select(list, Rows(list, 0).IndexOf("اورژانس"));
            WhenOpen("TellAddForm", f => { F<TextBox>(f, "txtMobile").Text = "09120000115"; F<ComboBox>(f, "cmbGroup").Text = "پزشکی"; Click(f, "btnOK_Click"); });
            Click(list, "btnEdit_Click");
            Tell ems = Tell.GetList().Single(t => t.Name == "اورژانس");
            Assert.Equal(new[] { "پزشکی", "09120000115" }, new[] { ems.Group, ems.Mobile });
            // The toolbar group filter holds a fixed first entry followed by the groups in use;
            // choosing a group cuts the rows down to it, and index 0 brings every row back.
            ToolStripComboBox group = F<ToolStripComboBox>(list, "cmbGroup");
            Assert.Equal("همه", group.Items[0]);
            Assert.Equal(new[] { "اضطراری", "پزشکی" }, group.Items.Cast<string>().Skip(1).OrderBy(x => x, StringComparer.Ordinal));
            group.SelectedItem = "پزشکی";
            Assert.Equal(new[] { "اورژانس" }, Rows(list, 0));
            group.SelectedIndex = 0;

            Select(list, Rows(list, 0).IndexOf("آتش نشانی"));
            Answer("بله");
            Click(list, "btnDelete_Click");
            Assert.Equal(new[] { "اورژانس" }, Rows(list, 0));

            // import: one new row, one row of an existing title (left as it is), one row with no title (refused)
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            // A header row and three data rows: a new title, a title already present with a
            // different phone, and a row with no title.
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Tell");
                object[][] cells = {
                    new object[] { "گروه", "عنوان", "تلفن", "همراه", "فکس", "توضیحات" },
                    new object[] { "اداری", "شهرداری", "137", "", "02100000137", "سامانه" },
                    new object[] { "پزشکی", "اورژانس", "999", "", "", "" },
                    new object[] { "اداری", "", "110", "", "", "" } };
                for (int r = 0; r < cells.Length; r++)
                    for (int c = 0; c < 6; c++)
                        sheet.Cells[r + 1, c + 1].Value = cells[r][c];
                package.Save();
            }
            List<ExcelRow> rows = null;
            // The wizard is shown modally by the Excel handler; this action reads and saves the
            // rows as its open button would and closes it, so rows is filled before Click returns.
            WhenOpen("ExcelImportWizardForm", w =>
            {
                // as its open button does once the file is chosen
                rows = ((ExcelImportWizardForm)w).ReadRows(file);
                F<ExcelData>(w, "data").Save(rows, false);
                w.Close();
            });
            Click(list, "toolStripBtnExcel_Click");
            File.Delete(file);
            // One AddResult per data row, in sheet order. The existing title is ignored rather
            // than updated, which is why its stored phone stays 115 below.
            Assert.Equal("Insert Ignored Fail", string.Join(" ", rows.Select(r => r.AddResult)));
            Assert.Equal(new[] { "اورژانس", "شهرداری" }, Rows(list, 0).OrderBy(x => x, StringComparer.Ordinal));
            Tell city = Tell.GetList("اداری").Single();
            Assert.Equal(new[] { "شهرداری", "137", "02100000137", "سامانه" }, new[] { city.Name, city.Phone, city.Fax, city.Desc });
            Assert.Equal("115", Tell.Get(ems.ID).Phone);
            // A group that arrives only through the import is added to the filter list as well.
            Assert.Contains("اداری", group.Items.Cast<object>());
            list.Close();
        }

        [Fact]
        public void Notes_AddEditDelete()
        {
            var list = new CommentListForm();
            list.Show();
            // Each pass arms its own WhenOpen before the add handler; the lambda sees that pass's
            // text because a foreach variable is new on every iteration.
            foreach (string text in new[] { "پشتیبان گیری هفتگی فراموش نشود", "شماره پشتیبانی تغییر کرد" })
            {
                WhenOpen("CommentAddForm", f =>
                {
                    // A description made only of spaces must be refused just as an empty one is.
                    F<TextBox>(f, "txtDesc").Text = "   ";
                    Click(f, "btnOK_Click");                    // blank: refused
                    Assert.True(f.Visible);
                    F<TextBox>(f, "txtDesc").Text = text;
                    Click(f, "btnOK_Click");
                });
                Click(list, "btnAdd_Click");
            }
            // Column 0 holds the creation date in display form, column 1 the user who wrote the
            // note, and column 2 the text.
            Assert.Equal(2, Rows(list, 2).Count);
            Assert.Equal(new[] { "admin", "admin" }, Rows(list, 1));
            Assert.Equal(Formatting.PersianDateHelper.FormatDisplayDate(DateTime.Today), Rows(list, 0)[0]);

            Select(list, Rows(list, 2).IndexOf("شماره پشتیبانی تغییر کرد"));
            // The edit dialog opens with the note's text already in it, so appending keeps the
            // original words in the saved value.
            WhenOpen("CommentAddForm", f => { F<TextBox>(f, "txtDesc").Text += " (۰۲۱۰۰۰۰)"; Click(f, "btnOK_Click"); });
            Click(list, "btnEdit_Click");
            Assert.Contains("شماره پشتیبانی تغییر کرد (۰۲۱۰۰۰۰)", Rows(list, 2));

            Select(list, Rows(list, 2).IndexOf("پشتیبان گیری هفتگی فراموش نشود"));
            Answer("بله");
            Click(list, "btnDelete_Click");
            Assert.Equal(new[] { "شماره پشتیبانی تغییر کرد (۰۲۱۰۰۰۰)" }, Rows(list, 2));
            // Checks the database as well as the list: exactly one note is left after the delete.
            Assert.Single(Comment.GetList());
            list.Close();
        }
    }
}
