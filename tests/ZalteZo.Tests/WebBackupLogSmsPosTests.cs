/*
 * Drives several forms end to end through their private fields and click handlers. It covers the
 * web backup settings and a manual send that fails against closed ports, the backup log and user
 * log reports, the group SMS form and the POS price form. Message boxes and follow-up dialogs are
 * answered by WhenOpen callbacks registered before the click that opens them. That lets the modal
 * loop the click enters come to an end. Closed ports come from ClosedPort, so each network attempt
 * is refused instead of reaching a listening host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using AccountingData;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ZalteZo.Backup;
using ZalteZo.Report;
using ZalteZo.Tools;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>The web backup settings and its manual run, the two log reports, the group SMS and the POS price screens.</summary>
    public class WebBackupLogSmsPosTests : IClassFixture<DatabaseFixture>
    {
        // Closes the next message box and gives back its text.
        static Func<string> Message()
        {
            // The callback fills text when the box appears. Callers take this delegate before the
            // click and call it after, once the box has been answered.
            string text = null;
            WhenOpen("MessageBoxFa", m =>
            {
                text = m.Controls.OfType<Label>().First().Text;
                m.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().First().PerformClick();
            });
            return () => text;
        }

        static string ClosedPort()
        {
            // Port 0 gets a free port from the OS; stopping the listener leaves nothing listening
            // there, so a connection to it is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            return port;
        }

        static List<string> ReportRows(ReportForm form)
        {
            // Runs the report as its button would, then joins each DataExcel row without its first
            // cell, giving strings ending in "kind | path" that the tests match by suffix.
            form.GetType().GetMethod("btnReport_Click", Any).Invoke(form, new object[] { form, EventArgs.Empty });
            return form.DataExcel.Select(r => string.Join(" | ", r.Skip(1))).ToList();
        }

        [Fact]
        public void WebBackup_SettingsSavedAndReadBack_ManualRunEndsInNoServerError()
        {
            // A host:port with nothing listening makes the later FTP send fail.
            string server = "127.0.0.1:" + ClosedPort();
            var form = new WebBackupForm();
            form.Show();
            F<ComboBox>(form, "cmbType").SelectedIndex = 0;
            F<CheckBox>(form, "chkAuto").Checked = true;
            F<NumericUpDown>(form, "numDays").Value = 3;
            F<TextBox>(form, "txtFtpServer").Text = server;
            F<TextBox>(form, "txtFtpUser").Text = "backup";
            // The quote in the password checks that it is saved and read back unchanged.
            F<TextBox>(form, "txtFtpPass").Text = "p'ss";
            F<TextBox>(form, "txtMailServer").Text = "127.0.0.1";
            F<NumericUpDown>(form, "numPort").Value = 2525;
            F<CheckBox>(form, "chkSsl").Checked = false;
            F<TextBox>(form, "txtSender").Text = "club@localhost";
            F<TextBox>(form, "txtReceiver").Text = "admin@localhost";
            Click(form, "btnSave_Click");

            // A new DisplayInfo reads the stored settings afresh. The tuple shows type 0, the FTP
            // choice, was saved, and Utils.DisplayData holds the new server too.
            var read = new DisplayInfo();
            read.Read();
            Assert.Equal((true, 3, 0, server, "backup", "p'ss", "127.0.0.1", 2525, false, "admin@localhost"),
                (read.BackupWebAuto, read.BackupWebDays, read.BackupWebType, read.BackupWebFtpServer, read.BackupWebFtpUser, read.BackupWebFtpPass,
                 read.BackupWebMailServer, read.BackupWebPort, read.BackupWebSsl, read.BackupWebMailReceiver));
            Assert.Equal(server, Utils.DisplayData.BackupWebFtpServer);

            // A second form loads the saved values into its fields.
            form = new WebBackupForm();
            form.Show();
            Assert.Equal((server, "p'ss", 3m, true), (F<TextBox>(form, "txtFtpServer").Text, F<TextBox>(form, "txtFtpPass").Text,
                F<NumericUpDown>(form, "numDays").Value, F<CheckBox>(form, "chkAuto").Checked));

            // no FTP server there: the loading form's own error, and no log row (only a sent backup is logged)
            int logs = Log.GetList(new SearchFilter(), null).Count;
            var message = Message();
            Click(form, "btnSend_Click");
            Assert.Equal("ارسال فایل پشتیبان با خطا مواجه شد.", message());
            Assert.NotEmpty(Directory.GetFiles(Environment.CurrentDirectory, "*.zip", SearchOption.AllDirectories));   // zipped, then the upload failed
            Assert.Equal(logs, Log.GetList(new SearchFilter(), null).Count);

            // by mail the failure comes back asynchronously, with the mail error
            F<ComboBox>(form, "cmbType").SelectedIndex = 1;
            // A fresh closed port for the mail server; the error text has a fixed prefix followed
            // by the mail error.
            F<NumericUpDown>(form, "numPort").Value = int.Parse(ClosedPort());
            message = Message();
            Click(form, "btnSend_Click");
            Assert.StartsWith("خطا در ارسال فایل پشتیبان با ایمیل:", message());
            Assert.Equal(logs, Log.GetList(new SearchFilter(), null).Count);
            form.Close();
        }

        [Fact]
        public void Logs_ListTheBackupsTheProgramWrote_UserLogFiltersByUser()
        {
            // The user combo box lists this user by first and last name joined with a space.
            int second = User.Insert(new User(0, "operator") { Password = "1", FirstName = "کاربر", LastName = "دوم", AccessList = new List<string>() });
            // Each BuildBackupPath call gives one log row for the current user. Switching
            // CurrentUser in between gives the second row to the second user, and restoring the
            // admin keeps later steps under the admin.
            string path1 = DataAccess.BuildBackupPath(DataAccess.BackupKind.Default);
            User admin = User.CurrentUser;
            User.CurrentUser = User.Get(second);
            string path2 = DataAccess.BuildBackupPath(DataAccess.BackupKind.ServiceGroup);
            User.CurrentUser = admin;

            var log = new LogReportForm();
            log.Show();
            List<string> rows = ReportRows(log);
            Assert.Equal(2, rows.Count);
            // The Default kind appears under its display label, while ServiceGroup appears by
            // name, each followed by its path.
            Assert.Contains(rows, r => r.EndsWith("پیش فرض | " + path1));
            Assert.Contains(rows, r => r.EndsWith("ServiceGroup | " + path2));
            log.Close();

            var users = new UserLogReportForm();
            users.Show();
            // With no user chosen both rows are listed; choosing the second user leaves only its
            // row, which ends with that user's name.
            Assert.Equal(2, ReportRows(users).Count);
            ToolStripComboBox cmbUser = F<ToolStripComboBox>(users, "cmbUser");
            cmbUser.SelectedIndex = cmbUser.Items.IndexOf("کاربر دوم");
            rows = ReportRows(users);
            Assert.Single(rows);
            Assert.EndsWith("ServiceGroup | " + path2 + " | کاربر دوم", rows[0]);
            users.Close();
        }

        [Fact]
        public void SmsGroupSend_OneMessagePerMemberWithMobile_EmptyTextRefused()
        {
            // Of the group's three members only two have a mobile number, and the fourth person is
            // in group 1, so exactly two messages are expected.
            int group = PersonGroup.Insert(new PersonGroup(0, "والدین"));
            Person.Insert(new Person(0, "سارا", "کریمی", "09121110000", "", "P-1") { GroupInfo = new PersonGroup(group, ""), Sex = "F" });
            Person.Insert(new Person(0, "رضا", "نوری", "", "", "P-2") { GroupInfo = new PersonGroup(group, ""), Sex = "M" });
            Person.Insert(new Person(0, "نادر", "پاکزاد", "09122220000", "", "P-3") { GroupInfo = new PersonGroup(group, ""), Sex = "M" });
            Person.Insert(new Person(0, "مینا", "صدری", "09123330000", "", "P-4") { GroupInfo = new PersonGroup(1, ""), Sex = "F" });

            var form = new SMSGroupSendForm();
            form.Show();
            ComboBox cmbGroup = F<ComboBox>(form, "cmbPersonGroup");
            cmbGroup.SelectedIndex = cmbGroup.Items.IndexOf("والدین");

            // An empty text is refused with a message box before any sending form opens.
            var message = Message();
            Click(form, "btnSend_Click");
            Assert.Equal("متن پیامک را وارد کنید.", message());

            F<TextBox>(form, "txtText").Text = "جلسه اولیا فردا ساعت ۱۷";
            string[][] sent = null, results = null;
            // The sending form is modal, so its rows are read and its send is clicked inside the
            // callback. Columns 0 to 2 hold name, mobile and text, and column 3 holds the result.
            WhenOpen("SMSSendingForm", f =>
            {
                ListView list = f.Controls.OfType<ListView>().First();
                sent = list.Items.Cast<ListViewItem>().Select(i => new[] { i.SubItems[0].Text, i.SubItems[1].Text, i.SubItems[2].Text }).ToArray();
                Click(f, "btnSend_Click");             // no SMS provider: each row gets the program's own answer
                results = list.Items.Cast<ListViewItem>().Select(i => new[] { i.SubItems[3].Text }).ToArray();
                f.Close();
            });
            Click(form, "btnSend_Click");
            // Sorting by mobile number keeps the comparison independent of the form's row order.
            Assert.Equal(new[] { new[] { "سارا کریمی", "09121110000", "جلسه اولیا فردا ساعت ۱۷" }, new[] { "نادر پاکزاد", "09122220000", "جلسه اولیا فردا ساعت ۱۷" } },
                sent.OrderBy(s => s[1]).ToArray());
            Assert.All(results, r => Assert.False(string.IsNullOrEmpty(r[0])));
            form.Close();
        }

        [Fact]
        public void PosPrice_SendsToDefaultTerminal_ShowsItsAnswer()
        {
            // The device address is a closed local port, so the terminal cannot be reached;
            // SetDefault makes this the POS the form picks up.
            int id = Pos.Insert(new Pos { Name = "تاپ", DeviceID = 6, ConType = 1, IP = "127.0.0.1:" + ClosedPort(), Com = "", Terminal = "1", MethodID = 1, Status = true });
            Pos.SetDefault(id);

            var form = new PosPriceForm();
            form.Show();
            // The label names the default POS.
            Assert.Equal("کارتخوان: تاپ", F<Label>(form, "lblPos").Text);
            F<NumericTextBox>(form, "txtPrice").Text = "250000";
            Click(form, "btnPos_Click");
            Button send = F<Button>(form, "btnPos");
            // btnPos stays disabled while the attempt runs. Pumping messages for up to 10 seconds
            // lets the attempt finish and re-enable the button before the result label is read.
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!send.Enabled && DateTime.Now < until)
                Application.DoEvents();
            Assert.Equal("ارتباط با دستگاه کارتخوان برقرار نشد", F<Label>(form, "lblResult").Text);
            form.Close();
        }
    }
}
