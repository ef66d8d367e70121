/*
 * Lets the user build a SQL Server connection string in a dialog bound to a
 * SqlConnectionStringBuilderAdapter. The constructor starts with Windows authentication, and
 * Execute binds the adapter and shows the window modally; ConnectionString reads the builder or
 * seeds it. The server list is filled once, from LocalDB instances and network-enumerated servers.
 * The catalog list is rebuilt on every popup by connecting to the chosen server. A test button
 * opens a connection and reports success or the exception message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Data.SqlClient;
using System.Data.Sql;
using DevExpress.Xpf.Editors;
using System.Diagnostics;

namespace WpfControls
{
	/// <summary>  New Dialog window which allows to differenciate different database providers  </summary>
	public partial class SQLServerConnectionDialog
	{
		/// <summary>
		/// Created before InitializeComponent but only made the DataContext in Execute, so bindings
		/// see it once the dialog is shown.
		/// </summary>
		SqlConnectionStringBuilderAdapter adapter;
		public SQLServerConnectionDialog()
		{
			adapter = new SqlConnectionStringBuilderAdapter();
			// Windows authentication is the starting mode; assigning ConnectionString later
			// replaces it with whatever that string specifies.
			adapter.StringBuilder.IntegratedSecurity = true;
			InitializeComponent();
		}

		public bool Execute()
		{
			Owner = Application.Current.MainWindow;
			DataContext = adapter;
			// ShowDialog returns a nullable bool; only an explicit true, set by button2_Click,
			// counts as acceptance, and closing the window any other way gives false.
			return ShowDialog() == true;
		}

		public String ConnectionString
		{
			get { return adapter.StringBuilder.ConnectionString; }
			set
			{
				// Assigning the whole string resets every key of the builder, so both flags are
				// forced back on afterwards; a string without MultipleActiveResultSets comes out
				// with it set to true.
				adapter.StringBuilder.ConnectionString = value;
				if (!adapter.StringBuilder.MultipleActiveResultSets)
					adapter.StringBuilder.MultipleActiveResultSets = true;
				if (!adapter.StringBuilder.PersistSecurityInfo)
					adapter.StringBuilder.PersistSecurityInfo = true;
			}
		}

		/// <summary>
		/// Runs SqlLocalDB.exe without a window and prefixes each output line with (localdb)\, so a
		/// line X becomes (localdb)\X. Any failure, such as the tool being absent, is swallowed and
		/// the lines read so far are returned.
		/// </summary>
		public static IEnumerable<String> GetLocalInstances()
		{
			//  Получить список локальных sql server express
			List<String> lResult = new List<String>();
			try
			{
				Process process = new Process();
				process.StartInfo.FileName = "SqlLocalDB.exe";
				process.StartInfo.CreateNoWindow = true;
				process.StartInfo.Arguments = "i";
				process.StartInfo.UseShellExecute = false;
				process.StartInfo.RedirectStandardOutput = true;
				process.StartInfo.RedirectStandardError = true;
				process.Start();
				while (!process.StandardOutput.EndOfStream)
				{
					lResult.Add($@"(localdb)\{process.StandardOutput.ReadLine()}");
				}
				process.Dispose();
			}
			catch
			{

			}
			return lResult;
		}

		/// <summary>
		/// Connects to the given instance with Windows authentication and returns its database
		/// names; any failure returns what was collected, usually an empty list.
		/// </summary>
		public static IEnumerable<String> GetLocalCatalogs(string aInstance)
		{
			//  Получить список каталогов для локального сервера
			List<String> lResult = new List<String>();
			var lCB = new SqlConnectionStringBuilder();
			lCB.DataSource = aInstance;
			lCB.IntegratedSecurity = true;
			try
			{
				using (SqlConnection lConnection = new SqlConnection(lCB.ConnectionString))
				{
					lConnection.Open();
					var lSchema = lConnection.GetSchema("Databases");
					foreach (DataRow lDB in lSchema.Rows)
					{
						// Ids 1 to 4 belong to the SQL Server system databases, so only user
						// databases are listed.
						if (lDB.Field<Int16>("dbid") > 4)
						{
							lResult.Add(lDB.Field<String>("database_name"));
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return lResult;
		}

		private void comboBoxEdit1_PopupOpening(object sender, OpenPopupEventArgs e)
		{
			// The list is built only on the first popup, while ItemsSource is still null; later
			// popups reuse it, so servers that appear afterwards are not shown.
			if (comboBoxEdit1.ItemsSource == null)
			{
				DataTable servers = SqlDataSourceEnumerator.Instance.GetDataSources();
				var lInstances = new List<String>();

				#region Get local sql server express

				try
				{
					Process process = new Process();
					process.StartInfo.FileName = "SqlLocalDB.exe";
					process.StartInfo.CreateNoWindow = true;
					process.StartInfo.Arguments = "i";
					process.StartInfo.UseShellExecute = false;
					process.StartInfo.RedirectStandardOutput = true;
					process.StartInfo.RedirectStandardError = true;
					process.Start();
					while (!process.StandardOutput.EndOfStream)
					{
						lInstances.Add($@"(localdb)\{process.StandardOutput.ReadLine()}");
					}
					process.Dispose();
				}
				catch
				{

				}

				#endregion

				// Network servers are appended after the LocalDB entries read above.
				foreach (DataRow row in servers.Rows)
				{
					String name = row["ServerName"].ToString();
					String instance = row["InstanceName"].ToString();
					// When InstanceName is empty, only ServerName is listed; otherwise the entry
					// is server\instance, so HOST and SQLEXPRESS give HOST\SQLEXPRESS.
					if (instance != String.Empty && instance != null)
					{
						name = $@"{name}\{instance}";
					}
					lInstances.Add(name);
				}
				comboBoxEdit1.ItemsSource = lInstances;
			}
		}

		private void button2_Click(object sender, RoutedEventArgs e)
		{
			// Setting DialogResult closes the dialog, and Execute then returns true.
			this.DialogResult = true;
		}




		private void comboBoxEdit2_PopupOpening(object sender, DevExpress.Xpf.Editors.OpenPopupEventArgs e)
		{
			// Cleared first so each popup reflects the current server; without a server name
			// nothing is queried and the list stays empty.
			comboBoxEdit2.Items.Clear();

			//  first of all check if users included server name
			if (adapter.StringBuilder.DataSource == String.Empty || adapter.StringBuilder.DataSource == null)
			{
				return;
			}

			try
			{
				//  IMPORTANT!!!  Если более одного каталога указано в строке подключения,
				//  то при открытии его на данном этапе приводит к ошибке!!!!
				var cb = new SqlConnectionStringBuilder(ConnectionString);
				// The catalog is removed on a separate builder parsed from the current string, so
				// the connection opens without it and the adapter's own settings stay unchanged.
				cb.InitialCatalog = string.Empty;
				using (var connect = new SqlConnection(cb.ConnectionString))
				{
					connect.Open();

					var databaseSchema = connect.GetSchema("Databases");

					foreach (DataRow database in databaseSchema.Rows)
					{
						if (database.Field<Int16>("dbid") > 4)
						{
							comboBoxEdit2.Items.Add(database.Field<String>("database_name"));
						}
					}
				}
			}
			catch (Exception exception)
			{
				// Errors are shown rather than swallowed, titled with the application assembly
				// name; the list stays as far as it was filled.
				MessageBox.Show(Application.Current.MainWindow, exception.Message, Application.ResourceAssembly.GetName().Name, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}


		private void button3_Click(object sender, RoutedEventArgs e)
		{
			// Without a server name no connection is attempted, and a resource message explains
			// why.
			if (adapter.StringBuilder.DataSource == String.Empty || adapter.StringBuilder.DataSource == null)
			{
				MessageBox.Show(Application.Current.MainWindow, Properties.Resources.ConnectionCannotTested, Application.ResourceAssembly.GetName().Name, MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			try
			{
				// Uses the full string, including catalog and credentials; the connection is
				// opened and disposed at once, only to prove it can be established.
				using (var connect = new SqlConnection(ConnectionString))
				{
					connect.Open();
				}
				MessageBox.Show(Application.Current.MainWindow, Properties.Resources.TestConnectionSucceeded, Application.ResourceAssembly.GetName().Name, MessageBoxButton.OK, MessageBoxImage.Information);
			}
			catch (Exception exception)
			{
				MessageBox.Show(Application.Current.MainWindow, exception.Message, Application.ResourceAssembly.GetName().Name, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
	}
}
