/*
 * Holds the connection fields for the login form and a command that broadcasts this instance
 * through the messenger. App reacts by swapping windows, and MainViewModel reacts by building a
 * connection string and running the scripts. The fields are filled from the stored defaults when
 * the object is built, so settings must be loaded before the first instance is created.
 */
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using LBSQLTester.Helper;
using LBSQLTester.View;

namespace LBSQLTester.ViewModel
{
    public class LoginViewModel : ViewModelBase
    {
        public string Datasource
        {
            get; set;
        }

        public string Username
        {
            get; set;
        }

        public string Password
        {
            get; set;
        }
        public string InitialCatalog
        {
            get; set;
        }
        public bool IntegratedSecurity
        {
            get; set;
        }

        /// <summary>
        /// Sends this view model as the login message, on which App and MainViewModel act.
        /// </summary>
        public RelayCommand LoginCommand { get; }

        public LoginViewModel()
        {
            // These values are copied once. Later edits to Settings don't reach an existing
            // instance, and null defaults stay null here.
            Datasource = StaticAppSettings.Settings.DefaultDatasource;
            Username = StaticAppSettings.Settings.DefaultUsername;
            Password = StaticAppSettings.Settings.DefaultPassword;
            InitialCatalog = StaticAppSettings.Settings.DefaultInitialCatalog;
            IntegratedSecurity = StaticAppSettings.Settings.DefaultIntegratedSecurity;
            // The message type is LoginViewModel, so every recipient registered for that type
            // receives this same instance.
            LoginCommand = new RelayCommand(() => Messenger.Default.Send(this));
        }
    }
}
