using System.Reflection;
using System.Windows;
using System.Windows.Markup;

[assembly: AssemblyCompany("Sample Software")]
[assembly: AssemblyProduct("LBSQLTester")]
[assembly: AssemblyFileVersion("1.1.1.0")]
