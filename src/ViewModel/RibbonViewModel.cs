/*
 * Ribbon commands. OpenSettings shows the settings window as a modal dialog owned by the main
 * window that App recorded.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;

namespace LBSQLTester.ViewModel
{
    public class RibbonViewModel : ViewModelBase
    {
        public bool ResultSaved { get; set; }

        public RelayCommand OpenSettings { get; }

        public RibbonViewModel()
        {
            OpenSettings = new RelayCommand(() => new View.Settings { Owner = App.CurrentMainWindow }.ShowDialog());
        }
    }
}
