/*
 * Exposes the Settings object for editing, taking StaticAppSettings.Settings as it is when this
 * view model is created. SaveCommand calls StaticAppSettings.SaveSettings.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using LBSQLTester.Helper;
using LBSQLTester.Model;

namespace LBSQLTester.ViewModel
{
    public class SettingsViewModel : ViewModelBase
    {
        public Settings Settings { get; set; }

        public RelayCommand SaveCommand { get; }

        public SettingsViewModel()
        {
            Settings = StaticAppSettings.Settings;
            SaveCommand = new RelayCommand(StaticAppSettings.SaveSettings);
        }
    }
}
