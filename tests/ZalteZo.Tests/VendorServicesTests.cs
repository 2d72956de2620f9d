using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccountingData;
using Launcher;
using Stubs.VendorServices;
using ValdaLor.Controls;
using ValdaLor.EasyLock;
using Xunit;
using static ZalteZo.Tests.FormDriver;

namespace ZalteZo.Tests
{
    /// <summary>
    /// The maker's web hosts (update server, activation web service) through the program's own code, against the stand-in
    /// stubs/VendorServices/ on 127.0.0.1, which the application settings point at for the time of a test.
    /// </summary>
    public class VendorServicesTests : IClassFixture<DatabaseFixture>, IDisposable
    {
        readonly VendorServer server = new VendorServer();

        public VendorServicesTests(DatabaseFixture db)
        {
            // The settings hold only for the life of one test: Dispose removes each key again
            // before the server goes away.
            foreach (var s in server.Settings)
                Settings()[s.Key] = s.Value;
        }

        public void Dispose()
        {
            foreach (var s in server.Settings)
                Settings().Remove(s.Key);
            server.Dispose();
        }

        // The test host has no ZalteZo.exe.config, whose <appSettings> would give the addresses. Under Mono, once System.Web
        // has started (the SOAP proxies start it), ConfigurationManager.AppSettings is one collection kept in System.Web's
        // section cache: the settings are put in it.
        static NameValueCollection Settings()
        {
            Type web = Type.GetType("System.Web.Configuration.WebConfigurationManager, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            // System.Web is started before AppSettings is read, so the collection written to is
            // the cached one that the SOAP proxies read later.
            web.GetMethod("Init", BindingFlags.NonPublic | BindingFlags.Static, null, Type.EmptyTypes, null).Invoke(null, null);
            NameValueCollection settings = ConfigurationManager.AppSettings;
            // AppSettings comes back read-only, so its base class's flag is cleared to let the
            // indexer here and Remove in Dispose change it.
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", Any).SetValue(settings, false);
            return settings;
        }

        [Fact]
        public void UpdateCheck_ServerHasNoNewerVersion_SaysUpToDate()
        {
            Version version = typeof(About.UpdateForm).Assembly.GetName().Version;
            var form = new About.UpdateForm(false);
            Assert.Equal("نرم‌افزار شما به‌روز است.", F<Label>(form, "lblStatus").Text);
            // Exactly one request was made, the update check carrying the running assembly's
            // version.
            Assert.Equal(new[] { "update " + version }, server.Requests);
            form.Dispose();
        }

        [Fact]
        public void OnlineActivation_ServerRefuses_WizardShowsItsMessageAndSavesNoKey()
        {
            var w = new LicenseActivation.ActivationForm(ActivationType.Activation, AppStartup.LicenseService, DataAccess.BackupConnection);
            var said = new List<string>();
            int stage = 0, ticks = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ShowDialog blocks the test, so this timer ticks inside the wizard's modal loop
                // and drives it every 50 ms.
                MessageBoxFa box = Application.OpenForms.OfType<MessageBoxFa>().FirstOrDefault(x => x.Visible);
                if (box != null)
                {
                    // The labels are gathered from the box and from its controls one level down.
                    said.Add(string.Join(" ", box.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<Label>().Select(l => l.Text)));
                    // BeginInvoke closes the box after this tick has returned, not from inside it.
                    box.BeginInvoke((MethodInvoker)box.Close);
                }
                else if (stage == 0 && w.Visible)
                {
                    // the registration gave this contract code; the connection page's online button asks the server
                    typeof(LicenseActivation.ActivationForm).GetField("contractCode", Any).SetValue(w, "1234567");
                    F<EasyWizard>(w, "wizard").SwitchPage(3, true);
                    F<Button>(w, "buttonOnline").PerformClick();
                    stage = 1;
                }
                else if (stage == 1 && (said.Count > 0 && F<Button>(w, "buttonOnline").Enabled || ++ticks > 400))
                {
                    F<Button>(F<EasyWizard>(w, "wizard"), "btnCancel").PerformClick();
                    stage = 2;
                }
            };
            timer.Start();
            // The timer is stopped even if ShowDialog throws, so it cannot tick into later tests.
            try { w.ShowDialog(); } finally { timer.Stop(); }

            Assert.Equal(new[] { "خطا در تبدیل داده های قرارداد" }, said);
            Assert.Single(server.Requests, r => r.StartsWith("DeskActive ") && r.Contains("contractCode=1234567"));
            DataAccess.MainConnection.Open();
            object key = DataAccess.ExecuteScalar3("SELECT [Value] FROM tbl_lock WHERE ID = 5");
            DataAccess.MainConnection.Close();
            // Row 5 of tbl_lock is still empty, so the refused activation saved no key.
            Assert.Equal("", key);
        }
    }
}
