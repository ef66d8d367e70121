/*
 * Wraps a SqlConnectionStringBuilder so WPF bindings can edit its fields. Each property reads or
 * writes the builder and raises PropertyChanged. Replacing the whole builder raises the event with
 * an empty name, so every binding refreshes. IntegratedSecurity and SQLServerAuthentication are
 * two views of one flag and notify for each other. Static helpers list LocalDB instances,
 * optionally network servers, and the user databases of an instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Diagnostics;

namespace WpfControls
{
	public class SqlConnectionStringBuilderAdapter : INotifyPropertyChanged

	{
		/// <summary>
		/// One entry per IntegratedSecurity value, with captions from resources; being static, the
		/// captions are read once, when the type is first used.
		/// </summary>
		public static  AuthenticationType[] Authentications = new AuthenticationType[]
		{ 
			new AuthenticationType() {IntegratedSecurity = true, Name = Properties.Resources.UseWindowsAuthentication },
			new AuthenticationType() {IntegratedSecurity = false, Name = Properties.Resources.UseSQLServerAuthentication}
		};

		public event PropertyChangedEventHandler PropertyChanged;

		private SqlConnectionStringBuilder stringBuilder;
		public SqlConnectionStringBuilderAdapter()
		{
			StringBuilder = new SqlConnectionStringBuilder();
			// Only the parameterless constructor turns PersistSecurityInfo on, which keeps
			// credentials in an opened connection's string; a builder passed in is kept as given.
			StringBuilder.PersistSecurityInfo = true;
		}

		public SqlConnectionStringBuilderAdapter(SqlConnectionStringBuilder aStringBuilder)
		{
			StringBuilder = aStringBuilder;
		}

		public SqlConnectionStringBuilder StringBuilder
		{
			get
			{
				return stringBuilder;
			}
			set
			{
				stringBuilder = value;
				// An empty property name tells WPF that every property changed, so all bindings
				// re-read from the new builder.
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(""));
			}
		}


		public String UserID
		{
			get
			{
				return StringBuilder.UserID;
			}
			set
			{
				StringBuilder.UserID = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("UserID"));
			}
		}

		public String Password
		{
			get
			{
				return StringBuilder.Password;
			}
			set
			{
				StringBuilder.Password = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Password"));
			}
		}

		public Boolean PersistSecurityInfo
		{
			get
			{
				return StringBuilder.PersistSecurityInfo;
			}
			set
			{
				StringBuilder.PersistSecurityInfo = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PersistSecurityInfo"));
			}
		}

		public Boolean IntegratedSecurity
		{
			get
			{
				return stringBuilder.IntegratedSecurity;
			}
			set
			{
				stringBuilder.IntegratedSecurity = value;
				// Both names are raised because SQLServerAuthentication is the negation of the
				// same flag; setting true here makes SQLServerAuthentication read false.
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IntegratedSecurity"));
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SQLServerAuthentication"));
			}
		}

		public Boolean SQLServerAuthentication
		{
			get
			{
				return !stringBuilder.IntegratedSecurity;
			}
			set
			{
				// Stores the inverse, so setting true turns IntegratedSecurity off and both bound
				// views update.
				stringBuilder.IntegratedSecurity = !value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SQLServerAuthentication"));
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IntegratedSecurity"));
			}
		}

		public String DataSource
		{
			get
			{
				return StringBuilder.DataSource;
			}
			set
			{
				StringBuilder.DataSource = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("DataSource"));
			}
		}

		/// <summary>
		/// LocalDB instances are always gathered first, each as (localdb)\name, and a failure to
		/// run the tool is ignored.
		/// </summary>
		public static IList<String> GetServers(bool aLocal)
		{
			List<String> lResult = new List<string>();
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

			// Only when aLocal is false are network servers enumerated and appended as server or
			// server\instance.
			if (!aLocal)
			{
				var lServers = SqlDataSourceEnumerator.Instance.GetDataSources();
				foreach (DataRow row in lServers.Rows)
				{
					String lName = row["ServerName"].ToString();
					String lInstance = row["InstanceName"].ToString();
					if (lInstance != String.Empty && lInstance != null)
					{
						lName = $@"{lName}\{lInstance}";
					}
					lResult.Add(lName);
				}
			}

			return lResult;
		}

		public static IEnumerable<String> GetLocalCatalogs(string aInstance)
		{
			//  Получить список каталогов для локального сервера
			List<String> lResult = new List<String>();
			var lCB = new SqlConnectionStringBuilder();
			lCB.DataSource = aInstance;
			lCB.IntegratedSecurity = true;
			// With pooling off, the physical connection really closes when the block ends instead
			// of staying pooled for an instance that was only browsed.
			lCB.Pooling = false;
			try
			{
				using (SqlConnection lConnection = new SqlConnection(lCB.ConnectionString))
				{
					lConnection.Open();
					var lSchema = lConnection.GetSchema("Databases");
					foreach (DataRow lDB in lSchema.Rows)
					{
						// Skips ids 1 to 4, the system databases, so only user catalogs are
						// returned.
						if (lDB.Field<Int16>("dbid") > 4)
						{
							lResult.Add(lDB.Field<String>("database_name"));
						}
					}
					lSchema.Dispose();
					lConnection.Close();
				}
			}
			catch (Exception)
			{
			}

			return lResult;
		}

	}
	
	/// <summary>
	/// Display entry pairing an IntegratedSecurity value with its caption.
	/// </summary>
	public class AuthenticationType
	{
		public Boolean IntegratedSecurity { get; set; }
		public String Name { get; set; }
	}
}
