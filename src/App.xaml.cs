/*
 * Loads the stored settings when the app starts, then either logs in at once with the saved
 * defaults or shows the login window. When the login message arrives, the handler swaps the login
 * window for the main window. The handler is registered before the command runs, so a login sent
 * during startup is still received.
 */
using System.Windows;
using System.Windows.Markup;
using GalaSoft.MvvmLight.Messaging;
using LBSQLTester.Helper;
using LBSQLTester.ViewModel;

namespace LBSQLTester
{
    public partial class App : Application
    {
        public static Window CurrentMainWindow
        {
            get; private set;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            StaticAppSettings.InitAppSettings();
            StaticAppSettings.LoadSettings();
            Messenger.Default.Register<LoginViewModel>(this, login =>
            {
                // The old window is captured before MainWindow is reassigned, so the login window
                // can still be closed afterwards.
                Window loginWindow = MainWindow;
                CurrentMainWindow = MainWindow = new View.MainWindow();
                CurrentMainWindow.Show();
                (loginWindow as View.Login)?.Close();
            });
            if (StaticAppSettings.Settings.RunWithDefault)
                ((ViewModelLocator)Resources["Locator"]).Login.LoginCommand.Execute(null);
            else
                new View.Login().Show();
        }
    }
}
