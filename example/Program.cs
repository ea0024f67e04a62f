/*
 * Command-line front end that picks one of four jobs from the first argument: export one construct
 * to an XML file, import a package file into a folder, migrate a whole datastore into a version 11
 * datastore, or test a connection. Export and import open a BPAServerDataManager for the given
 * store type, pair it with a ServerHelper, and call Flush on the manager once their work is done.
 * Migration and the connection test go through MigrationManager and need no data manager. Handled
 * outcomes become exit codes: 0 for success, 1 for unrecognised arguments and 2 for a reported
 * failure.
 */
using System;
using System.Collections.Generic;
using System.IO;

using AutoMate.BPAServer.DataManager.v11;
using AutoMate.BPAServer.Migration.v11;
using AutoMate.Constructs.v11;

namespace AutoMate.BPAServer.Migration.v11.Example
{
	public class Program
	{
		/// <summary>
		/// Printed to standard error whenever the verb or argument count matches none of the cases
		/// in Main.
		/// </summary>
		private const string Usage =
			"usage:\n" +
			"  export <type> <connection> <user-id> <construct-id> <file>\n" +
			"  import <type> <connection> <user-id> <file> <folder-id>\n" +
			"  migrate <version> <source-type> <source-connection> <dest-type> <dest-connection>\n" +
			"  test <type> <connection>\n" +
			"<type> is a DataStoreType: SqlServer, MySql, Odp, OleDb (VistaDB for a v7 source); <version> is 7 to 11";

		/// <summary>
		/// Each verb is accepted only with its exact argument count, verb included, so a missing or
		/// extra argument falls through to the usage text instead of an index error. Store type
		/// names are parsed while the call's arguments are built, so a bad name throws out of Main
		/// instead of returning a code.
		/// </summary>
		public static int Main(string[] Args)
		{
			if (Args.Length == 6 && Args[0] == "export")
				return Export(OpenDataStore(Args[1], Args[2]), Args[3], Args[4], Args[5]);
			if (Args.Length == 6 && Args[0] == "import")
				return Import(OpenDataStore(Args[1], Args[2]), Args[3], Args[4], Args[5]);
			if (Args.Length == 6 && Args[0] == "migrate")
				return Migrate(int.Parse(Args[1]), ParseType(Args[2]), Args[3], ParseType(Args[4]), Args[5]);
			if (Args.Length == 3 && Args[0] == "test")
				return MigrationManager.TestDataStoreConnection(ParseType(Args[1]), Args[2], true) ? 0 : 2;

			Console.Error.WriteLine(Usage);
			return 1;
		}

		/// <summary>
		/// Matching ignores case, so "mysql" and "MySql" both give DataStoreType.MySql; a name that
		/// is no member of the enum makes Enum.Parse throw ArgumentException.
		/// </summary>
		private static DataStoreType ParseType(string TypeName)
		{
			return (DataStoreType)Enum.Parse(typeof(DataStoreType), TypeName, true);
		}

		/// <summary>
		/// Builds a hub data manager and loads the adapter for the store type; any type other than
		/// SqlServer, MySql and Odp, OleDb or VistaDB for example, gets the OLE DB adapter.
		/// </summary>
		private static BPAServerDataManager OpenDataStore(string TypeName, string ConnectionString)
		{
			BPAServerDataManager DataManager = new BPAServerDataManager(ServerType.Hub);
			switch (ParseType(TypeName))
			{
				case DataStoreType.SqlServer:
					DataManager.LoadSQLDataAdapter(ConnectionString);
					break;
				case DataStoreType.MySql:
					DataManager.LoadMySQLDataAdapter(ConnectionString);
					break;
				case DataStoreType.Odp:
					DataManager.LoadODPDataAdapter(ConnectionString);
					break;
				default:
					DataManager.LoadOleDbDataAdapter(ConnectionString);
					break;
			}
			return DataManager;
		}

		/// <summary>
		/// Exports one construct by ID into a new version 11 package for the given user;
		/// ExportConstructs reports a suggested name, the type name and any names left out through
		/// its ref arguments.
		/// </summary>
		private static int Export(BPAServerDataManager DataManager, string UserID, string ConstructID, string FileName)
		{
			ExportManager Exporter = new ExportManager();
			Exporter.DataManager = DataManager;
			Exporter.ExportHelper = new ServerHelper(DataManager);

			// Only the ID is set; every other user field keeps its constructor default.
			UserConstruct CurrentUser = new UserConstruct();
			CurrentUser.ID = UserID;
			PackageConstruct1100 Package = new PackageConstruct1100();
			string RecommendedName = string.Empty;
			string TypeName = string.Empty;
			List<string> NotExported = new List<string>();

			bool Exported = Exporter.ExportConstructs(new List<string> { ConstructID }, Package, CurrentUser, 0, ref RecommendedName, ref TypeName, ref NotExported);
			// The package is written whatever ExportConstructs returned, and Flush comes after the
			// write, so a file error throws before the store is flushed.
			File.WriteAllText(FileName, Package.SerializeToXml());
			DataManager.Flush();

			Console.WriteLine("{0} {1} \"{2}\" to {3}", Exported ? "Exported" : "Could not export", TypeName, RecommendedName, FileName);
			foreach (string Name in NotExported)
				Console.WriteLine("  not exported: {0}", Name);
			return Exported ? 0 : 2;
		}

