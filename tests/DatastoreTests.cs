/*
 * Drives MigrationManager's data-store helpers against a live MySQL test store and a SQLite-backed
 * VistaDB file: building connection strings for each provider, testing whether a connection opens,
 * and creating, finding and clearing the construct tables. MySqlDataStore supplies the server
 * details; built with false it starts without tables, as the table test shows.
 */
using System.IO;

using AutoMate.Constructs.v11;
using MySqlConnector;
using VistaDB.Provider;
using Xunit;

namespace AutoMate.BPAServer.Migration.v11.Tests
{
	public class DatastoreTests
	{
		/// <summary>
		/// Port 1 on the local host, where no MySQL server is expected, so opening fails.
		/// </summary>
		private const string Unreachable = "Host=127.0.0.1;Port=1;Database=none;Uid=automate;Pwd=automate;";

		[Fact]
		public void ConnectionStringsAreBuiltAndTheMySqlOneOpens()
		{
			using (MySqlDataStore Store = new MySqlDataStore())
			{
				MySqlConnectionStringBuilder Server = new MySqlConnectionStringBuilder(MySqlDataStore.Server);

				string MySql = MigrationManager.BuildConnectionString(DataStoreType.MySql, false, Server.Server, Store.Database, Server.UserID, Server.Password);

				// The int overload yields the same string when given 1, so the number is read as
				// DataStoreType.MySql.
				Assert.Equal(MySql, MigrationManager.BuildConnectionString(1, false, Server.Server, Store.Database, Server.UserID, Server.Password));
				// MySQL strings get Found Rows=true added.
				Assert.Contains("Found Rows=true", MySql);
				Assert.True(MigrationManager.TestDataStoreConnection(DataStoreType.MySql, MySql, false));
				// With the SQL-login flag true, the server name is trimmed, " db " becoming db,
				// and User ID and Password are written.
				Assert.Equal("Data Source=db;Initial Catalog=bpa;User ID=sa;Password=pw;", MigrationManager.BuildConnectionString(DataStoreType.SqlServer, true, " db ", "bpa", "sa", "pw"));
				// With it false, 0 selects SQL Server with Integrated Security, and the user name
				// and password are left out.
				Assert.Equal("Data Source=db;Initial Catalog=bpa;Integrated Security = SSPI;", MigrationManager.BuildConnectionString(0, false, "db", "bpa", "sa", "pw"));
				// Odp strings use upper-case keys, skip the empty database name and add PERSIST
				// SECURITY INFO=True.
				Assert.Equal("DATA SOURCE=orcl;USER ID=bpa;PASSWORD=pw;PERSIST SECURITY INFO=True;", MigrationManager.BuildConnectionString(DataStoreType.Odp, false, "orcl", "", "bpa", "pw"));
			}
		}

		[Fact]
		public void TestDataStoreConnectionSaysWhetherItOpens()
		{
			using (MySqlDataStore Store = new MySqlDataStore(false))
			{
				// The int overload of TestDataStoreConnection agrees with the enum one.
				Assert.True(MigrationManager.TestDataStoreConnection((int)DataStoreType.MySql, Store.ConnectionString, false));
				// A wrong password makes it return false rather than throw; so does a VistaDB file
				// that does not exist.
				Assert.False(MigrationManager.TestDataStoreConnection(DataStoreType.MySql, Store.ConnectionString.Replace("Pwd=", "Pwd=wrong"), false));
				Assert.False(MigrationManager.TestDataStoreConnection(DataStoreType.VistaDB, "Data Source=x.vdb4", false));
			}
		}

		[Fact]
		public void TablesAreCreatedQueriedAndCleared()
		{
			using (MySqlDataStore Store = new MySqlDataStore(false))
			{
				bool CouldConnect = false;
				bool TablesExist = false;
				MigrationManager.QueryDoTablesExist(DataStoreType.MySql, Store.ConnectionString, ref CouldConnect, ref TablesExist);
				// A fresh store connects but has no tables yet.
				Assert.Equal(new[] { true, false }, new[] { CouldConnect, TablesExist });

				MigrationManager.CreateDatabaseTables(DataStoreType.MySql, Store.ConnectionString);
				MigrationManager.QueryDoTablesExist(DataStoreType.MySql, Store.ConnectionString, ref CouldConnect, ref TablesExist);
				Assert.Equal(new[] { true, true }, new[] { CouldConnect, TablesExist });
				// One row is added so that clearing has something to remove.
				Store.Add(new FolderConstruct());

				MigrationManager.ClearDatabaseTables(DataStoreType.MySql, Store.ConnectionString);
				// Clearing leaves the tables empty, with a row count back at zero.
				Assert.Equal(0, Store.Count());

				// CouldConnect is still true from the earlier call, so false here shows the method
				// resets it on failure.
				MigrationManager.QueryDoTablesExist(DataStoreType.MySql, Unreachable, ref CouldConnect, ref TablesExist);
				Assert.False(CouldConnect);
				// Creating tables on an unreachable server throws instead of reporting.
				Assert.ThrowsAny<System.Exception>(() => MigrationManager.CreateDatabaseTables(DataStoreType.MySql, Unreachable));
			}
		}

		[Fact]
		public void VistaDbFileWithTablesIsRecognised()
		{
			// GetTempFileName creates an empty file; the VistaDB connection, backed by SQLite
			// here, turns it into a database with a bpasystem table.
			string FileName = Path.GetTempFileName();
			using (VistaDBConnection Connection = new VistaDBConnection("Data Source=" + FileName))
			{
				Connection.Open();
				System.Data.Common.DbCommand Command = Connection.CreateCommand();
				Command.CommandText = "CREATE TABLE bpasystem (SchemaVersion INT); INSERT INTO bpasystem VALUES (7)";
				Command.ExecuteNonQuery();
			}
			bool CouldConnect = false;
			bool TablesExist = false;
			bool EmptyFileConnects = false;
			bool EmptyFileHasTables = false;

			MigrationManager.QueryDoTablesExist(DataStoreType.VistaDB, "Data Source=" + FileName, ref CouldConnect, ref TablesExist);
			// The .empty name does not exist on disk, and both flags come back false for it.
			MigrationManager.QueryDoTablesExist(DataStoreType.VistaDB, "Data Source=" + FileName + ".empty", ref EmptyFileConnects, ref EmptyFileHasTables);
			// Both files are deleted before the assertions, so a failing assertion leaves none
			// behind.
			File.Delete(FileName);
			File.Delete(FileName + ".empty");

			Assert.Equal(new[] { true, true }, new[] { CouldConnect, TablesExist });
			Assert.Equal(new[] { false, false }, new[] { EmptyFileConnects, EmptyFileHasTables });
		}
	}
}
