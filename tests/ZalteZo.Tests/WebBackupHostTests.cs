/*
 * Runs WebBackupForm's manual send against real servers on the loopback address. Each test starts
 * a Python FTP or SMTP server module as a child process, fills the form's fields through
 * reflection, clicks send and reads the message box the run ends in. The server writes what it
 * receives into a per-instance temporary folder. The test compares that file byte for byte with
 * the zip the program kept locally, and checks the new log row. xUnit builds a new instance for
 * each test, so each test gets its own folder and process, which Dispose kills and deletes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using ZalteZo.Backup;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>
    /// WebBackupForm's manual run against the web-backup hosts' stand-ins on 127.0.0.1, Debian's servers started here:
    /// an FTP server (python3-pyftpdlib) and an SMTP server that keeps each message in a Maildir (python3-aiosmtpd).
    /// </summary>
    public class WebBackupHostTests : IClassFixture<DatabaseFixture>, IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance keeps the folders of separate tests apart; Start hands this
        /// path to the server as {1}.
        /// </summary>
        readonly string inbox = Path.Combine(Path.GetTempPath(), "ZalteZo.WebBackup." + Guid.NewGuid().ToString("N"));
        Process server;

        /// <summary>Starts `python3 -m args` on a free port of 127.0.0.1 ({0} in args; {1} is the folder it keeps what it gets in) and waits until it listens.</summary>
        int Start(string args)
        {
            // Binding to port 0 lets the OS pick a free port, and stopping the listener at once
            // lets the server process bind that same number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The process is kept in a field so Dispose can kill it; args receives the port as {0}
            // and the inbox as {1}.
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m " + string.Format(args, port, inbox)) { UseShellExecute = false });
            // Tries to connect every 100 ms and returns the port on the first success; each
            // refused attempt is swallowed only until the 20-second deadline, after which the
            // SocketException escapes and fails the test.
            for (DateTime until = DateTime.Now.AddSeconds(20); ; Thread.Sleep(100))
            try { using (new TcpClient("127.0.0.1", port)) return port; }
            catch (SocketException) when (DateTime.Now < until) { }
        }

        /// <summary>Clicks WebBackupForm's "send now" and gives back the message box the run ends in.</summary>
        static string Send(WebBackupForm form)
        {
            // a quit that an earlier test's Application.Exit left on this thread would end the loading form's modal loop
            // at once: an empty dialog takes it
            var quit = new Form { ShowInTaskbar = false };
            quit.Shown += (s, e) => quit.Close();
            quit.ShowDialog();
            quit.Dispose();
            string text = null;
            // Polls every 50 ms while btnSend_Click's modal loops run. At the first visible
            // MessageBoxFa it stops, keeps the label text and clicks the first button inside the
            // box's child containers, so the click can return.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form m = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().Name == "MessageBoxFa" && x.Visible);
                if (m == null) return;
                timer.Stop();
                text = m.Controls.OfType<Label>().First().Text;
                m.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().First().PerformClick();
            };
            timer.Start();
            // Invoked through reflection because the handler is not public; it returns only after
            // the box has been answered, so text is set by then, or stays null if no box appeared.
            form.GetType().GetMethod("btnSend_Click", Any).Invoke(form, new object[] { form, EventArgs.Empty });
            timer.Stop();
            return text;
        }

        // the zip as the program read it to send it
        static byte[] LocalZip(string name) => File.ReadAllBytes("Backup\\" + name);

        /// <summary>
        /// Runs after each test; the folder delete ignores IOException so a file still held open
        /// does not fail the test.
        /// </summary>
        public void Dispose()
        {
            if (server != null && !server.HasExited) server.Kill();
            try { Directory.Delete(inbox, true); } catch (IOException) { }
        }

        [Fact]
        public void ManualFtpRun_PutsTheBackupZipOnTheServer_AndLogsIt()
        {
            Directory.CreateDirectory(inbox);
            // The folder must exist before pyftpdlib serves it; -w allows uploads, and -u/-P set
            // the single login the form uses next.
            int port = Start("pyftpdlib -i 127.0.0.1 -p {0} -w -d {1} -u backup -P secret");
            // The row count before the run lets the test require exactly one new row.
            int logs = Log.GetList(new SearchFilter(), null).Count;
            var form = new WebBackupForm();
            form.Show();
            // Index 0 selects FTP; the server field takes host and port together.
            F<ComboBox>(form, "cmbType").SelectedIndex = 0;
            F<TextBox>(form, "txtFtpServer").Text = "127.0.0.1:" + port;
            F<TextBox>(form, "txtFtpUser").Text = "backup";
            F<TextBox>(form, "txtFtpPass").Text = "secret";
            string said = Send(form);
            form.Close();

            Assert.Equal("ارسال فایل پشتیبان با موفقیت انجام شد.", said);
            // Single() requires exactly one uploaded zip; its timestamped name also locates the
            // program's local copy.
            string sent = Directory.GetFiles(inbox, "*.zip").Single();
            Assert.Matches(@"^ZalteZo-\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.zip$", Path.GetFileName(sent));
            Assert.Equal(LocalZip(Path.GetFileName(sent)), File.ReadAllBytes(sent));
            using (var zip = Ionic.Zip.ZipFile.Read(sent))
                Assert.Equal(new[] { "Data.mdb" }, zip.EntryFileNames.ToArray());
            var log = Log.GetList(new SearchFilter(), null);
            Assert.Equal(logs + 1, log.Count);
            // For FTP the log row holds the full ftp URL of the uploaded file.
            Assert.Contains(log, l => l.Desc == "ftp://127.0.0.1:" + port + "/" + Path.GetFileName(sent));
        }

        [Fact]
        public void ManualMailRun_SendsTheBackupZipAsAttachment_AndLogsIt()
        {
            // The Mailbox handler stores each received message as a Maildir file under the inbox,
            // and new mail lands in its "new" subfolder.
            int port = Start("aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox {1}");
            int logs = Log.GetList(new SearchFilter(), null).Count;
            var form = new WebBackupForm();
            form.Show();
            // Index 1 switches to mail; SSL stays off because this server speaks plain SMTP.
            F<ComboBox>(form, "cmbType").SelectedIndex = 1;
            F<TextBox>(form, "txtMailServer").Text = "127.0.0.1";
            F<NumericUpDown>(form, "numPort").Value = port;
            F<CheckBox>(form, "chkSsl").Checked = false;
            F<TextBox>(form, "txtSender").Text = "club@localhost";
            F<TextBox>(form, "txtReceiver").Text = "admin@localhost";
            string said = Send(form);
            form.Close();

            Assert.Equal("ارسال فایل پشتیبان با موفقیت انجام شد.", said);
            string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(inbox, "new")).Single());
            Assert.Contains("To: admin@localhost", mail);
            // The zip name is taken from the message itself and then used to read the program's
            // local copy.
            string name = System.Text.RegularExpressions.Regex.Match(mail, @"ZalteZo-[\d_-]+\.zip").Value;
            // MIME splits base64 into lines, so line breaks are stripped before searching for the
            // encoded local zip.
            Assert.Contains(Convert.ToBase64String(LocalZip(name)), mail.Replace("\r", "").Replace("\n", ""));
            var log = Log.GetList(new SearchFilter(), null);
            Assert.Equal(logs + 1, log.Count);
            // For mail the log row is the receiver followed by the zip name in parentheses.
            Assert.Contains(log, l => l.Desc == "admin@localhost (" + name + ")");
        }
    }
}
