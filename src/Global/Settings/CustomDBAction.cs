/*
 * Defines database setup actions for a configuration dialog: a shared base that checks the catalog
 * name and creates databases, plus one action each to restore from a backup, create a new database
 * and connect to an existing one. The dialog sets ConnectionString on every action, and each
 * Execute override starts with the base Execute check. Restore and create both issue SQL from a
 * connection whose Initial Catalog has been removed, because the target catalog may not exist yet.
 * Create and connect can also run Entity Framework migrations against the chosen catalog when a
 * migrations configuration is supplied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows;
using EFCore;
using MS_SQL_Tools;
using WpfControls.Properties;

namespace WpfControls
{
    /// <summary>
    /// Base for every selectable action; Title and Description are read from the concrete type, so
    /// the dialog can list actions without knowing their kinds.
    /// </summary>
    public abstract class CustomDBAction
    {
        #region Properties


        public string Title
        {
            get { return GetType().GetDisplayName(); }
        }

        public string Description
        {
            get { return GetType().GetDescription(); }
        }

        /// <summary>
        /// Server connection string, refreshed by the dialog whenever the user edits the
        /// connection; it may still carry an Initial Catalog that the actions remove or replace.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Name of the database the action targets; the dialog copies it into the returned
        /// connection string after a successful Execute.
        /// </summary>
        public string Catalog { get; set; }
        #endregion

        #region static

        /// <summary>
        /// Connects to the server without a catalog and runs CREATE DATABASE, escaping the name so
        /// that a catalog such as a]b becomes [a]]b].
        /// </summary>
        public static void CreateDB(string aConnectionString, string aCatalog)
        {
            using (var lConnection = new SqlConnection(ExcludeCatalog(aConnectionString)))
            {
                lConnection.Open();
                using (var lCommand = new SqlCommand(string.Format("CREATE DATABASE [{0}]", EscapeIdentifier(aCatalog)), lConnection))
                {
                    lCommand.ExecuteNonQuery();
                }
                lConnection.Close();
            }
        }

        /// <summary>
        /// This method delete, the inital catalog from connection string
        /// </summary>
        /// <param name="aConnectionString"></param>
        /// <returns></returns>
        public static string ExcludeCatalog(string aConnectionString)
        {
            // Parsing and rebuilding the string drops only the Initial Catalog key, so "Data
            // Source=s;Initial Catalog=Db" becomes "Data Source=s", and the connection opens on
            // the login's default database.
            var lConnectionString = new SqlConnectionStringBuilder(aConnectionString);
            lConnectionString.Remove("Initial Catalog");
            return lConnectionString.ConnectionString;
        }

        /// <summary>
        /// Doubles each closing bracket so the value can sit inside [ ] in SQL text; null stays
        /// null.
        /// </summary>
        protected static string EscapeIdentifier(string aValue)
        {
            return aValue == null ? null : aValue.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside N'...' literals, turning O'Brien
        /// into O''Brien; null stays null.
        /// </summary>
        protected static string EscapeLiteral(string aValue)
        {
            return aValue == null ? null : aValue.Replace("'", "''");
        }
        #endregion
        /// <summary>
        /// Every override calls this first, so no action runs with a null or empty Catalog.
        /// </summary>
        public virtual void Execute()
        {
            if (string.IsNullOrEmpty(Catalog)) throw new ApplicationException(Properties.Resources.CatalogNameIsNotSet);
        }
    }

    /// <summary>
    /// Restores a chosen backup set into Catalog, creating the database first when it does not
    /// exist.
    /// </summary>
    public class RestoreDataBase : CustomDBAction
    {
        public RestoreDataBase()
        {
        }
        /// <summary>
        /// Path of the backup file as the server sees it, passed both to FileInfo.Read and to the
        /// FROM DISK clause.
        /// </summary>
        private string backupFile;
        public string BackupFile
        {
            get { return backupFile; }
            set
            {
                backupFile = value;
            }
        }
        /// <summary>
        /// Selected backup set; its FileNumber picks the set inside the backup file, and Execute
        /// refuses to run while it is null.
        /// </summary>
        private BackUpSet restoreSet;
        public BackUpSet RestoreSet
        {
            get { return restoreSet; }
            set
            {
                restoreSet = value;
            }
        }

        /// <summary>
        /// Finds the database id of Catalog, then sets each file's RestoreAs to that database's
        /// current physical data or log file, so the restore overwrites the files the server
        /// already uses.
        /// </summary>
        private void MatchFiles(System.Collections.Generic.IList<FileInfo> aFilesSet)
        {
            using (var lConnection = new SqlConnection(ExcludeCatalog(ConnectionString)))
            {
                lConnection.Open();
                using (var lCommand =
                    new SqlCommand("SELECT database_id from sys.databases where name = @name",
                        lConnection))
                {
                    lCommand.Parameters.AddWithValue("@name", Catalog);
                    // The @name parameter is bound only for this first query; the later queries
                    // reuse the same command with new text that embeds the id directly.
                    var lDataBase_id = lCommand.ExecuteScalar().ToString();
                    foreach (var lFileInfo in aFilesSet)
                    {
                        // FileType "L" marks a log file and "D" a data file; entries of any other
                        // type keep their RestoreAs unchanged.
                        if (lFileInfo.FileType.Equals("L"))
                        {
                            lCommand.CommandText = string.Format(
                                "SELECT physical_name from sys.master_files where database_id = {0} and type_desc = 'Log'",
                                lDataBase_id);
                            lFileInfo.RestoreAs = lCommand.ExecuteScalar().ToString();
                        }
                        if (lFileInfo.FileType.Equals("D"))
                        {
                            lCommand.CommandText = string.Format(
                                "SELECT physical_name from sys.master_files where database_id = {0} and type_desc = 'Rows'",
                                lDataBase_id);
                            lFileInfo.RestoreAs = lCommand.ExecuteScalar().ToString();
                        }
                    }
                }
                lConnection.Close();
            }
        }

        #region Overloads of CustomDBAction

        public override void Execute()
        {
            // Order matters: the catalog must exist before MatchFiles, which reads its database id
            // and file paths.
            base.Execute();
            if (RestoreSet == null)
            {
                throw new ApplicationException("Restore set is not selected!");
            }

            var lConnectionString = new SqlConnectionStringBuilder(ConnectionString);
            lConnectionString.Remove("Initial Catalog");
            var lListCatalog = SqlConnectionStringBuilderAdapter.GetLocalCatalogs(lConnectionString.DataSource);
            if (lListCatalog.Contains(Catalog))
            {
                // An existing catalog is overwritten only after the user presses OK; Cancel aborts
                // with OperationNotCompleted.
                if (MessageBox.Show(
                    string.Format("{0}. {1}", string.Format(Resources.CatalogAlreadyExist_F1, Catalog),
                        Resources.OverrideCatalog), wConfigureDB.Program,
                    MessageBoxButton.OKCancel, MessageBoxImage.Question) !=
                    MessageBoxResult.OK)
                    throw new ApplicationException(Resources.OperationNotCompleted);

            }
            else
            {
                // Creating an empty database gives MatchFiles physical file paths to restore onto.
                CreateDB(ConnectionString, Catalog);
            }
            var lFilesSet = new System.Collections.Generic.List<FileInfo>();

            using (var lConnection = new SqlConnection(lConnectionString.ConnectionString))
            {
                lConnection.Open();
                // Reads the backup's file list on a server-level connection into lFilesSet for the
                // chosen set number.
                FileInfo.Read(lConnection, BackupFile, RestoreSet.FileNumber, lFilesSet);
            }

            MatchFiles(lFilesSet);
            lConnectionString.InitialCatalog = Catalog;
            var lCommandString =
                "RESTORE DATABASE [{0}] FROM  DISK = N'{1}' WITH  FILE = {2},  MOVE N'{3}' TO N'{4}',  MOVE N'{5}' TO N'{6}',  NOUNLOAD,  REPLACE,  STATS = 10";
            // The command moves exactly the first two file entries, so the backup set must list at
            // least two files, or the indexer throws ArgumentOutOfRangeException.
            lCommandString = string.Format(lCommandString, EscapeIdentifier(Catalog), EscapeLiteral(BackupFile), RestoreSet.FileNumber,
                EscapeLiteral(lFilesSet[0].OriginalFileName), EscapeLiteral(lFilesSet[0].RestoreAs), EscapeLiteral(lFilesSet[1].OriginalFileName),
                EscapeLiteral(lFilesSet[1].RestoreAs));
            // AsynchronousProcessing is kept in the string used for the restore connection, which
            // older SqlClient versions require for Begin/End asynchronous execution.
            lConnectionString.AsynchronousProcessing = true;
            // ExcludeCatalog removes the catalog just set, so the restore runs from a connection
            // that is not using the database being replaced.
            using (var lConnection = new SqlConnection(ExcludeCatalog(lConnectionString.ConnectionString)))
            {
                lConnection.Open();
                using (var lCommand = new SqlCommand(lCommandString, lConnection))
                {
                    wAsyncExecute.Execute(Resources.DatabaseDeployment, lCommand);
                }
                lConnection.Close();
            }

        }
        #endregion
    }

    /// <summary>
    /// Creates an empty database named Catalog and can then bring it to the latest migration.
    /// </summary>
    [DisplayNameRes(typeof(Resources), "CreateNewDB")]
    [DescriptionRes(typeof(Resources), "CreateNewDBDesc")]
    public class CreateNew : CustomDBAction
    {
        public CreateNew()
        {
            // The default Catalog is the entry assembly's title, or today's short date string when
            // the assembly has no title attribute.
            var lAssembly = Assembly.GetEntryAssembly();
            var lResult = lAssembly.GetCustomAttributes(false).OfType<AssemblyTitleAttribute>();
            if (lResult.FirstOrDefault() != null)
            {
                Catalog = lResult.FirstOrDefault().Title;
            }
            else { Catalog = DateTime.Now.ToShortDateString(); }
        }

        #region Properties

        public System.Data.Entity.Migrations.DbMigrationsConfiguration Configuration { get; set; }

        #endregion
        #region Overloads of CustomDBAction

        /// <summary>
        /// Fails when Catalog already exists on the server instead of overwriting it, then creates
        /// the database.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            var lConnectionString = new SqlConnectionStringBuilder(ConnectionString);
            var lListCatalog = SqlConnectionStringBuilderAdapter.GetLocalCatalogs(lConnectionString.DataSource);
            if (lListCatalog.Contains(Catalog))
            {
                throw new ApplicationException(string.Format(Resources.CatalogAlreadyExist_F1, Catalog));
            }


            CreateDB(ConnectionString, Catalog);
            // if configuration is null, dont perform the wizard of creating
            if (Configuration != null)
            {
                lConnectionString = new SqlConnectionStringBuilder(ConnectionString);
                lConnectionString.InitialCatalog = Catalog;

                // Points the migrator at the new catalog rather than at whatever the configuration
                // held before.
                Configuration.TargetDatabase = new DbConnectionInfo(lConnectionString.ConnectionString, "System.Data.SqlClient");
                var lMigrator = new System.Data.Entity.Migrations.DbMigrator(Configuration);
                var lMigrations = lMigrator.GetPendingMigrations().ToArray();
                var lComplete = false;
                // Applies pending migrations one at a time so progress can be reported and
                // cancelling can stop between migrations; with 4 pending, progress reads 0, 25, 50
                // and 75 after each step.
                Action<Action<int>, Func<bool>> lCommandUpdate = (aProgress, aCancel) =>
                            {
                                for (var i = 0; i < lMigrations.Count(); i++)
                                {
                                    lMigrator.Update(lMigrations[i]);
                                    aProgress(i * 100 / lMigrations.Count());
                                    // A cancel leaves lComplete false, and the code after
                                    // ProgressWindows.Execute turns that into an exception; with
                                    // no pending migrations the loop is skipped and lComplete
                                    // becomes true.
                                    if (aCancel()) return;
                                }
                                lComplete = true;
                            };
                ProgressWindows.Execute(Resources.CreateNewDB, lCommandUpdate);
                if (lComplete) MessageBox.Show(Resources.OperationWasCompletedSuccessfully, Resources.CreatingNewDB,
                             MessageBoxButton.OK, MessageBoxImage.Information);
                else
                {
                    throw new Exception(Resources.DeploymentModelInterrupted);
                }
            }


        }

        #endregion
    }

    /// <summary>
    /// Accepts a catalog that already exists and checks that its migration history matches this
    /// program, optionally upgrading it.
    /// </summary>
    [DisplayNameRes(typeof(Resources), "ConnectToExisting")]
    [DescriptionRes(typeof(Resources), "ConnectToExistingDesc")]
    public class ConnectToExisting : CustomDBAction
    {
        #region Properties

        #region AllowUpdate
        /// <summary>
        /// When false, a database older than the program is rejected instead of offering an
        /// upgrade.
        /// </summary>
        private bool allowUpdate = true;
        public bool AllowUpdate
        {
            get { return allowUpdate; }
            set { allowUpdate = value; }
        }
        #endregion
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aConnectionString">SQL Connection string</param>
        /// <param name="aConfiguration">Configuration for Code First connection</param>
        public ConnectToExisting(string aConnectionString, System.Data.Entity.Migrations.DbMigrationsConfiguration aConfiguration)
        {
            // Catalog starts as the Initial Catalog of the given string, so a previously
            // configured database is preselected.
            var lConnectionString = new SqlConnectionStringBuilder(aConnectionString);
            ConnectionString = aConnectionString;
            Catalog = lConnectionString.InitialCatalog;
            Configuration = aConfiguration;
        }

        #region Overloads of CustomDBAction

        public override void Execute()
        {
            base.Execute();
            // AvailableCatalogues queries the server on every read, so this check sees the current
            // list of databases.
            if (!AvailableCatalogues.Contains(Catalog))
            {
                throw new ApplicationException(string.Format(Resources.CatalogueDoesNotExist_F1, Catalog));
            }

            // do the code first stuff
            UCExtension.RunActionWithSignificantTime(() =>
            {
                if (Configuration != null)
                {
                    var lConnectionString = new SqlConnectionStringBuilder(ConnectionString);
                    lConnectionString.InitialCatalog = Catalog;
                    // Pooling is off for the connection string the migrator uses, so its
                    // connections are not kept in a pool.
                    lConnectionString.Pooling = false;
                    Configuration.TargetDatabase =
                        new DbConnectionInfo(lConnectionString.ConnectionString, "System.Data.SqlClient");
                    var lMigrator = new System.Data.Entity.Migrations.DbMigrator(Configuration);

                    // Each migration id is read as the number before its first underscore, so
                    // "123_Init" gives 123 and a non-numeric prefix gives 0; the largest value is
                    // the version, and 0 if the list is empty.
                    var lProgramVersion = lMigrator.GetLocalMigrations()?.Select(f => { long result; return long.TryParse(f.Substring(0, f.IndexOf('_')), out result) ? result : 0; }).DefaultIfEmpty().Max();
                    var lDBVersion = lMigrator.GetDatabaseMigrations()?.Select(f => { long result; return long.TryParse(f.Substring(0, f.IndexOf('_')), out result) ? result : 0; }).DefaultIfEmpty().Max();
                    // A database with no numbered migrations gives 0 and is taken to belong to a
                    // different data model.
                    if (lDBVersion == 0)
                    {
                        throw new ApplicationException(string.Format(Resources.CatalogContainsDataOfAnotherDataModel_F1, lConnectionString.InitialCatalog));
                    }
                    // A database newer than the program is rejected, and equal versions pass with
                    // no change.
                    if (lProgramVersion < lDBVersion)
                    {
                        throw new ApplicationException(string.Format(Resources.CatalogHaveVersionLaterThanProgram_F1, lConnectionString.InitialCatalog));
                    }
                    if (lProgramVersion > lDBVersion)
                    {
                        if ((AllowUpdate) && MessageBox.Show(Application.Current.MainWindow,
                            string.Format(Resources.CatalogHaveVersionEarlyThanProgramUpdate_F1, lConnectionString.InitialCatalog),
                            Application.ResourceAssembly.GetName().Name, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            // Update with no target migrates the database to the latest local
                            // migration.
                            lMigrator.Update();
                        }
                        else
                        {
                            throw new ApplicationException(string.Format(Resources.CatalogHaveVersionEarlyThanProgram_F1, lConnectionString.InitialCatalog));
                        }
                    }
                }
            });
        }
        #endregion

        #region AvailableCatalogues
        /// <summary>
        /// Lists the databases on the server named by DataSource; the catalog combo box reloads it
        /// each time it opens.
        /// </summary>
        public IEnumerable<string> AvailableCatalogues
        {
            get
            {
                var lConnectionString = new SqlConnectionStringBuilder(ConnectionString);
                return SqlConnectionStringBuilderAdapter.GetLocalCatalogs(lConnectionString.DataSource);
            }
        }
        #endregion

        #region Configuration

        /// <summary>
        /// Migrations configuration supplied by the constructor; when it is null, Execute only
        /// checks that the catalog exists.
        /// </summary>
        public System.Data.Entity.Migrations.DbMigrationsConfiguration Configuration { get; set; }

        #endregion
    }
}
