using System.Windows;
using System.Windows.Markup;
using GalaSoft.MvvmLight.Messaging;
using LBSQLTester.Helper;

namespace LBSQLTester
{
    public partial class App : Application
    {
        /// <summary>
        /// Settable only inside App, so other code can read the main window but never replace it.
        /// </summary>
        public static Window CurrentMainWindow
        {
            get; private set;
        }
    }
}
