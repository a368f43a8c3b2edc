using System;
using System.IO;
using LBSQLTester.Model;
using SerializeHelper;

namespace LBSQLTester.Helper
{
    public static class StaticAppSettings
    {
        public static AppSettingsHelper<Settings> AppSettingsHelper { get; set; }

        public static Settings Settings { get; set; } = new Settings();
        /// <summary>
        /// Throws NullReferenceException if read before InitAppSettings has created the helper.
        /// </summary>
        public static string Settingspath => AppSettingsHelper.AppSettingsFilePath;




        public static string ApplicationTitle => "LBSQLTester";



        /// <summary>
        /// Fixed UNC share root; the property returns it unchanged and never checks that it exists.
        /// </summary>
        public static string LocalCacheDbPath => @"\\fileserver.example\Share\DB\";




        /// <summary>
        /// Returns the Path to the selected view in Try and Error Style for the Production and Development Environment
        /// </summary>
        /// <param name="view">The Name of the Requested View</param>
        /// <returns>Path to the View</returns>
        public static string GetLayoutPath(string view)
        {
            // Candidates are probed in this order and the first existing file wins. For view
            // "Main" the first candidate is <current dir>\View\MainView.xaml.
            string path1 = Directory.GetCurrentDirectory() + @"\View\" + view + @"View.xaml";
            string path2 = Directory.GetCurrentDirectory() + @"\..\View\" + view + @"View.xaml";
            string path3 = Directory.GetCurrentDirectory() + @"\..\..\View\" + view + @"View.xaml";
            string path4 = Directory.GetCurrentDirectory() + @"\..\..\..\View\" + view + @"View.xaml";
            string path5 = Directory.GetCurrentDirectory() + @"\..\" + view + @"View.xaml";
            string path6 = Directory.GetCurrentDirectory() + @"\..\..\" + view + @"View.xaml";
            string path7 = Directory.GetCurrentDirectory() + @"\..\..\..\" + view + @"View.xaml";
            string path8 = Directory.GetCurrentDirectory() + @"\" + view + @"View.xaml";

            if (File.Exists(path1))
                return path1;

            if (File.Exists(path2))
                return path2;

            if (File.Exists(path3))
                return path3;

            if (File.Exists(path4))
                return path4;

            if (File.Exists(path5))
                return path5;

            if (File.Exists(path6))
                return path6;

            if (File.Exists(path7))
                return path7;

            if (File.Exists(path8))
                return path8;

            // When no candidate exists, path8 is still returned, so callers must handle a missing
            // file themselves.
            return path8;
        }
        
        public static bool EspConnectionOnline { get; set; }= false;

        /// <summary>
        /// Save Settings
        /// </summary>
        public static void SaveSettings()
        {
            // Saves whatever the helper holds; the code does not copy the static Settings into it
            // first.
            AppSettingsHelper.SaveSettings();
        }

        /// <summary>
        /// Load Settings
        /// </summary>
        public static void LoadSettings()
        {
            // Replaces the static Settings object, so references taken earlier keep the old
            // instance.
            Settings = AppSettingsHelper.LoadSettings();
        }

        /// <summary>
        /// Initialize the settings helper
        /// </summary>
        public static void InitAppSettings()
        {
            // Must run before SaveSettings, LoadSettings or Settingspath, which all dereference
            // the helper.
            AppSettingsHelper = new AppSettingsHelper<Settings>(ApplicationTitle, new Settings());
        }
    }
}
