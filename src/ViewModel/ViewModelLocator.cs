using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;

namespace LBSQLTester.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// <para>
    /// See http://www.mvvmlight.net/base/viewmodellocator
    /// </para>
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Each getter asks the service locator on every access, so whether bindings share one
        /// instance depends on how the types were registered.
        /// </summary>
        public MainViewModel Main => ServiceLocator.Current.GetInstance<MainViewModel>();
        public RibbonViewModel Ribbon => ServiceLocator.Current.GetInstance<RibbonViewModel>();
        public SettingsViewModel Settings => ServiceLocator.Current.GetInstance<SettingsViewModel>();
        public LoginViewModel Login => ServiceLocator.Current.GetInstance<LoginViewModel>();

    }
}
