/*
 * Tests the database actions and the connection string adapter without a working server, covering
 * attribute texts, failing connections, catalog removal, property change notices and empty
 * lookups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using WpfControls.Properties;
using Xunit;

namespace WpfControls.Tests
{
    /// <summary>  The database actions and the connection adapter, against a closed port of this machine  </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// In SqlClient's Data Source syntax the part after the comma is the port, so this is port
        /// 1 on the local machine.
        /// </summary>
        private const string RefusingServer = "127.0.0.1,1";

        [Fact]
        public void Actions_TakeTitleAndDescriptionFromAttributes()
        {
            var lCreateNew = new CreateNew();
            // CreateNew takes its title and description from resources, while the RestoreDataBase
            // checks below show the fallback: the class name as title and an empty description.
            Assert.Equal(Resources.CreateNewDB, lCreateNew.Title);
            Assert.Equal(Resources.CreateNewDBDesc, lCreateNew.Description);

            var lRestore = new RestoreDataBase();
            Assert.Equal("RestoreDataBase", lRestore.Title);
            Assert.Equal(string.Empty, lRestore.Description);
        }

        [Fact]
        public void ConnectToExisting_WithoutCatalog_Fails()
        {
            var lAction = new ConnectToExisting("Data Source=" + RefusingServer, null);
            // A connection string with no Initial Catalog must be refused with the
            // CatalogNameIsNotSet message.
            var lException = Assert.Throws<ApplicationException>(() => lAction.Execute());
            Assert.Equal(Resources.CatalogNameIsNotSet, lException.Message);
        }

        [Fact]
        public void ConnectToExisting_CatalogMissingOnServer_Fails()
        {
            // Connect Timeout=1 keeps the refused connection from holding up the test for the
            // default timeout.
            var lAction = new ConnectToExisting($"Data Source={RefusingServer};Initial Catalog=Sales;Connect Timeout=1", null);
            Assert.Equal("Sales", lAction.Catalog);

            var lException = Assert.Throws<ApplicationException>(() => lAction.Execute());
            // Even though the server cannot be reached, the expected error is the "catalog does
            // not exist" message formatted with the catalog name.
            Assert.Equal(string.Format(Resources.CatalogueDoesNotExist_F1, "Sales"), lException.Message);
        }

        [Fact]
        public void ExcludeCatalog_DropsOnlyInitialCatalog()
        {
            // The result is parsed again with SqlConnectionStringBuilder, so the check is on keys
            // rather than on the exact text.
            var lResult = new SqlConnectionStringBuilder(CustomDBAction.ExcludeCatalog("Data Source=srv;Initial Catalog=Sales;User ID=me"));
            Assert.Equal(string.Empty, lResult.InitialCatalog);
            Assert.Equal("srv", lResult.DataSource);
            Assert.Equal("me", lResult.UserID);
        }

        [Fact]
        public void CreateDB_ServerRefuses_ThrowsSqlException()
        {
            // Unlike ConnectToExisting, CreateDB lets the SqlException from the refused server
            // through instead of wrapping it.
            Assert.Throws<SqlException>(() => CustomDBAction.CreateDB($"Data Source={RefusingServer};Initial Catalog=Sales;Connect Timeout=1", "Sales"));
        }

        [Fact]
        public void Adapter_AuthenticationsAreOpposites()
        {
            var lAdapter = new SqlConnectionStringBuilderAdapter();
            var lNotified = new List<string>();
            lAdapter.PropertyChanged += (s, e) => lNotified.Add(e.PropertyName);

            lAdapter.IntegratedSecurity = false;
            Assert.True(lAdapter.SQLServerAuthentication);
            lAdapter.SQLServerAuthentication = false;
            Assert.True(lAdapter.IntegratedSecurity);
            // Each setter raises a notice for its own property first and then for the opposite
            // one, which gives this order of four names across two assignments.
            Assert.Equal(new[] { "IntegratedSecurity", "SQLServerAuthentication", "SQLServerAuthentication", "IntegratedSecurity" }, lNotified);
        }

        [Fact]
        public void Adapter_PropertiesReachConnectionString()
        {
            var lAdapter = new SqlConnectionStringBuilderAdapter();
            var lNotified = new List<string>();
            lAdapter.PropertyChanged += (s, e) => lNotified.Add(e.PropertyName);

            lAdapter.DataSource = "srv";
            lAdapter.UserID = "me";
            lAdapter.Password = "secret";
            var lResult = new SqlConnectionStringBuilder(lAdapter.StringBuilder.ConnectionString);
            Assert.Equal(new[] { "srv", "me", "secret" }, new[] { lResult.DataSource, lResult.UserID, lResult.Password });
            // Each plain property raises exactly one notice under its own name, and the values can
            // be read back from StringBuilder.ConnectionString.
            Assert.Equal(new[] { "DataSource", "UserID", "Password" }, lNotified);
        }

        [Fact]
        public void Adapter_NoLocalDbNorServer_GivesEmptyLists()
        {
            // With no server found and a refused connection, both lookups return empty lists
            // rather than throwing.
            Assert.Empty(SqlConnectionStringBuilderAdapter.GetServers(true));
            Assert.Empty(SqlConnectionStringBuilderAdapter.GetLocalCatalogs(RefusingServer));
        }
    }
}
