/*
 * Code-behind for the ribbon user control. The constructor does nothing but load its XAML markup.
 */
using Fluent;
using LBSQLTester.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace LBSQLTester.View
{
    /// <summary>
    /// Interaktionslogik für Ribbon.xaml
    /// </summary>
    public partial class Ribbon : UserControl
    {
        public Ribbon()
        {
            InitializeComponent();
        }
    }
}
