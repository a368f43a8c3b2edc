/*
 * Code-behind for the ribbon main window that App creates after login. The constructor only loads
 * the XAML.
 */
using Fluent;
using LBSQLTester.Helper;
using LBSQLTester.Model;
using LBSQLTester.ViewModel;
using System.Windows;

namespace LBSQLTester.View
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
