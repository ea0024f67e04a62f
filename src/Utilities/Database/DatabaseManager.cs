/*
 * Opens provider-specific connections for a datastore type, and creates or empties the bpasystem
 * and constructs tables that ConstructTable works on. The public CreateTablesVia and
 * ClearTablesVia methods fix the provider and, for creation, the long text type of the Data
 * column. Every one of them runs its statements in order through Execute on a new connection of
 * its own. Only Oracle gets quoted identifiers, matching ConstructTable's quoting.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;

using AutoMate.Constructs.v11;

namespace AutoMate.Utilities.Database
{
	public class DatabaseManager
	{
		/// <summary>
		/// Written into bpasystem when the tables are created, and read back by
		/// ConstructTable.GetSchemaVersion.
		/// </summary>
		public const int SchemaVersion = 11;

		public static DbConnection CreateConnection(DataStoreType theDataStoreType, string ConnectionString)
		{
			// OleDb and Jet4 share OleDbConnection. Any other value returns null.
			switch (theDataStoreType)
			{
				case DataStoreType.SqlServer:
					return new SqlConnection(ConnectionString);
				case DataStoreType.MySql:
					// MySQL connection strings are rewritten before they are used.
					return new MySqlConnector.MySqlConnection(ToMySqlConnectorString(ConnectionString));
				case DataStoreType.Odp:
					return new OracleConnection(ConnectionString);
				case DataStoreType.OleDb:
				case DataStoreType.Jet4:
					return new OleDbConnection(ConnectionString);
			}
			return null;
		}

		// The product's former MySQL driver took "Found Rows"; MySqlConnector says the opposite with "UseAffectedRows".
		private static string ToMySqlConnectorString(string ConnectionString)
		{
			DbConnectionStringBuilder Builder = new DbConnectionStringBuilder();
			Builder.ConnectionString = ConnectionString;
			object FoundRows;
			// The value is read as text, so "true" becomes UseAffectedRows=False, while text that
			// is not a boolean makes Convert.ToBoolean throw FormatException.
			if (Builder.TryGetValue("Found Rows", out FoundRows))
			{
				Builder.Remove("Found Rows");
				Builder["UseAffectedRows"] = !Convert.ToBoolean(FoundRows);
			}
			return Builder.ConnectionString;
		}

		public static void CreateTablesViaOleDb(string ConnectionString)
		{
			CreateTables(DataStoreType.OleDb, ConnectionString, "MEMO");
		}

		public static void CreateTablesViaSQL(string ConnectionString)
		{
			CreateTables(DataStoreType.SqlServer, ConnectionString, "NVARCHAR(MAX)");
		}

		public static void CreateTablesViaMySql(string ConnectionString)
		{
			CreateTables(DataStoreType.MySql, ConnectionString, "LONGTEXT");
		}

		public static void CreateTablesViaODP(string ConnectionString)
		{
			CreateTables(DataStoreType.Odp, ConnectionString, "CLOB");
		}

		public static void ClearTablesViaOleDb(string ConnectionString)
		{
			ClearTables(DataStoreType.OleDb, ConnectionString);
		}

		public static void ClearTablesViaSQL(string ConnectionString)
		{
			ClearTables(DataStoreType.SqlServer, ConnectionString);
		}

		public static void ClearTablesViaMySql(string ConnectionString)
		{
			ClearTables(DataStoreType.MySql, ConnectionString);
		}

		public static void ClearTablesViaODP(string ConnectionString)
		{
			ClearTables(DataStoreType.Odp, ConnectionString);
		}

		private static void CreateTables(DataStoreType theDataStoreType, string ConnectionString, string LongTextType)
		{
			string Q = theDataStoreType == DataStoreType.Odp ? "\"" : string.Empty;
			// The order matters: bpasystem must exist before the version row goes in. There is no
			// transaction, so statements that ran before a failing one stay applied.
			Execute(theDataStoreType, ConnectionString,
				string.Format("CREATE TABLE {0}bpasystem{0} ({0}SchemaVersion{0} INT)", Q),
				string.Format("CREATE TABLE {0}constructs{0} ({0}ID{0} VARCHAR(40) PRIMARY KEY, {0}Type{0} INT, {0}ParentID{0} VARCHAR(40), {0}ConstructID{0} VARCHAR(40), {0}Name{0} VARCHAR(255), {0}Data{0} {1})", Q, LongTextType),
				string.Format("INSERT INTO {0}bpasystem{0} ({0}SchemaVersion{0}) VALUES ({1})", Q, SchemaVersion));
		}

		/// <summary>
		/// Removes every row but keeps both tables. With bpasystem emptied, GetSchemaVersion then
		/// reads 0.
		/// </summary>
		private static void ClearTables(DataStoreType theDataStoreType, string ConnectionString)
		{
			string Q = theDataStoreType == DataStoreType.Odp ? "\"" : string.Empty;
			Execute(theDataStoreType, ConnectionString,
				string.Format("DELETE FROM {0}constructs{0}", Q),
				string.Format("DELETE FROM {0}bpasystem{0}", Q));
		}

		private static void Execute(DataStoreType theDataStoreType, string ConnectionString, params string[] Statements)
		{
			// The connection is disposed after the last statement and is never shared with
			// ConstructTable.
			using (DbConnection Connection = CreateConnection(theDataStoreType, ConnectionString))
			{
				Connection.Open();
				foreach (string Statement in Statements)
				{
					using (DbCommand Command = Connection.CreateCommand())
					{
						Command.CommandText = Statement;
						Command.ExecuteNonQuery();
					}
				}
			}
		}
	}
}
