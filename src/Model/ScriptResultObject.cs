/*
 * Holds one row of the result list: the name of a SQL script file and its result text, with a
 * helper that raises PropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LBSQLTester.Model
{
    public class ScriptResultObject: INotifyPropertyChanged
    {
        public string ScriptName { get; set; }
        /// <summary>
        /// This is either the query's scalar value as text, an empty string for a null result, or
        /// an exception message.
        /// </summary>
        public string Result { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
