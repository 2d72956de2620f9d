/*
 * Starts a Python SMS provider script as a child process for each test instance, points the
 * settings' SMS tab at its port, and drives the program's sending screens. The script writes every
 * accepted message as one JSON line to a temporary log, which the tests read back. Settings must
 * run before any send, since it rewrites the panel's send address and reloads the SMS settings
 * from the database. Send uses a UI timer to answer confirmation boxes and to press send on the
 * sending form, then returns the result column.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ValdaLor.SettingsUC;
using Xunit;
using static ZalteZo.Tests.FormDriver;
using ZalteZo.Report;
using ZalteZo.Tools;

namespace ZalteZo.Tests
{
    /// <summary>SMS through the provider's web service: the stand-in stubs/SmsProvider, set up on the settings' SMS tab.</summary>
    public class SmsProviderTests : IClassFixture<DatabaseFixture>, IDisposable
    {
        readonly Process provider;
        /// <summary>
        /// The log file name is unique per test instance, so a log left over from another instance
        /// cannot be read.
        /// </summary>
        readonly string log = Path.Combine(Path.GetTempPath(), "sms-" + Guid.NewGuid().ToString("N") + ".txt");
        readonly string port;

        public SmsProviderTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent folders until the script is found; if it never is, GetDirectoryName
            // reaches null and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "stubs", "SmsProvider", "sms_provider.py")))
                dir = Path.GetDirectoryName(dir);
            // Port 0 lets the script pick a free port, and the account given here is what the
            // tests enter as user and password.
            provider = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "SmsProvider", "sms_provider.py") + "\" --port 0 --user club --password secret --log \"" + log + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the script prints its first line, whose second space-separated word is
            // the port it bound.
            port = provider.StandardOutput.ReadLine().Split(' ')[1];
        }

        public void Dispose()
        {
            provider.Kill();
            // Waiting for exit ensures the process has ended before the log is deleted.
            provider.WaitForExit();
            File.Delete(log);
        }

        // The SMS tab: the local panel pointed at the stand-in's port, the account, and the debtors' template (section 3)
        void Settings(string password)
        {
            var tab = new SMSSettings();
            tab.Init();
            // Replaces each ":digits/" in the first panel's send pattern with the script's port.
            SMS.Panels[0].SendPattern = System.Text.RegularExpressions.Regex.Replace(SMS.Panels[0].SendPattern, ":[0-9]+/", ":" + port + "/");
            F<CheckBox>(tab, "chkEnable").Checked = true;
            F<ComboBox>(tab, "cmbPanel").SelectedIndex = 0;
            F<TextBox>(tab, "txtNumber").Text = "3000123";
            F<TextBox>(tab, "txtUser").Text = "club";
            F<TextBox>(tab, "txtPassword").Text = password;
            // Grid row 2 is the third section, the debtors' template; the braces are placeholders
            // filled for each person.
            F<DataGridView>(tab, "gridSections").Rows[2].Cells[1].Value = "{title} {firstName} {lastName}، بدهی شما {price} ریال است.";
            Click(tab, "btnSave_Click");
            // Reloads the saved settings so the sending code uses the values just saved.
            SMS.ReadDB();
        }

        // Sends the list on the sending screen and gives back its result column
        static string[] Send(Action open)
        {
            string[] results = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Takes the most recently opened visible modal form, which is either a
                // confirmation box or the sending form.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
                if (f is MessageBoxFa)
                    f.Controls.Cast<Control>().SelectMany(x => x.Controls.Cast<Control>()).OfType<Button>().First(x => x.Text == "بله").PerformClick();
                else if (f is SMSSendingForm)
                {
                    // The timer is stopped before sending, so no later tick re-enters while the
                    // send and the close run.
                    timer.Stop();
                    Click(f, "btnSend_Click");
                    // Column 3 of the message list holds each message's send result.
                    results = F<ListView>(f, "listMessages").Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToArray();
                    f.Close();
                }
            };
            timer.Start();
            // Results stay null if the sending form never appeared, and the finally block stops
            // the timer even when opening throws.
            try { open(); } finally { timer.Stop(); }
            return results;
        }

        [Fact]
        public void DebtorsReport_SendsEachDebtorTheTemplateWithNameAndDebt()
        {
            Settings("secret");
            // The count is read before sending, so the assertion at the end can expect exactly one
            // more.
            int count = SMS.SMSCount;
            int group = PersonGroup.Insert(new PersonGroup(0, "بدهکاران پیامک") { Desc = "" });
            int ali = Person.Insert(new Person(0, "علی", "رضایی", "09121234567", "", "S-1") { GroupInfo = new PersonGroup(group, ""), Sex = "M" });
            Debtor.Insert(new Debtor { PersonInfo = new Person(ali, ""), Date = new DateTime(2024, 4, 5), Price = 700000, Desc = "" });

            using (var form = new DebtorCreditorReportForm())
            {
                form.Show();
                Application.DoEvents();
                F<ToolStripComboBox>(form, "cboPersonGroups").SelectedIndex = F<List<PersonGroup>>(form, "PersonGroupList").FindIndex(g => g.ID == group);
                F<ToolStripComboBox>(form, "cmbState").SelectedIndex = 1;
                Click(form, "btnReport_Click");
                string[] results = Send(() => Click(form, "btnSMS_Click"));
                Assert.Equal(new[] { "ارسال شد" }, results);
                form.Close();
            }
            // The expected text is the template filled with the title for "M", the member's name
            // and the debt formatted by the program's helper.
            string text = Person.GetSexTitle("M") + " علی رضایی، بدهی شما " + Utils.ToNumberString(700000, true) + " ریال است.";
            Assert.Equal(new[] { "{\"from\": \"3000123\", \"to\": \"09121234567\", \"text\": \"" + text + "\", \"user\": \"club\"}" }, File.ReadAllLines(log));
            // Exactly one message reaches the provider, and the stored count rises by one.
            Assert.Equal(count + 1, SMS.SMSCount);       // the provider's count, kept in adms_sms
        }

        [Fact]
        public void RefusedByTheProvider_IsReportedAndNothingSent()
        {
            Settings("wrong");
            var list = new List<SMSMessage> { new SMSMessage("سارا احمدی", "09351112233", "کلاس فردا تشکیل نمی‌شود") };
            // With the wrong password the provider refuses, the row reports code -1, and the
            // script never creates its log.
            string[] results = Send(() => new SMSSendingForm(list).ShowDialog());
            Assert.Equal(new[] { "ارسال نشد، کد -1" }, results);
            Assert.False(File.Exists(log));
        }

        [Fact]
        public void MessageWithPlusAndAmpersand_ReachesTheProviderWhole()
        {
            Settings("secret");
            var list = new List<SMSMessage> { new SMSMessage("سارا احمدی", "09351112233", "کلاس A+ شنبه & یکشنبه") };
            string[] results = Send(() => new SMSSendingForm(list).ShowDialog());
            Assert.Equal(new[] { "ارسال شد" }, results);
            // The plus and ampersand reach the provider unchanged, so the text is encoded before
            // it is sent.
            Assert.Equal(new[] { "{\"from\": \"3000123\", \"to\": \"09351112233\", \"text\": \"کلاس A+ شنبه & یکشنبه\", \"user\": \"club\"}" }, File.ReadAllLines(log));
        }
    }
}
