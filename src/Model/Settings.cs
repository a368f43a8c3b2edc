/*
 * Serializable user settings: the folder that holds the .sql scripts, whether to log in at startup
 * without the dialog, and the default connection values used to fill in the login.
 */
using System;

namespace LBSQLTester.Model
{
    [Serializable()]
    public class Settings
    {

        public string SqlFilePath { get; set; }
        public bool RunWithDefault { get; set; }
        public string DefaultDatasource { get; set; }
        public string DefaultUsername { get; set; }
        public string DefaultPassword { get; set; }
        public string DefaultInitialCatalog { get; set; }
        public bool DefaultIntegratedSecurity { get; set; }
    }
}