		/// <summary>
		/// Imports one package file into FolderID in two passes: the first ImportPackages call
		/// reports conflicts, and if it succeeds the same request is sent again carrying a
		/// resolution for each one. Each call gets a new GUID string as its third argument.
		/// </summary>
		private static int Import(BPAServerDataManager DataManager, string UserID, string FileName, string FolderID)
		{
			ServerHelper Helper = new ServerHelper(DataManager);
			ImportManager Importer = new ImportManager();
			Importer.DataManager = DataManager;
			Importer.ImportHelper = Helper;

			ImportPackagesRequest Request = new ImportPackagesRequest();
			Request.FolderID = FolderID;
			Request.FolderContentsType = ConstructType.Folder;
			// The whole file goes in as one XML string; only this one package is added.
			Request.PackagesXml.Add(File.ReadAllText(FileName));

			ImportPackagesResponse Response = Importer.ImportPackages(Request, UserID, Guid.NewGuid().ToString());
			foreach (ImportConflict Conflict in Response.ImportConflicts)
			{
				// NoConflict entries are skipped and keep their resolution unchanged.
				if (Conflict.ConflictType == ImportConflictType.NoConflict)
					continue;
				Console.WriteLine("Conflict {0}: {1} -> {2}", Conflict.ConflictType, Conflict.ImportedObjectInfo.Name, Conflict.NewName);
				Conflict.ResolutionType = ConflictResolutionType.RenameAllRemainingConflictingItems;
			}

			// A failed first pass is not retried; its response, with its error text, is what gets
			// reported.
			if (Response.ResponseResult)
			{
				Request.ImportConflicts = Response.ImportConflicts;
				Response = Importer.ImportPackages(Request, UserID, Guid.NewGuid().ToString());
			}
			DataManager.Flush();

			// The ternary picks the format string: success prints argument {0}, the folder ID,
			// failure prints argument {1}, the error text, so both are passed in every case.
			Console.WriteLine(Response.ResponseResult ? "Imported into {0}" : "Import failed: {1}", FolderID, Response.ResponseErrorText);
			if (Response.SanitizedTasks != string.Empty)
				Console.WriteLine("  credentials removed from: {0}", Response.SanitizedTasks);
			return Response.ResponseResult ? 0 : 2;
		}

		/// <summary>
		/// Returns 2 only when the destination cannot be reached; otherwise it creates missing
		/// tables, runs the migration for the source version and returns 0.
		/// </summary>
		private static int Migrate(int Version, DataStoreType SourceType, string SourceConnection, DataStoreType DestinationType, string DestinationConnection)
		{
			bool CouldConnect = false;
			bool TablesExist = false;
			MigrationManager.QueryDoTablesExist(DestinationType, DestinationConnection, ref CouldConnect, ref TablesExist);
			if (!CouldConnect)
			{
				Console.Error.WriteLine("Cannot connect to the destination datastore.");
				return 2;
			}
			if (!TablesExist)
				MigrationManager.CreateDatabaseTables(DestinationType, DestinationConnection);

			MigrationManager Migration = new MigrationManager();
			// Handlers are attached before the migration call so its progress is printed as a
			// label and a count such as 3/40.
			Migration.OnConstructUpgraded += (Label, Current, Maximum) => Console.WriteLine("Upgraded {0}: {1}/{2}", Label, Current, Maximum);
			Migration.OnConstructMigrated += (Label, Current, Maximum) => Console.WriteLine("Migrated {0}: {1}/{2}", Label, Current, Maximum);
			switch (Version)
			{
				case 7:
					Migration.MigrateFromSourceDatastore7ToDestinationDatastore11(SourceType, SourceConnection, DestinationType, DestinationConnection);
					break;
				case 8:
					Migration.MigrateFromSourceDatastore8ToDestinationDatastore11(SourceType, SourceConnection, DestinationType, DestinationConnection);
					break;
				case 9:
					Migration.MigrateFromSourceDatastore9ToDestinationDatastore11(SourceType, SourceConnection, DestinationType, DestinationConnection);
					break;
				case 10:
					Migration.MigrateFromSourceDatastore10ToDestinationDatastore11(SourceType, SourceConnection, DestinationType, DestinationConnection);
					break;
				// Any other version, 11 or a value such as 6 alike, takes the 11-to-11 path.
				default:
					Migration.MigrateFromSourceDatastore11ToDestinationDatastore11(SourceType, SourceConnection, DestinationType, DestinationConnection);
					break;
			}
			return 0;
		}
	}
}
