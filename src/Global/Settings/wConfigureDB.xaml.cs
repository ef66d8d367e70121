/*
 * Hosts the database setup dialog: it builds or parses the starting connection string, gives it to
 * every action, preselects an action and shows the dialog modally. The adapter's PropertyChanged
 * keeps every action's ConnectionString in step with the user's edits. The button runs the
 * selected action, and the dialog closes with success only if that action does not throw. On
 * success Execute returns the connection string with Initial Catalog set to the selected action's
 * Catalog, otherwise null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using WpfControls.Properties;

namespace WpfControls
{
    /// <summary>
    /// Interaction logic for wConfigureDB.xaml
    /// </summary>
    public partial class wConfigureDB
    {
        public wConfigureDB()
        {
            StringBuilder = new SqlConnectionStringBuilderAdapter();
            // The handler is attached before InitializeComponent, so edits made through bindings
            // reach the actions too.
            StringBuilder.PropertyChanged += StringBuilder_PropertyChanged;
            InitializeComponent();
        }

        void StringBuilder_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Actions != null)
            {
                // Copies the whole current connection string into every action, not only the
                // selected one.
                Actions.ToList().ForEach(t => t.ConnectionString = StringBuilder.StringBuilder.ConnectionString);
            }
        }

        /// <summary>
        /// Return Title, that is provided in AssemblyInfo.cs
        /// </summary>
        public static string Program
        {
            get
            {
                // Falls back to the entry assembly's name when no title attribute is present;
                // message boxes use this as their caption.
                var lResult = Assembly.GetEntryAssembly().GetCustomAttributes(false).OfType<AssemblyTitleAttribute>();
                if (lResult.FirstOrDefault() == null)
                {
                    return Assembly.GetEntryAssembly().GetName().Name;
                }
                return lResult.FirstOrDefault().Title;
            }
        }

        /// <summary>
        /// This method shows wConfigureDB allowing the user to choose how he want use database.
        /// </summary>
        /// <param name="aConnectionString">if null, void will be created automatically.</param>
        /// <param name="aActions">list of action. Note that localdatabase action may be only at first place</param>
        public static string Execute(string aConnectionString, params CustomDBAction[] aActions)
        {
            var lForm = new wConfigureDB();
            // The dialog is owned by the currently active window of the application, or has no
            // owner when none is active.
            lForm.Owner = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
            if (string.IsNullOrEmpty(aConnectionString))
            {
                //Get list of all servers within local network
                var lListOfServers = SqlConnectionStringBuilderAdapter.GetServers(true);
                //Try to find mssql local database server
                var lListOfDBPossibleInstances = new[] { "v11.0", "MSSQLLocalDB" };
                var lDBName = string.Empty;
                foreach (var lDBInstance in lListOfDBPossibleInstances)
                {
                    // Candidate names are tried in array order, and the first server name
                    // containing one wins; for example, a list holding only an MSSQLLocalDB
                    // instance fails on v11.0, then matches on the second try.
                    lDBName = lListOfServers.FirstOrDefault(t => t.Contains(lDBInstance));
                    if (!string.IsNullOrEmpty(lDBName))
                    {
                        break;
                    }
                }
                //If local databse server is not find set connectionsting to "Default" local database
                if (lDBName == null)
                {
                    lDBName = lListOfDBPossibleInstances.FirstOrDefault();
                }
                lForm.StringBuilder.StringBuilder = new SqlConnectionStringBuilder
                {
                    DataSource = lDBName,
                    MultipleActiveResultSets = true,
                    IntegratedSecurity = true
                };
            }
            else
            {
                lForm.StringBuilder.StringBuilder = new SqlConnectionStringBuilder(aConnectionString);
            }
            // Gives every action the starting string, because the PropertyChanged handler only
            // fires on later changes.
            aActions.ToList().ForEach(t => t.ConnectionString = lForm.StringBuilder.StringBuilder.ConnectionString);
            lForm.lbeActions.ItemsSource = aActions;
            //if previous database was specified
            if (!string.IsNullOrEmpty(lForm.StringBuilder.StringBuilder.InitialCatalog))
            {
                //set property to associate with existing database
                lForm.lbeActions.SelectedItem = aActions.FirstOrDefault(t => t is ConnectToExisting);
            }
            // otherwise set to first selection
            if (lForm.lbeActions.SelectedItem == null)
            {
                lForm.lbeActions.SelectedItem = aActions.FirstOrDefault();
            }
            lForm.tbHeader.Text = string.Format(Properties.Resources.PogramIsNotConfiguredToDataBase_F1, Program);
            var lResult = lForm.ShowDialog();

            // ShowDialog returns true only after Button_Click has run the selected action without
            // an exception.
            if (lResult.HasValue && lResult.Value)
            {
                lForm.StringBuilder.StringBuilder.InitialCatalog = (lForm.lbeActions.SelectedItem as CustomDBAction).Catalog;
                return lForm.StringBuilder.StringBuilder.ConnectionString;
            }
            return null;

        }

        /// <summary>
        /// A failing action leaves the dialog open with the error shown, so the user can correct
        /// input and retry.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                (lbeActions.SelectedItem as CustomDBAction).Execute();
                this.DialogResult = true;
            }
            catch (Exception lException)
            {
                MessageBox.Show(lException.Message, Program, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public SqlConnectionStringBuilderAdapter StringBuilder { get; private set; }

        /// <summary>
        /// The network server list is fetched only on the first opening and then reused.
        /// </summary>
        private void comboBoxEdit1_PopupOpening(object sender, DevExpress.Xpf.Editors.OpenPopupEventArgs e)
        {
            if (comboBoxEdit1.ItemsSource == null)
            {
                comboBoxEdit1.ItemsSource = SqlConnectionStringBuilderAdapter.GetServers(false);
            }

        }

        public IEnumerable<CustomDBAction> Actions { get { return lbeActions.ItemsSource as IEnumerable<CustomDBAction>; } }


        /// <summary>
        /// Reloads the catalog list on every opening, from the connect-to-existing action bound to
        /// this combo box.
        /// </summary>
        private void ComboBoxEdit_PopupOpening(object sender, DevExpress.Xpf.Editors.OpenPopupEventArgs e)
        {
            (sender as DevExpress.Xpf.Editors.ComboBoxEdit).ItemsSource = ((sender as DevExpress.Xpf.Editors.ComboBoxEdit).DataContext as ConnectToExisting).AvailableCatalogues;
        }
    }
}
