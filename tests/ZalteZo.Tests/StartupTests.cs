using AccountingData;
using Branding;
using Licensing;
using ValdaLor.EasyLock;
using Xunit;

namespace ZalteZo.Tests
{
    /// <summary>
    /// The start-up steps before the login, on a fresh database (the fixture has run RunStartupChecks and InitValues).
    /// </summary>
    public class StartupTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void FreshDatabaseIsFoundAndOpens()
        {
            Assert.True(DataAccess.CheckDatabaseFile());
            AcademyDataAccess.AcademyDataService.RunStartupChecks();
            Assert.Equal("ریال", ValdaLor.Code.Utils.DisplayData.Currency);
        }

        [Fact]
        public void LicenceRowsAreRead()
        {
            // the seed's elapsed-days row decrypts to day 0: 2015-01-01
            Assert.Equal(new System.DateTime(2015, 1, 1), LicenseManager.ReadStartDate(DataAccess.BackupConnection));
            LicenseManager.StoreElapsedDays(DataAccess.BackupConnection);
            Assert.Equal(System.DateTime.Today, LicenseManager.ReadStartDate(DataAccess.BackupConnection));
        }

        [Fact]
        public void LicenceNotIssuedForThisMachineIsRefused()
        {
            LicenseManager manager = new LicenseManager(LauncherSettings.DefaultName);
            string otherMachine = "ABCDEFGHIJKLMNOPQRSTUVWXY";
            Assert.NotEqual(otherMachine, LicenseManager.GetHardwareCode());
            string key = LicenseManager.EncryptText("1234567" + "87654" + otherMachine, LauncherSettings.DefaultName);
            Assert.Equal(64, key.Length);
            Assert.Equal(LicenseTypes.LicenseStatus.WrongMachine, manager.CheckLicense(key, "1234567"));
            Assert.Equal(LicenseTypes.LicenseStatus.WrongCustomer, manager.CheckLicense(key, "7654321"));
            Assert.Equal(LicenseTypes.LicenseStatus.Invalid, manager.CheckLicense(key.Substring(1) + "A", "1234567"));
        }
    }
}
