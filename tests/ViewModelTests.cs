/*
 * Tests drive the application's view models through a fresh ViewModelLocator against a settings
 * file kept in a per-test temporary folder. Restart repeats the start-up order of loading
 * settings, clearing the IoC container and messenger, then building a new locator, so saving and
 * restarting shows what persists. Login runs a login against a given datasource and script folder
 * and returns the main view model, whose result rows the tests inspect.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using LBSQLTester.Helper;
using LBSQLTester.ViewModel;
using Xunit;

namespace LBSQLTester.Tests
{
    public class ViewModelTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty random
        /// folder.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        /// <summary>
        /// Points the settings file at a temporary folder and loads it as App does at start.
        /// </summary>
        public ViewModelTests()
        {
            // On Unix, .NET resolves the ApplicationData folder from XDG_CONFIG_HOME, so the
            // settings file lands inside this folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            Restart();
        }

        /// <summary>
        /// Recursive delete also removes the settings file and any scripts the test wrote.
        /// </summary>
        public void Dispose() => Directory.Delete(folder, true);

        private static ViewModelLocator Restart()
        {
            StaticAppSettings.InitAppSettings();
            StaticAppSettings.LoadSettings();
            // Clears registered instances and messenger subscriptions so the new locator starts
            // with nothing left from an earlier run.
            SimpleIoc.Default.Reset();
            Messenger.Reset();
            return new ViewModelLocator();
        }

        [Fact]
        public void SavedDefaultsFillTheLogin()
        {
            StaticAppSettings.Settings.DefaultDatasource = "server";
            StaticAppSettings.Settings.DefaultInitialCatalog = "catalog";
            StaticAppSettings.Settings.DefaultUsername = "user";
            StaticAppSettings.Settings.DefaultPassword = "secret";
            StaticAppSettings.Settings.DefaultIntegratedSecurity = true;
            StaticAppSettings.SaveSettings();

            // Restarting reloads the saved file, so the login fields must come from disk, not from
            // memory.
            LoginViewModel login = Restart().Login;

            Assert.Equal(new object[] { "server", "catalog", "user", "secret", true },
                new object[] { login.Datasource, login.InitialCatalog, login.Username, login.Password, login.IntegratedSecurity });
        }

        [Fact]
        public void LoginRunsEveryScriptInNameOrder()
        {
            // The three scripts sort as create, sum, fail; notes.txt has no .sql extension, so no
            // row is expected for it.
            File.WriteAllText(Path.Combine(folder, "1 create.sql"), "CREATE TABLE t (v INTEGER); INSERT INTO t VALUES (20), (22)");
            File.WriteAllText(Path.Combine(folder, "2 sum.sql"), "SELECT sum(v) FROM t");
            File.WriteAllText(Path.Combine(folder, "3 fail.sql"), "SELECT v FROM missing");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "SELECT 1");
            string server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/sqlserver.py");
            // The server script prints its port on the first output line, which becomes the part
            // after the comma in the datasource.
            Process process = Process.Start(new ProcessStartInfo("python3", $"\"{server}\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                MainViewModel main = Login("127.0.0.1," + process.StandardOutput.ReadLine(), folder);

                // Mono's SqlClient repeats an error's message on a second line.
                Assert.Equal(new[] { "|", "1 create.sql|", "2 sum.sql|42", "3 fail.sql|no such table: missing" },
                    main.ScriptResultObjects.Select(row => row.ScriptName + "|" + row.Result.Split('\n')[0]));
            }
            finally
            {
                process.Kill();
            }
        }

        [Fact]
        public void MissingFolderIsReportedInTheInfoRow()
        {
            MainViewModel main = Login("127.0.0.1,1", Path.Combine(folder, "missing"));

            // With no folder to read, the info row is the only row and carries the error text.
            Assert.Same(main.InfoTextBox, main.ScriptResultObjects.Single());
            Assert.Contains("missing", main.InfoTextBox.Result);
        }

        private static MainViewModel Login(string datasource, string sqlFilePath)
        {
            ViewModelLocator locator = Restart();
            // Set after Restart, because Restart reloads settings from the file; the path is never
            // saved.
            StaticAppSettings.Settings.SqlFilePath = sqlFilePath;
            locator.Login.Datasource = datasource;
            locator.Login.LoginCommand.Execute(null);
            return locator.Main;
        }

        [Fact]
        public void SavedSettingsComeBackAtTheNextStart()
        {
            SettingsViewModel settings = Restart().Settings;
            settings.Settings.SqlFilePath = folder;
            settings.Settings.RunWithDefault = true;
            settings.SaveCommand.Execute(null);

            Restart();

            Assert.Equal(folder, StaticAppSettings.Settings.SqlFilePath);
            Assert.True(StaticAppSettings.Settings.RunWithDefault);
        }

        [Fact]
        public void LayoutPathIsTheFirstThatExistsElseTheLast()
        {
            string current = Directory.GetCurrentDirectory();
            try
            {
                // Uses a nested folder as the current directory so only the files created here can
                // match.
                Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(folder, "a", "b")).FullName);
                Directory.CreateDirectory("View");
                File.WriteAllText(Path.Combine("View", "MainView.xaml"), "");

                Assert.Equal(Directory.GetCurrentDirectory() + @"\View\MainView.xaml", StaticAppSettings.GetLayoutPath("Main"));
                // No NoneView.xaml exists anywhere, so the last candidate, directly under the
                // current directory, comes back.
                Assert.Equal(Directory.GetCurrentDirectory() + @"\NoneView.xaml", StaticAppSettings.GetLayoutPath("None"));
            }
            finally
            {
                // Restores the working directory so later tests resolve relative paths as before.
                Directory.SetCurrentDirectory(current);
            }
        }
    }
}
