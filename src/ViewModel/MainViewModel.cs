/*
 * Waits for the login message and builds a SQL Server connection string from it. It then runs each
 * .sql file in the configured folder over one open connection. Each file's scalar result, or its
 * error message, becomes a row in ScriptResultObjects. The first row added is InfoTextBox, which
 * reports failures that stop the whole run.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.IO;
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

        private string connectionString;

        public MainViewModel()
        {
            Messenger.Default.Register<LoginViewModel>(this, login =>
            {
                // Null login fields are replaced by empty strings, so the builder is never given
                // null.
                connectionString = new SqlConnectionStringBuilder
                {
                    DataSource = login.Datasource ?? string.Empty,
                    InitialCatalog = login.InitialCatalog ?? string.Empty,
                    UserID = login.Username ?? string.Empty,
                    Password = login.Password ?? string.Empty,
                    IntegratedSecurity = login.IntegratedSecurity
                }.ConnectionString;
                LoadSqlFiles();
            });
        }

        public void LoadSqlFiles()
        {
            InfoTextBox.Result = string.Empty;
            ScriptResultObjects.Add(InfoTextBox);
            try
            {
                string[] files = Directory.GetFiles(StaticAppSettings.Settings.SqlFilePath, "*.sql");
                // Scripts run in name order, for example 01_init.sql before 02_check.sql.
                Array.Sort(files);
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    foreach (string file in files)
                    {
                        var row = new ScriptResultObject { ScriptName = Path.GetFileName(file) };
                        // A failing script only records its own message, and the loop goes on with
                        // the next file on the same connection.
                        try
                        {
                            // ExecuteScalar returns the first column of the first row. When there
                            // are no rows it returns null, which becomes an empty string here.
                            row.Result = new SqlCommand(File.ReadAllText(file), connection).ExecuteScalar()?.ToString() ?? string.Empty;
                        }
                        catch (Exception ex)
                        {
                            row.Result = ex.Message;
                        }
                        ScriptResultObjects.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches failures in listing the folder or opening the connection. Rows
                // added before the failure stay in the list.
                InfoTextBox.Result = ex.Message;
            }
        }

    }
}
