/*
 * Gives each test its own database on the server named by AUTOMATE_TEST_MYSQL, or on a local
 * default, and hooks a BPAServerDataManager to it. Seed writes raw rows and a schema version
 * straight into the tables, Add goes through the data manager, and Dispose flushes the manager
 * before dropping the database.
 */
using System;

using AutoMate.BPAServer.DataManager.v11;
using AutoMate.Constructs.v11;
using AutoMate.Utilities.Database;
using MySqlConnector;

namespace AutoMate.BPAServer.Migration.v11.Tests
{
	// A new MariaDB database with the v11 tables, dropped when the test ends.
	public class MySqlDataStore : IDisposable
	{
		public static readonly string Server = Environment.GetEnvironmentVariable("AUTOMATE_TEST_MYSQL") ?? "Host=127.0.0.1;Port=3306;Uid=automate;Pwd=automate;";

		/// <summary>
		/// Format N gives 32 hex digits with no hyphens; keeping the first 12 gives a short name
		/// that is unlikely to clash between runs.
		/// </summary>
		public readonly string Database = "automate_" + Guid.NewGuid().ToString("N").Substring(0, 12);
		public readonly string ConnectionString;
		public readonly BPAServerDataManager DataManager = new BPAServerDataManager(ServerType.Hub);

		public MySqlDataStore(bool CreateTables = true)
		{
			// Execute connects using only the server string, because the database does not exist
			// yet; ConnectionString can only be used after this line.
			Execute("CREATE DATABASE " + Database);
			ConnectionString = Server + "Database=" + Database + ";";
			if (CreateTables)
				DatabaseManager.CreateTablesViaMySql(ConnectionString);
			DataManager.LoadMySQLDataAdapter(ConnectionString);
		}

		public T Add<T>(T Construct) where T : ObjectConstruct
		{
			DataManager.CreateRecord(Construct);
			return Construct;
		}

		// Writes constructs of an older version as its datastore holds them.
		public void Seed(int SchemaVersion, params object[] Constructs)
		{
			using (MySqlConnection Connection = new MySqlConnection(ConnectionString))
			{
				Connection.Open();
				// bpasystem is one of the created tables, so Seed needs a store built with
				// CreateTables left true.
				new MySqlCommand("UPDATE bpasystem SET SchemaVersion = " + SchemaVersion, Connection).ExecuteNonQuery();
				foreach (object Construct in Constructs)
					new ConstructTable(Connection, Construct.GetType().Namespace).Insert(Construct);
			}
		}

		public int Count()
		{
			using (MySqlConnection Connection = new MySqlConnection(ConnectionString))
			{
				Connection.Open();
				return Convert.ToInt32(new MySqlCommand("SELECT COUNT(*) FROM constructs", Connection).ExecuteScalar());
			}
		}

		public void Dispose()
		{
			DataManager.Flush();
			Execute("DROP DATABASE " + Database);
		}

		private static void Execute(string Statement)
		{
			using (MySqlConnection Connection = new MySqlConnection(Server))
			{
				Connection.Open();
				new MySqlCommand(Statement, Connection).ExecuteNonQuery();
			}
		}
	}
}
