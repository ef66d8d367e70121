using System;
using System.Windows;
using WpfControls;

namespace DatabaseSetup
{
    /// <summary>
    /// Shows the database setup wizard, then the connection string it gives back.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            new Application();
            var lConnectionString = wConfigureDB.Execute(null, new CreateNew(), new ConnectToExisting(null, null));
            MessageBox.Show(lConnectionString ?? "No database was configured.", "DatabaseSetup");
        }
    }
}
