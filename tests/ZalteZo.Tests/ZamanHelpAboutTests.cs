/*
 * Opens the calendar, help PDF and about-style forms directly and checks what they show, reading
 * private fields through reflection. The calendar test turns the shown Persian and Hijri dates
 * back into Gregorian and compares them with today. The PDF test catches the message box raised
 * while the form is shown. The about test edits Display and Version rows with direct SQL, closing
 * the main connection after each step. It then checks that the forms and the version check reflect
 * the change.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccountingData;
using Branding;
using ValdaLor.Classes;
using ZalteZo.About;
using ZalteZo.Tools;
using Xunit;

namespace ZalteZo.Tests
{
    /// <summary>The calendar, the help PDFs and the about screens, opened as MainForm opens them.</summary>
    public class ZamanHelpAboutTests : IClassFixture<DatabaseFixture>
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static T F<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        // Runs `act` on the next modal form of type `type` once it is open.
        static void WhenOpen(string type, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, so it keeps firing inside a form's modal
            // loop; it stops at the first visible match, so act runs once.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().Name == type && x.Visible);
                if (f == null) return;
                timer.Stop();
                act(f);
            };
            timer.Start();
        }

        [Fact]
        public void Zaman_ShowsTodayInPersianAndHijri_AndTheyConvertBack()
        {
            var form = new ZamanForm();
            form.Show();
            DateTime today = DateTime.Today;

            // «پنجشنبه، 19/آذر/1405» back to the Gregorian date
            string[] persian = F<Label>(form, "lblDate").Text.Split(new[] { "، " }, StringSplitOptions.None);
            Assert.Equal(Formatting.PersianDateHelper.PersianWeekdayName(today), persian[0]);
            string[] dmy = persian[1].Split('/');
            int month = Formatting.PersianDateHelper.MonthNumberFromName(dmy[1]);
            // PersianCalendar.ToDateTime takes year, month, day, the reverse of the display order.
            Assert.Equal(today, new PersianCalendar().ToDateTime(int.Parse(dmy[2]), month, int.Parse(dmy[0]), 0, 0, 0, 0));

            // «پنجشنبه، 1 رجب 1448» back through the month names of Zaman
            string[] hijri = F<Label>(form, "lblQamariDate").Text.Split(new[] { "، " }, StringSplitOptions.None)[1].Split(' ');
            string[] months = (string[])typeof(Zaman).GetField("QamariMonths", Any).GetValue(null);
            // IndexOf is zero-based, so adding 1 gives the month number; a name missing from
            // QamariMonths gives 0, and the conversion then throws.
            int hMonth = Array.IndexOf(months, string.Join(" ", hijri.Skip(1).Take(hijri.Length - 2))) + 1;
            Assert.Equal(today, new HijriCalendar().ToDateTime(int.Parse(hijri.Last()), hMonth, int.Parse(hijri[0]), 0, 0, 0, 0));

            // The Gregorian label uses the current culture's long date format.
            Assert.Equal(today.ToLongDateString(), F<Label>(form, "lblMiladiDate").Text);
            form.Close();
        }

        [Fact]
        public void PdfForm_WritesTheEmbeddedPdf_AndReportsWhenNoViewerTakesIt()
        {
            // Each pair is an embedded resource name and a title, and the title also names the
            // written file.
            foreach (string[] help in new[] { new[] { "ZalteZo.Resources.راهنمای سامانه.pdf", "راهنمای سامانه" }, new[] { "ZalteZo.Resources.راهنمای سریع.pdf", "راهنمای سریع" } })
            {
                string message = null;
                // no PDF viewer here: the hand-off fails and the form says so
                WhenOpen("MessageBoxFa", m => { message = m.Controls.OfType<Label>().First().Text; m.Close(); });
                var form = new PdfForm(help[0], help[1]);
                form.Show();
                string file = F<string>(form, "fileName");
                Assert.Equal(help[1] + ".pdf", Path.GetFileName(file));
                Assert.StartsWith("%PDF-", File.ReadAllText(file));
                Assert.Contains("PDF", message);
                form.Close();
                // Deleting the written file lets the next help pair and later runs start without
                // it.
                File.Delete(file);
            }
        }

        [Fact]
        public void AboutProfileHistoryValdaLor_ShowTheirContent()
        {
            var about = new AboutForm();
            // Checked without Show; the labels are already filled by construction.
            Assert.Equal(LauncherSettings.SubtitleText, F<Label>(about, "lblName").Text);
            Assert.EndsWith(typeof(AboutForm).Assembly.GetName().Version.ToString(), F<Label>(about, "lblVersion").Text);

            // the centre's name as the settings store it (Display row 1), read back at start
            ValdaLor.Code.Utils.OpenConnection();
            // Display row 1's ShowValues holds the centre's name; DisplayData.Read reloads it so
            // ProfileForm, built next, lists it in its table.
            DataAccess.ExecuteNonQuery3("UPDATE Display SET ShowValues='آموزشگاه ستاره' WHERE ID=1");
            DataAccess.MainConnection.Close();
            ValdaLor.Code.Utils.DisplayData.Read();
            DataAccess.MainConnection.Close();
            var profile = new ProfileForm();
            Assert.Contains("آموزشگاه ستاره", F<TableLayoutPanel>(profile, "table").Controls.Cast<Control>().Select(c => c.Text));

            // an older database: the start records the program's version and opens the history
            ValdaLor.Code.Utils.OpenConnection();
            // With row 1 older than the assembly, the check reports outdated and a row with the
            // assembly's version follows, which HistoryForm lists after the old one.
            DataAccess.ExecuteNonQuery3("UPDATE Version SET [Version]='0.9.0.0' WHERE ID=1");
            Assert.True(DataAccess.CheckAppVersionOutdated());
            DataAccess.MainConnection.Close();
            var history = new HistoryForm();
            history.Show();
            Assert.Equal(new[] { "0.9.0.0", typeof(AboutForm).Assembly.GetName().Version.ToString() },
                F<ListView>(history, "listVersions").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            history.Close();

            // the next upgrade is recorded too: the row after the newest
            ValdaLor.Code.Utils.OpenConnection();
            // Lowering the newest row makes the check report outdated again.
            DataAccess.ExecuteNonQuery3("UPDATE Version SET [Version]='0.9.5.0' WHERE ID=(SELECT MAX(ID) FROM Version)");
            Assert.True(DataAccess.CheckAppVersionOutdated());
            DataAccess.MainConnection.Close();

            var valdaLor = new ValdaLorForm();
            Assert.Contains("گروه نرم افزاری والدالور", F<Control>(valdaLor, "webBrowser1").Text);
        }
    }
}
