using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using LBSQLTester.Helper;
using LBSQLTester.Model;

namespace LBSQLTester.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
       
        public ObservableCollection<ScriptResultObject> ScriptResultObjects { get; set; } = new ObservableCollection<ScriptResultObject>();



        public ScriptResultObject InfoTextBox { get; set; } = new ScriptResultObject();

        /// <summary>
        /// Adds the same InfoTextBox instance on every call, so repeated calls list it once per
        /// call.
        /// </summary>
        public void LoadSqlFiles()
        {
            // Clearing Result raises no notification, so an already bound view keeps showing the
            // old text.
            InfoTextBox.Result = string.Empty;
            ScriptResultObjects.Add(InfoTextBox);
        }

    }
}
