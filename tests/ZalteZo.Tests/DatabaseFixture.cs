using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using AccountingData;
using Branding;
using ValdaLor.Classes;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ZalteZo.Tests.ByName", "ZalteZo.Tests")]

namespace ZalteZo.Tests
{
    /// <summary>
    /// A fresh copy of the built database for each test class, opened the way the program opens it
    /// (Databases\Data.mdb relative to the working folder), after the start-up steps that come before MainForm.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        public readonly string Folder;

        public DatabaseFixture()
        {
            // The built database is looked for beside the test assembly, under Databases.
            string built = Path.Combine(Path.GetDirectoryName(new Uri(typeof(DatabaseFixture).Assembly.CodeBase).LocalPath), "Databases", "Data.mdb");
            Folder = Path.Combine(Path.GetTempPath(), "ZalteZo.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "Databases"));
            File.Copy(built, Path.Combine(Folder, "Databases", "Data.mdb"));
            // The program opens Databases\Data.mdb relative to the working folder, so this points
            // it at the copy.
            Environment.CurrentDirectory = Folder;
            // As AppStartup's static init does, the settings come before DataAccess builds its connection string. That init
            // runs here once, first: Mono may run it whenever a method naming AppStartup is compiled, in the middle of a test.
            RuntimeHelpers.RunClassConstructor(typeof(Launcher.AppStartup).TypeHandle);
            LauncherSettings.InitializeSettings();
            // Both folders point at the copy, where files such as PhotoFrame are looked for.
            LauncherSettings.ExecutableDirectory = LauncherSettings.ExecutableFolder = Folder;
            Start();
        }

        private static void Start()
        {
            // The connections are static and may still be open from the previous test class.
            DataAccess.MainConnection.Close();
            DataAccess.BackupConnection.Close();
            AcademyDataAccess.AcademyDataService.RunStartupChecks();
            User.CurrentUser = User.Get(1);
            ValdaLor.Code.Utils.InitValues();
        }

        public void Dispose()
        {
            DataAccess.MainConnection.Close();
            DataAccess.BackupConnection.Close();
            // A file still held open leaves the folder behind instead of failing the run.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The test classes run one after another in the reverse order of their names, the same in every run: forms share one screen
    /// and a thread's message queue, so an order that changed from run to run made a run's outcome change with it.
    /// </summary>
    public class ByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections) =>
            collections.OrderByDescending(c => c.DisplayName, StringComparer.Ordinal);
    }
}
