/*
 * Upgrades stored automation data to v11 form. It reads folders, tasks, workflows, triggers,
 * users, permissions, events and related records from a datastore of schema version 7 through 11.
 * It holds the results in per-type dictionaries on the instance and writes them into a v11
 * destination datastore. Each public MigrateFromSourceDatastoreN entry point runs two steps in
 * order: MigrateFromSourceDatastore loads the tables selected by a bit field and walks each item
 * up the conversion chain one version at a time, then CommitToDestinationDatastore11 inserts
 * everything held. Task AML is rewritten in parallel batches by an external executable, throttled
 * by the nested TaskQueue. Progress goes out through four events, per-table timings go to the
 * Windows event log, and static helpers test connections, build connection strings, and clear,
 * create or probe tables.
 */
using AutoMate.BPAServer.DataManager.v7;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;
#pragma warning disable 618
#pragma warning disable 436

namespace AutoMate.BPAServer.Migration.v11
	{
	/// <summary>
	/// Provides utility functions for migrating information to V11 style.
	/// 
	/// v7.0 to v11 Migration Example Code:
	/// 
	/// MigrationManager theMigrationManager = new MigrationManager();
	/// theMigrationManager.MigrateFromSourceDatastore7ToDestinationDatastore11(DataStoreType.Jet4, SourceConnectionString, DataStoreType.Odp, DestinationConnectionString);
	/// </summary>
	public class MigrationManager
		{
		/// <summary>
		/// Event log source name used for the per-table timing summaries written at the end of both
		/// migration steps, and for the per-file warnings raised while the external task converter
		/// runs.
		/// </summary>
		private const string EVENTLOGSOURCE = "Automate Enterprise 2022 Migration";
		/// <summary>
		/// Result codes for the AML conversion step, reachable from text through ParseEnum. Values
		/// 0 to 7 are consecutive, while Canceled sits apart at 99, so a maintainer adding members
		/// must not assume the range is contiguous.
		/// </summary>
		private enum AML3ConversionResult
			{
			Success = 0,
			UnknownError = 1,
			FileDoesNotExist = 2,
			OutputFileError = 3,
			Failure = 4,
			BadPassword = 5,
			InvalidParameter = 6,
			InvalidFormat = 7,
			Canceled = 99
			}

		/// <summary>
		/// Returns the live dictionary, not a copy, so anything a caller adds or removes here
		/// changes what CommitToDestinationDatastore11 inserts. Keys are folder IDs, and besides
		/// the source folders it also holds the per-user folders created while users are upgraded.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.FolderConstruct> Folders { get { return m_Folders; } }
		/// <summary>
		/// Keyed by workflow ID; filled only when the Workflows bit is set in the field passed to
		/// MigrateFromSourceDatastore.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.WorkFlowConstruct> Workflows { get { return m_Workflows; } }
		/// <summary>
		/// Keyed by task ID. After the upgrade step each entry's AML holds the text read back from
		/// its temporary file after the external converter ran, not the text produced by the
		/// in-memory conversion.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.TaskConstruct> Tasks { get { return m_Tasks; } }
		/// <summary>
		/// Keyed by trigger ID; these are the records read from the source as the Condition
		/// construct type in v7 through v9 and as Trigger in v10 and v11.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.TriggerConstruct> Triggers { get { return m_Triggers; } }
		public Dictionary<string, AutoMate.Constructs.v11.ProcessConstruct> Processes { get { return m_Processes; } }
		/// <summary>
		/// Keyed by agent ID, in the same live-dictionary style as the other exposed collections.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.AgentConstruct> Agents { get { return m_Agents; } }
		public Dictionary<string, AutoMate.Constructs.v11.AgentGroupConstruct> AgentGroups { get { return m_AgentGroups; } }
		/// <summary>
		/// Keyed by user ID. Users other than one fixed ID may have had their four folder IDs
		/// filled in during the upgrade if the source left them blank.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.UserConstruct> Users { get { return m_Users; } }
		public Dictionary<string, AutoMate.Constructs.v11.UserGroupConstruct> UserGroups { get { return m_UserGroups; } }

		/// <summary>
		/// Keyed by the owning item's ParentID rather than the properties record's own ID, so at
		/// most one properties record per parent is kept; records with a blank ParentID are never
		/// stored.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.AgentPropertiesConstruct> AgentProperties { get { return m_AgentProperties; } }
		/// <summary>
		/// Keyed by ParentID like AgentProperties; a second record for the same parent makes
		/// Dictionary.Add throw during the upgrade.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.WorkflowPropertiesConstruct> WorkflowProperties { get { return m_WorkflowProperties; } }
		/// <summary>
		/// Keyed by ParentID; when the source holds several records for one parent, only the first
		/// one met is kept and the rest are dropped silently.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.TaskPropertiesConstruct> TaskProperties { get { return m_TaskProperties; } }
		/// <summary>
		/// Keyed by ParentID; when duplicates exist for a parent, the record with the latest
		/// ModifiedOn wins, as traced in the WorkflowItemProperties upgrade region.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.WorkflowItemPropertiesConstruct> WorkflowItemProperties { get { return m_WorkflowItemProperties; } }
		/// <summary>
		/// Outer Dictionary Key (ObjectID), Inner Dictionary Key (GroupID)
		/// </summary>
		public Dictionary<string, Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct>> ItemPermissions { get { return m_ItemPermissions; } }
		/// <summary>
		/// Keyed by GroupID, so each group owns one system permissions record; a duplicate GroupID
		/// in the source makes Add throw.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.SystemPermissionsConstruct> SystemPermissions { get { return m_SystemPermissions; } }
		/// <summary>
		/// Keyed by GroupID, and only ever filled from v10 or v11 sources.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.ApiPermissionsConstruct> ApiPermissions { get { return m_ApiPermissions; } }
		/// <summary>
		/// Keyed by event ID; filled by reading every execution event with an empty where clause.
		/// </summary>
		public Dictionary<string, AutoMate.Constructs.v11.ExecutionEventConstruct> ExecutionEvents { get { return m_ExecutionEvents; } }
		public Dictionary<string, AutoMate.Constructs.v11.GeneralEventConstruct> GeneralEvents { get { return m_GeneralEvents; } }
		/// <summary>
		/// Single record, null until MigrateFromSourceDatastore has run the server properties
		/// region; a v7 source always produces one, later sources only when the ServerProperties
		/// bit was set.
		/// </summary>
		public AutoMate.Constructs.v11.ServerPropertiesConstruct ServerProperties { get { return m_ServerProperties; } }
        /// <summary>
        /// Keyed by InstanceID rather than a general ID; only v10 and v11 sources provide
        /// instances.
        /// </summary>
        public Dictionary<string, AutoMate.Constructs.v11.InstanceConstruct> Instances { get { return m_Instances; } }
        /// <summary>
        /// Keyed by credential Name, not ID, so two credentials with the same name cannot both be
        /// held; only v11 sources provide them.
        /// </summary>
        public Dictionary<string, AutoMate.Constructs.v11.CredentialConstruct> Credentials { get { return m_Credentials; } }
        /// <summary>
        /// Keyed by Name like Credentials, and likewise only filled from v11 sources.
        /// </summary>
        public Dictionary<string, AutoMate.Constructs.v11.VaultConnectionConstruct> VaultConnections { get { return m_VaultConnections; } }

		#region Progress Fired Events and Delegates
		/// <summary>
		/// Progress callback signature. CurrentCount is normally one-based and equal to MaxCount on
		/// the last item, but the task phase also reports a count of zero when external conversion
		/// begins.
		/// </summary>
		public delegate void OnConstructMigratedEvent(string Label, int CurrentCount, int MaxCount);
		public delegate void OnConstructUpgradedEvent(string Label, int CurrentCount, int MaxCount);
		/// <summary>
		/// Raised once at the end of CommitToDestinationDatastore11, after the destination data
		/// manager has been flushed.
		/// </summary>
		public delegate void OnMigratingFinishedEvent();
		/// <summary>
		/// Raised once at the end of MigrateFromSourceDatastore, after the timing summary is logged
		/// and before any destination write begins.
		/// </summary>
		public delegate void OnUpgradingFinishedEvent();

		/// <summary>
		/// Occurs when an item is migrated from one datastore to another
		/// </summary>
		public event OnConstructMigratedEvent OnConstructMigrated;
		/// <summary>
		/// Occurs when the migration process is complete
		/// </summary>
		public event OnMigratingFinishedEvent OnMigratingFinished;
		/// <summary>
		/// Occurs when an item is upgraded from v7 to v11
		/// </summary>
		public event OnConstructUpgradedEvent OnConstructUpgraded;
		/// <summary>
		/// Occurs when the upgrading process is complete
		/// </summary>
		public event OnUpgradingFinishedEvent OnUpgradingFinished;

        /// <summary>
        /// Gets a value indicating whether a connection to the specified database can be made
        /// </summary>
        /// <param name="CurrentDataStoreType">automate server primary data-store type (from ServerPropertiesManager)</param>
        /// <param name="CurrentConnectionString">automate server primary data-store connection string (from ServerPropertiesManager)</param>
        /// <param name="ShowDialog">show dialog with success or failure</param>
        /// <returns></returns>
        [Obsolete("Use TestDataStoreConnection with DataStoreType parameter")]
        public static bool TestDataStoreConnection(AutoMate.Constructs.v11.DataStoreType CurrentDataStoreType, string CurrentConnectionString, bool ShowDialog)
            {
            // Stays false unless the integer overload reports a successful open.
            bool RetVal = false;

            // The enum is cast to int and cast back to the enum inside the other overload, so both
            // overloads reach the same GetConnectionByType call with the same value.
            RetVal = TestDataStoreConnection((int)CurrentDataStoreType, CurrentConnectionString, ShowDialog);

            return RetVal;
            }
        /// <summary>
        /// Gets a value indicating whether a connection to the specified database can be made
        /// </summary>
        /// <param name="CurrentDataStoreType">automate server primary data-store type (from ServerPropertiesManager)</param>
        /// <param name="CurrentConnectionString">automate server primary data-store connection string (from ServerPropertiesManager)</param>
        /// <param name="ShowDailog">show dialog with success or failure</param>
        /// <returns></returns>
        public static bool TestDataStoreConnection(int CurrentDataStoreType, string CurrentConnectionString, bool ShowDailog)
            {
            // Becomes true only after Open succeeds; every failure path leaves it false.
            bool RetVal = false;
            System.Data.Common.DbConnection Connection = null;

            try
                {
                // Builds a provider-specific connection without opening it. If this throws, for
                // example on a malformed connection string, the method returns false at once and
                // never attempts Open.
                Connection = AutoMate.BPAServer.DataManager.v11.BPAServerDataManager.GetConnectionByType((AutoMate.Constructs.v11.DataStoreType)CurrentDataStoreType, CurrentConnectionString);
                }
            catch (Exception)
                {
                // With ShowDailog false the method is silent and the boolean return value is the
                // only report of failure.
                if (ShowDailog)
                    {
                    // The message shows the whole connection string, including any password it
                    // contains, followed by padding spaces that widen the dialog.
                    string Message = CurrentConnectionString + "\n\nConnection failed.         ";
                    System.Windows.Forms.MessageBox.Show(Message,
                        "Testing datastore connection",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);
                    }

                // Returns early here because Connection is still null and the open-and-close block
                // below would have nothing to work on.
                return RetVal;
                }

            try
                {
                // The actual reachability test: credentials, server name and network are only
                // checked when the provider opens the connection.
                Connection.Open();

                if (ShowDailog)
                    {
                    string Message = CurrentConnectionString + "\n\nConnection successful.         ";
                    System.Windows.Forms.MessageBox.Show(Message,
                        "Testing datastore connection",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }

                // Set after the optional dialog, so a dialog that throws would route to the
                // failure catch and leave the result false.
                RetVal = true;
                }
            catch (Exception)
                {
                if (ShowDailog)
                    {
                    string Message = CurrentConnectionString + "\n\nConnection failed.         ";
                    System.Windows.Forms.MessageBox.Show(Message,
                        "Testing datastore connection",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            finally
                {
                // Runs on success and failure alike; the state check avoids closing a connection
                // that never opened.
                if (Connection != null)
                    {
                    if (Connection.State == System.Data.ConnectionState.Open)
                        Connection.Close();
                    }
                }

            return RetVal;
            }
        /// <summary>
        /// Gets a data-store connection string for a given v11 DataStoreType, SqlServer authentication (bool), server, database, username, and password.
        /// </summary>
        /// <param name="DataStoreType">AutoMate.Constructs.v11.DataStoreType.SqlServer, MySql or Odp</param>
        /// <param name="SqlAuth">For SqlServer DataStore, SQL authentication instead of Windows</param>
        /// <param name="Server">Server (if using SqlServer or MySql)</param>
        /// <param name="Database">Database (if using SqlServer or MySql)</param>
        /// <param name="Username">Username (if using SqlServer or MySql)</param>
        /// <param name="Password">Password (if using SqlServer or MySql)</param>
        /// <returns></returns>
        public static string BuildConnectionString(AutoMate.Constructs.v11.DataStoreType DataStoreType, bool SqlAuth, string Server, string Database, string Username, string Password)
            {
            // Remains empty for any DataStoreType not listed below, such as OleDb, Jet4 or
            // VistaDB, so callers receive an empty string rather than an exception for those
            // types.
            string RetVal = string.Empty;

            // Maps the enum onto the integer codes used by the other overload: SqlServer to 0,
            // MySql to 1, Odp to 2.
            switch (DataStoreType)
                {
                case AutoMate.Constructs.v11.DataStoreType.SqlServer:
                    RetVal = BuildConnectionString(0, SqlAuth, Server, Database, Username, Password);
                    break;
                case AutoMate.Constructs.v11.DataStoreType.MySql:
                    RetVal = BuildConnectionString(1, SqlAuth, Server, Database, Username, Password);
                    break;
                case AutoMate.Constructs.v11.DataStoreType.Odp:
                    RetVal = BuildConnectionString(2, SqlAuth, Server, Database, Username, Password);
                    break;
                }

            return RetVal;
            }
        /// <summary>
        /// Gets a data-store connection string for a given v11 DataStoreType, SqlServer authentication (bool), server, database, username, and password.
        /// </summary>
        /// <param name="DataStoreType">0 = SqlServer, 1 = MySql, 2 = Odp OLE DB</param>
        /// <param name="SqlAuth">For SqlServer DataStore, SQL authentication instead of Windows</param>
        /// <param name="Server">Server (if using SqlServer or MySql)</param>
        /// <param name="Database">Database (if using SqlServer or MySql)</param>
        /// <param name="Username">Username (if using SqlServer or MySql)</param>
        /// <param name="Password">Password (if using SqlServer or MySql)</param>
        /// <returns></returns>
        public static string BuildConnectionString(int DataStoreType, bool SqlAuth, string Server, string Database, string Username, string Password)
            {
            // Returned unchanged for any code other than 0, 1 or 2.
            string RetVal = string.Empty;

            // Every input string is passed through Trim, so a null Server, Database, Username or
            // Password raises NullReferenceException in the branches that use it.
            switch (DataStoreType)
                {
                case 0:
                    // Example: SqlAuth true with Server " srv ", Database "db", Username "u",
                    // Password "p" gives "Data Source=srv;Initial Catalog=db;User
                    // ID=u;Password=p;", with the surrounding spaces removed.
                    if (SqlAuth)
                        {
                        RetVal = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};", Server.Trim(), Database.Trim(), Username.Trim(), Password.Trim());
                        }
                    else
                        {
                        // Windows authentication form: Username and Password are ignored, though
                        // Password is still not read here, so nulls for those two are harmless in
                        // this branch.
                        RetVal = string.Format(@"Data Source={0};Initial Catalog={1};Integrated Security = SSPI;", Server.Trim(), Database.Trim());
                        }
                    break;
                case 1:
                    // The MySql branch picks its format by whether the trimmed password is empty,
                    // leaving out the Pwd key entirely when there is no password.
                    if (Password.Trim() != string.Empty)
                        RetVal = string.Format("Server={0};Database={1};Uid={2};Pwd={3};CharSet=utf8;", Server.Trim(), Database.Trim(), Username.Trim(), Password.Trim());
                    else
                        RetVal = string.Format("Server={0};Database={1};Uid={2};CharSet=utf8;", Server.Trim(), Database.Trim(), Username.Trim());
                    // This second pair of assignments decides the value returned for MySql: the
                    // Host= form with CharSet=utf8 and Found Rows=true, with or without Pwd.
                    // Example: "h", "db", "u", "" gives
                    // "Host=h;Database=db;Uid=u;CharSet=utf8;Found Rows=true;".
                    if (Password.Trim() != string.Empty)
                        RetVal = string.Format("Host={0};Database={1};Uid={2};Pwd={3};CharSet=utf8;Found Rows=true;", Server.Trim(), Database.Trim(), Username.Trim(), Password.Trim());
                    else
                        RetVal = string.Format("Host={0};Database={1};Uid={2};CharSet=utf8;Found Rows=true;", Server.Trim(), Database.Trim(), Username.Trim());
                    break;
                case 2:
                    // The Odp form takes Server as the data source and ignores Database; an empty
                    // password still produces a PASSWORD= key with no value.
                    RetVal = string.Format("DATA SOURCE={0};USER ID={1};PASSWORD={2};PERSIST SECURITY INFO=True;", Server.Trim(), Username.Trim(), Password.Trim());
                    break;
                }

            return RetVal;
            }
        /// <summary>
        /// Truncates all of the database tables (using the specified DataStoreType and database connection string).
        /// </summary>
        /// <param name="theDataStoreType"></param>
        /// <param name="ConnectionString"></param>
        public static void ClearDatabaseTables(AutoMate.Constructs.v11.DataStoreType theDataStoreType, string ConnectionString)
            {
            // Dispatches to the matching table-clearing routine; Jet4, VistaDB and any other type
            // fall through and nothing is cleared.
            switch (theDataStoreType)
                {
                case AutoMate.Constructs.v11.DataStoreType.OleDb:
                    AutoMate.Utilities.Database.DatabaseManager.ClearTablesViaOleDb(ConnectionString);
                    break;
                case AutoMate.Constructs.v11.DataStoreType.SqlServer:
                    AutoMate.Utilities.Database.DatabaseManager.ClearTablesViaSQL(ConnectionString);
                    break;
                case AutoMate.Constructs.v11.DataStoreType.MySql:
                    AutoMate.Utilities.Database.DatabaseManager.ClearTablesViaMySql(ConnectionString);
                    break;
                case AutoMate.Constructs.v11.DataStoreType.Odp:
                    AutoMate.Utilities.Database.DatabaseManager.ClearTablesViaODP(ConnectionString);
                    break;
                }
            }
        /// <summary>
        /// Creates all of the database tables (using the specified DataStoreType and database connection string).
        /// </summary>
        /// <param name="theDataStoreType"></param>
        /// <param name="ConnectionString"></param>
        public static void CreateDatabaseTables(AutoMate.Constructs.v11.DataStoreType theDataStoreType, string ConnectionString)
            {
            try
                {
                // Same dispatch as ClearDatabaseTables; types without a case create nothing and
                // return normally.
                switch (theDataStoreType)
                    {
                    case AutoMate.Constructs.v11.DataStoreType.OleDb:
                        AutoMate.Utilities.Database.DatabaseManager.CreateTablesViaOleDb(ConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.SqlServer:
                        AutoMate.Utilities.Database.DatabaseManager.CreateTablesViaSQL(ConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.MySql:
                        AutoMate.Utilities.Database.DatabaseManager.CreateTablesViaMySql(ConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.Odp:
                        AutoMate.Utilities.Database.DatabaseManager.CreateTablesViaODP(ConnectionString);
                        break;
                    }
                }
            catch (Exception Exc)
                {
                throw;
                }
            }
        /// <summary>
        /// Queries the given datastore to determine if the datastore is currently correct
        /// for the automate server to startup using it.  If the tables do not exist or if
        /// the tables are an older version, it will return false.
        /// </summary>
        /// <param name="theDataStoreType"></param>
        /// <param name="theConnectionString"></param>
        /// <param name="CouldConnectToDatastore"></param>
        /// <param name="DoTablesExist"></param>
        public static void QueryDoTablesExist(AutoMate.Constructs.v11.DataStoreType theDataStoreType,
            string theConnectionString,
            ref bool CouldConnectToDatastore,
            ref bool DoTablesExist)
            {
            // Only CouldConnectToDatastore is reset on entry. DoTablesExist keeps whatever the
            // caller passed in unless a branch below assigns it, so callers should initialise it
            // before the call.
            CouldConnectToDatastore = false;
            System.Data.Common.DbConnection Connection = null;

            // Created before the switch for every type, so a GetConnectionByType failure
            // propagates to the caller instead of being turned into false flags.
            Connection = AutoMate.BPAServer.DataManager.v11.BPAServerDataManager.GetConnectionByType(theDataStoreType, theConnectionString);

            switch (theDataStoreType)
                {
                case AutoMate.Constructs.v11.DataStoreType.OleDb:
                case AutoMate.Constructs.v11.DataStoreType.SqlServer:
                case AutoMate.Constructs.v11.DataStoreType.MySql:
                case AutoMate.Constructs.v11.DataStoreType.Odp:
                    try
                        {
                        // An open failure is caught and reported only through
                        // CouldConnectToDatastore; the table check below is then skipped and the
                        // connection is not used again.
                        Connection.Open();
                        CouldConnectToDatastore = true;
                        }
                    catch (Exception)
                        {
                        CouldConnectToDatastore = false;
                        }

                    if (CouldConnectToDatastore)
                        {
                        // Selecting from bpasystem is the existence probe: any successful
                        // execution counts as the tables being present.
                        string SchemaVersionQuery = "SELECT SchemaVersion FROM bpasystem";
                        // In standard SQL, double-quoted identifiers are matched case-sensitively,
                        // so the Odp form names the column and table exactly as written.
                        if (theDataStoreType == AutoMate.Constructs.v11.DataStoreType.Odp) SchemaVersionQuery = "SELECT \"SchemaVersion\" FROM \"bpasystem\"";

                        try
                            {
                            System.Data.Common.DbCommand cmd = Connection.CreateCommand();
                            cmd.Connection = Connection;
                            cmd.CommandText = SchemaVersionQuery;
                            // The returned value is not compared with anything; success of
                            // ExecuteScalar alone sets DoTablesExist, and any exception, such as a
                            // missing table, sets it false.
                            var SchemaVersion = cmd.ExecuteScalar();
                            DoTablesExist = true;
                            }
                        catch (Exception)
                            {
                            DoTablesExist = false;
                            }
                        finally
                            {
                            // Closes the connection opened above whether or not the query
                            // succeeded.
                            if (Connection != null)
                                {
                                if (Connection.State == System.Data.ConnectionState.Open)
                                    Connection.Close();
                                }
                            }
                        }
                    break;
                // VistaDB is probed through the v7 data manager instead of a raw DbConnection.
                // Both flags are set true only if loading the adapter and reading the system
                // construct both succeed.
                case AutoMate.Constructs.v11.DataStoreType.VistaDB:
                    try
                        {
                        AutoMate.BPAServer.DataManager.v7.BPAServerDataManager theDataManager = new AutoMate.BPAServer.DataManager.v7.BPAServerDataManager(AutoMate.BPAServer.DataManager.v7.ServerType.Hub);
                        theDataManager.LoadVistaDbDataAdapter(theConnectionString);
                        // The construct itself is not examined; completing the read is what proves
                        // the datastore is usable.
                        AutoMate.Constructs.v7.BPASystemConstruct SystemConstruct = theDataManager.GetBPASystemConstruct();
                        theDataManager.UnloadDataAdapter();
                        // Reached only after every call above succeeded. On any exception both
                        // flags keep their earlier values: CouldConnectToDatastore false from the
                        // reset, DoTablesExist as passed in.
                        CouldConnectToDatastore = true;
                        DoTablesExist = true;
                        }
                    catch (Exception Exc)
                        {
                        }
                    break;

                }

            return;
            }
        #endregion

        /// <summary>
        /// Each Raise helper checks for subscribers before invoking, so the migration runs the same
        /// with or without listeners.
        /// </summary>
        private void	RaiseOnConstructUpgraded(string Label, int CurrentCount, int MaxCount)
            {
            if (OnConstructUpgraded != null)
                OnConstructUpgraded(Label, CurrentCount, MaxCount);
            }
        private void	RaiseOnUpgradingFinished()
            {
            if (OnUpgradingFinished != null)
                OnUpgradingFinished();
            }

        /// <summary>
        /// Used only by CommitToDestinationDatastore11, while the upgrade step reports through
        /// RaiseOnConstructUpgraded; a listener that wants both phases must subscribe to both
        /// events.
        /// </summary>
        private void	RaiseOnConstructMigrated(string Label, int CurrentCount, int MaxCount)
            {
            if (OnConstructMigrated != null)
                OnConstructMigrated(Label, CurrentCount, MaxCount);
            }
        private void	RaiseOnMigratingFinished()
            {
            if (OnMigratingFinished != null)
                OnMigratingFinished();
            }

        /// <summary>
        /// Returns PreferredName as given without looking at ParentID or the construct type, so
        /// each folder created for a user is named exactly after that user.
        /// </summary>
        private string FindLocallyUniqueName(string ParentID, string PreferredName, AutoMate.Constructs.v11.ConstructType theConstructType)
            {
            string PossibleName = PreferredName;

            return PossibleName;
            }

        #region Bit Field Explanation
        /// <summary>
        /// Explanation of bit field used to manage which tables to migrate from v7 to latest schema.
        ///                     Value       Decimal     Shifter
        /// FoldersTable        0x00000001  1           1 << 0
        /// TasksTable          0x00000002  2           1 << 1
        /// ProcessesTable      0x00000004  4           1 << 2
        /// WorkFlowsTable      0x00000008  8           1 << 3
        /// TriggersTable       0x00000010  16          1 << 4
        /// UsersTable          0x00000020  32          1 << 5
        /// UserGroupsTable     0x00000040  64          1 << 6
        /// AgentsTable         0x00000080  128         1 << 7
        /// AgentGroupsTable    0x00000100  256         1 << 8
        /// AgentPropertiesTable   0x00000200  512         1 << 9
        /// WorkflowPropertiesTable   0x00000400  1024        1 << 10
        /// TaskPropertiesTable 0x00000800  2048        1 << 11
        /// ItemPermissionsTable   0x00001000  4096        1 << 12
        /// SystemPermissionsTable 0x00002000  8192        1 << 13
        /// GeneralEventsTable  0x00004000  16384       1 << 14
        /// ExecutionEventsTable   0x00008000  32768       1 << 15
        /// WorkflowItemPropertiesTable  0x00010000  65536       1 << 16
        /// ServerPropertiesTable  0x00020000  131072      1 << 17
        /// ExclusionPeriodsTable  0x00040000  262144      1 << 18
        /// ApiPermissionsTable    0x00080000  524288      1 << 19
        /// InstancesTable         0x00100000  1048576     1 << 20
        /// CredentialsTable       0x00200000  2097152     1 << 21
        /// VaultConnectionsTable  0x00400000  4194304     1 << 22
        /// </summary>
        #endregion
        /// <summary>
        /// Sets all of the table migration bit fields for use in MigrateFromSourceDatastore7xxx methods.
        /// </summary>
        /// <returns></returns>
        public UInt64 SetAllTables()
            {
            // Adding the flags works as a bitwise OR only while each Tables member is a distinct
            // single bit. Adding the same member twice would carry into the next bit and select a
            // different table.
            UInt64 BitFieldOfTablesToTransfer = 0;

            BitFieldOfTablesToTransfer += (UInt64)Tables.AgentGroups;
            BitFieldOfTablesToTransfer += (UInt64)Tables.AgentProperties;
            BitFieldOfTablesToTransfer += (UInt64)Tables.Agents;
            // Exclusions are included here, although the upgrade step only reads exclusion periods
            // from v9 and later sources.
            BitFieldOfTablesToTransfer += (UInt64)Tables.Exclusions;
            BitFieldOfTablesToTransfer += (UInt64)Tables.ExecutionEvents;

            BitFieldOfTablesToTransfer += (UInt64)Tables.Folders;

            BitFieldOfTablesToTransfer += (UInt64)Tables.GeneralEvents;
            BitFieldOfTablesToTransfer += (UInt64)Tables.ItemPermissions;
            BitFieldOfTablesToTransfer += (UInt64)Tables.Processes;
            BitFieldOfTablesToTransfer += (UInt64)Tables.SystemPermissions;
            BitFieldOfTablesToTransfer += (UInt64)Tables.TaskProperties;
            BitFieldOfTablesToTransfer += (UInt64)Tables.Tasks;
            BitFieldOfTablesToTransfer += (UInt64)Tables.Triggers;
            BitFieldOfTablesToTransfer += (UInt64)Tables.UserGroups;
            BitFieldOfTablesToTransfer += (UInt64)Tables.Users;
            BitFieldOfTablesToTransfer += (UInt64)Tables.WorkflowItemProperties;
            BitFieldOfTablesToTransfer += (UInt64)Tables.WorkflowProperties;
            BitFieldOfTablesToTransfer += (UInt64)Tables.Workflows;
            // Including ServerProperties makes v8 to v11 sources read their server properties; a
            // v7 source produces server properties whether or not this bit is set.
            BitFieldOfTablesToTransfer += (UInt64)Tables.ServerProperties;
            BitFieldOfTablesToTransfer += (UInt64)Tables.ApiPermissions;
            BitFieldOfTablesToTransfer += (UInt64)Tables.Instances;
            BitFieldOfTablesToTransfer += (UInt64)Tables.Credentials;
            BitFieldOfTablesToTransfer += (UInt64)Tables.VaultConnections;

            return BitFieldOfTablesToTransfer;
            }

        private AML3ConversionResult ParseEnum(string intEnumValue)
            {
            // Starts at 1, the UnknownError code, which is also the value used when parsing fails.
            int IntVal = 1;
            // Example: "5" gives 5, which is BadPassword; "abc" or "" fails TryParse and gives 1,
            // UnknownError; "42" parses and is cast to an AML3ConversionResult value that has no
            // named member.
            if (!int.TryParse(intEnumValue, out IntVal)) IntVal = 1;
            // The cast is unchecked against the enum's members, so callers comparing the result
            // must allow for unnamed values.
            return (AML3ConversionResult)IntVal;
            }


        /// <summary>
        /// Step 1 of migration from source to destination datastores.
        /// </summary>
        /// <param name="SourceConnectionString"></param>
        /// <param name="BitFieldOfTablesToTransfer"></param>
        public void MigrateFromSourceDatastore(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType,
            string SourceConnectionString,
            int SourceDataStoreVersion,
            UInt64 BitFieldOfTablesToTransfer,
            bool ConvertAml,
            object BPA7ServerProperties)
            {
            // These hold the raw source-version objects. For v7 to v9 most are filled as ArrayList
            // copies; for v10 and v11 they are the collections returned by the data manager, or
            // stay null when a table's bit is clear.
            ICollection SystemFolders = null;
            ICollection SystemTasks = null;
            ICollection SystemProcesses = null;
            ICollection SystemWorkflows = null;
            ICollection SystemTriggers = null;
            ICollection SystemUsers = null;
            ICollection SystemUserGroups = null;
            ICollection SystemAgents = null;
            ICollection SystemAgentGroups = null;
            ICollection SystemAgentProperties = null;
            ICollection SystemWorkflowProperties = null;
            ICollection SystemTaskProperties = null;
            ICollection SystemItemPermissions = null;
            ICollection SystemSystemPermissions = null;
            ICollection SystemGeneralEvents = null;
            ICollection SystemExecutionEvents = null;
            // Typed as object because the source type differs by version; it is cast to the
            // version's server properties type in the server properties region.
            object SystemServerProperties = null;
            ICollection SystemExclusionPeriods = null;
            ICollection SystemApiPermission = null;
            ICollection SystemInstances = null;
            ICollection SystemCredentials = null;
            ICollection SystemVaultConnections = null;
            ICollection SystemWorkflowItemProperties = null;

            // Exactly one of the five version blocks runs. The entry points in this class pass
            // only 7 through 11; any other value loads nothing.
            if (SourceDataStoreVersion == 7)
                {
                #region v7
                // A v7 data manager configured as a Hub server reads the source; its adapter must
                // be loaded by the switch below before any Get call.
                AutoMate.BPAServer.DataManager.v7.BPAServerDataManager DataManager = new AutoMate.BPAServer.DataManager.v7.BPAServerDataManager(AutoMate.BPAServer.DataManager.v7.ServerType.Hub);

                // Jet4 and OleDb share the OLE DB adapter, and only the v7 block accepts VistaDB.
                // An unlisted type loads no adapter and the reads below depend on the data
                // manager's behaviour in that state.
                switch (SourceDataStoreType)
                    {
                    case AutoMate.Constructs.v11.DataStoreType.Jet4:
                    case AutoMate.Constructs.v11.DataStoreType.OleDb:
                        DataManager.LoadOleDbDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.SqlServer:
                        DataManager.LoadSQLDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.MySql:
                        DataManager.LoadMySQLDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.Odp:
                        DataManager.LoadODPDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.VistaDB:
                        DataManager.LoadVistaDbDataAdapter(SourceConnectionString);
                        break;
                    }

                // Reused for every table; each GetAllConstructs call replaces it before its items
                // are copied out.
                AutoMate.Constructs.v7.ConstructCollection v7Constructs = null;

                // Each v7 list is created even when its bit is clear, so later regions never meet
                // a null collection for these tables.
                SystemFolders = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Folders) != 0)
                    {
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.Folder);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemFolders as ArrayList).Add(v7Constructs[i]);
                    }

                SystemTasks = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Tasks) != 0)
                    {
                    // v7 tasks are read without their AML, so the loop fills each task's AML from
                    // the separately stored steps before adding it.
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.Task);

                    for (int i = 0; i < v7Constructs.Count; i++)
                        {
                        AutoMate.Constructs.v7.TaskConstruct tc = v7Constructs[i] as AutoMate.Constructs.v7.TaskConstruct;
                        // One GetSteps call per task; a task whose ID has no steps takes whatever
                        // GetSteps returns for that case.
                        tc.AML = DataManager.GetSteps(tc.ID);
                        (SystemTasks as ArrayList).Add(tc);
                        }
                    }

                SystemProcesses = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Processes) != 0)
                    {
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.Process);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemProcesses as ArrayList).Add(v7Constructs[i]);
                    }

                SystemWorkflows = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Workflows) != 0)
                    {
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.Workflow);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemWorkflows as ArrayList).Add(v7Constructs[i]);
                    }

                SystemTriggers = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Triggers) != 0)
                    {
                    // In v7 triggers are stored under the Condition construct type; the upgrade
                    // region later labels their progress as "Conditions".
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.Condition);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemTriggers as ArrayList).Add(v7Constructs[i]);
                    }

                SystemUsers = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Users) != 0)
                    {
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.User);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemUsers as ArrayList).Add(v7Constructs[i]);
                    }

                SystemUserGroups = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.UserGroups) != 0)
                    {
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.UserGroup);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemUserGroups as ArrayList).Add(v7Constructs[i]);
                    }

                SystemAgents = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Agents) != 0)
                    {
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.Agent);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemAgents as ArrayList).Add(v7Constructs[i]);
                    }

                SystemAgentGroups = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentGroups) != 0)
                    {
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.AgentGroup);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemAgentGroups as ArrayList).Add(v7Constructs[i]);
                    }

                SystemAgentProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentProperties) != 0)
                    {
                    // Agent properties are read under the ProcessProperties construct type.
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.ProcessProperties);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemAgentProperties as ArrayList).Add(v7Constructs[i]);
                    }

                SystemWorkflowProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowProperties) != 0)
                    {
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.WorkflowProperties);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemWorkflowProperties as ArrayList).Add(v7Constructs[i]);
                    }

                SystemTaskProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.TaskProperties) != 0)
                    {
                    v7Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v7.ConstructType.TaskProperties);
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemTaskProperties as ArrayList).Add(v7Constructs[i]);
                    }

                // Unlike the lists above, item permissions are assigned straight from the data
                // manager and stay null when this bit is clear; the ItemPermissions region is
                // gated by the same bit, so it never reads the null.
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ItemPermissions) != 0)
                    {
                    SystemItemPermissions = DataManager.GetAllItemPermissions();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.SystemPermissions) != 0)
                    {
                    SystemSystemPermissions = DataManager.GetAllSystemPermissions();
                    }

                SystemGeneralEvents = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.GeneralEvents) != 0)
                    {
                    // An empty where clause passed here reads every general event.
                    v7Constructs = DataManager.GetConstructsWithWhereClause(AutoMate.Constructs.v7.ConstructType.GeneralEvent, "");
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemGeneralEvents as ArrayList).Add(v7Constructs[i]);
                    }

                SystemExecutionEvents = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ExecutionEvents) != 0)
                    {
                    v7Constructs = DataManager.GetConstructsWithWhereClause(AutoMate.Constructs.v7.ConstructType.ExecutionEvent, "");
                    for (int i = 0; i < v7Constructs.Count; i++) (SystemExecutionEvents as ArrayList).Add(v7Constructs[i]);
                    }

                // v7 has no separate workflow item properties table, so this list stays empty and
                // the matching upgrade region loops zero times; v7 also leaves exclusions, API
                // permissions, instances, credentials and vault connections null.
                SystemWorkflowItemProperties = new ArrayList();
                // Server Properties
                SystemServerProperties = null;
                // The v7 block alone flushes its source data manager after reading.
                DataManager.Flush();
                #endregion
                }

            if (SourceDataStoreVersion == 8)
                {
                #region v8
                // v8 sources are read with the v8 data manager as a Hub, mirroring the v7 block.
                AutoMate.BPAServer.DataManager.v8.BPAServerDataManager DataManager = new AutoMate.BPAServer.DataManager.v8.BPAServerDataManager(AutoMate.BPAServer.DataManager.v8.ServerType.Hub);

                // The v8 block has no VistaDB case, so a VistaDB source here loads no adapter.
                switch (SourceDataStoreType)
                    {
                    case AutoMate.Constructs.v11.DataStoreType.Jet4:
                    case AutoMate.Constructs.v11.DataStoreType.OleDb:
                        DataManager.LoadOleDbDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.SqlServer:
                        DataManager.LoadSQLDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.MySql:
                        DataManager.LoadMySQLDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.Odp:
                        DataManager.LoadODPDataAdapter(SourceConnectionString);
                        break;
                    }

                AutoMate.Constructs.v8.ConstructCollection v8Constructs = null;

                SystemFolders = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Folders) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.Folder);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemFolders as ArrayList).Add(v8Constructs[i]);
                    }

                SystemTasks = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Tasks) != 0)
                    {
                    // v8 tasks are added as returned, without the separate GetSteps call the v7
                    // block makes.
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.Task);

                    for (int i = 0; i < v8Constructs.Count; i++)
                        {
                        // The as-cast yields null for any item that is not a v8 TaskConstruct, and
                        // that null is added to the list and reaches the task upgrade loop.
                        AutoMate.Constructs.v8.TaskConstruct tc = v8Constructs[i] as AutoMate.Constructs.v8.TaskConstruct;
                        (SystemTasks as ArrayList).Add(tc);
                        }
                    }

                SystemProcesses = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Processes) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.Process);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemProcesses as ArrayList).Add(v8Constructs[i]);
                    }

                SystemWorkflows = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Workflows) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.Workflow);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemWorkflows as ArrayList).Add(v8Constructs[i]);
                    }

                SystemTriggers = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Triggers) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.Condition);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemTriggers as ArrayList).Add(v8Constructs[i]);
                    }

                SystemUsers = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Users) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.User);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemUsers as ArrayList).Add(v8Constructs[i]);
                    }

                SystemUserGroups = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.UserGroups) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.UserGroup);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemUserGroups as ArrayList).Add(v8Constructs[i]);
                    }

                SystemAgents = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Agents) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.Agent);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemAgents as ArrayList).Add(v8Constructs[i]);
                    }

                SystemAgentGroups = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentGroups) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.AgentGroup);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemAgentGroups as ArrayList).Add(v8Constructs[i]);
                    }

                SystemAgentProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentProperties) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.ProcessProperties);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemAgentProperties as ArrayList).Add(v8Constructs[i]);
                    }

                SystemWorkflowProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowProperties) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.WorkflowProperties);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemWorkflowProperties as ArrayList).Add(v8Constructs[i]);
                    }

                // v8 is the first source version with its own workflow item properties table, read
                // here when its bit is set.
                SystemWorkflowItemProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowItemProperties) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.WorkflowItemProperties);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemWorkflowItemProperties as ArrayList).Add(v8Constructs[i]);
                    }

                SystemTaskProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.TaskProperties) != 0)
                    {
                    v8Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v8.ConstructType.TaskProperties);
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemTaskProperties as ArrayList).Add(v8Constructs[i]);
                    }

                // As in v7, item and system permissions come back as whole collections and stay
                // null when their bits are clear.
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ItemPermissions) != 0)
                    {
                    SystemItemPermissions = DataManager.GetAllItemPermissions();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.SystemPermissions) != 0)
                    {
                    SystemSystemPermissions = DataManager.GetAllSystemPermissions();
                    }

                SystemGeneralEvents = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.GeneralEvents) != 0)
                    {
                    v8Constructs = DataManager.GetConstructsWithWhereClause(AutoMate.Constructs.v8.ConstructType.GeneralEvent, "");
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemGeneralEvents as ArrayList).Add(v8Constructs[i]);
                    }

                SystemExecutionEvents = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ExecutionEvents) != 0)
                    {
                    v8Constructs = DataManager.GetConstructsWithWhereClause(AutoMate.Constructs.v8.ConstructType.ExecutionEvent, "");
                    for (int i = 0; i < v8Constructs.Count; i++) (SystemExecutionEvents as ArrayList).Add(v8Constructs[i]);
                    }

                // Server properties are read under one fixed record ID, the same ID that the v7
                // path assigns to the record it builds.
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ServerProperties) != 0)
                    {
                    SystemServerProperties = DataManager.GetServerProperties("{F910794D-0969-409d-9096-BB9A5BF3D5FE}");
                    }
                #endregion
                }

            // v9 reads the same tables as v8 plus exclusion periods.
            if (SourceDataStoreVersion == 9)
                {
                #region v9
                AutoMate.BPAServer.DataManager.v9.BPAServerDataManager DataManager = new AutoMate.BPAServer.DataManager.v9.BPAServerDataManager(AutoMate.BPAServer.DataManager.v9.ServerType.Hub);

                switch (SourceDataStoreType)
                    {
                    // Jet4 is still accepted for v9 and shares the OLE DB adapter.
                    case AutoMate.Constructs.v11.DataStoreType.Jet4:
                    case AutoMate.Constructs.v11.DataStoreType.OleDb:
                        DataManager.LoadOleDbDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.SqlServer:
                        DataManager.LoadSQLDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.MySql:
                        DataManager.LoadMySQLDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.Odp:
                        DataManager.LoadODPDataAdapter(SourceConnectionString);
                        break;
                    }

                AutoMate.Constructs.v9.ConstructCollection v9Constructs = null;

                SystemFolders = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Folders) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.Folder);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemFolders as ArrayList).Add(v9Constructs[i]);
                    }

                SystemTasks = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Tasks) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.Task);

                    for (int i = 0; i < v9Constructs.Count; i++)
                        {
                        AutoMate.Constructs.v9.TaskConstruct tc = v9Constructs[i] as AutoMate.Constructs.v9.TaskConstruct;
                        (SystemTasks as ArrayList).Add(tc);
                        }
                    }

                SystemProcesses = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Processes) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.Process);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemProcesses as ArrayList).Add(v9Constructs[i]);
                    }

                SystemWorkflows = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Workflows) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.Workflow);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemWorkflows as ArrayList).Add(v9Constructs[i]);
                    }

                SystemTriggers = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Triggers) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.Condition);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemTriggers as ArrayList).Add(v9Constructs[i]);
                    }

                SystemUsers = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Users) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.User);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemUsers as ArrayList).Add(v9Constructs[i]);
                    }

                SystemUserGroups = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.UserGroups) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.UserGroup);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemUserGroups as ArrayList).Add(v9Constructs[i]);
                    }

                SystemAgents = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Agents) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.Agent);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemAgents as ArrayList).Add(v9Constructs[i]);
                    }

                SystemAgentGroups = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentGroups) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.AgentGroup);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemAgentGroups as ArrayList).Add(v9Constructs[i]);
                    }

                SystemAgentProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentProperties) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.ProcessProperties);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemAgentProperties as ArrayList).Add(v9Constructs[i]);
                    }

                SystemWorkflowProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowProperties) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.WorkflowProperties);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemWorkflowProperties as ArrayList).Add(v9Constructs[i]);
                    }

                SystemWorkflowItemProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowItemProperties) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.WorkflowItemProperties);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemWorkflowItemProperties as ArrayList).Add(v9Constructs[i]);
                    }

                SystemTaskProperties = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.TaskProperties) != 0)
                    {
                    v9Constructs = DataManager.GetAllConstructs(AutoMate.Constructs.v9.ConstructType.TaskProperties);
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemTaskProperties as ArrayList).Add(v9Constructs[i]);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ItemPermissions) != 0)
                    {
                    SystemItemPermissions = DataManager.GetAllItemPermissions();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.SystemPermissions) != 0)
                    {
                    SystemSystemPermissions = DataManager.GetAllSystemPermissions();
                    }

                // Exclusion periods first appear at v9; the arguments "%" and Undefined are passed
                // unchanged to the data manager's query.
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Exclusions) != 0)
                    {
                    SystemExclusionPeriods = DataManager.GetAllItemExclusionsForItem("%", AutoMate.Constructs.v9.ConstructType.Undefined);
                    }

                SystemGeneralEvents = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.GeneralEvents) != 0)
                    {
                    v9Constructs = DataManager.GetConstructsWithWhereClause(AutoMate.Constructs.v9.ConstructType.GeneralEvent, "");
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemGeneralEvents as ArrayList).Add(v9Constructs[i]);
                    }

                SystemExecutionEvents = new ArrayList();
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ExecutionEvents) != 0)
                    {
                    v9Constructs = DataManager.GetConstructsWithWhereClause(AutoMate.Constructs.v9.ConstructType.ExecutionEvent, "");
                    for (int i = 0; i < v9Constructs.Count; i++) (SystemExecutionEvents as ArrayList).Add(v9Constructs[i]);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ServerProperties) != 0)
                    {
                    // Fixed record ID, matching the v8 and later branches.
                    SystemServerProperties = DataManager.GetServerProperties("{F910794D-0969-409d-9096-BB9A5BF3D5FE}");
                    }
                #endregion
                }

            // From v10 on, the data manager's collections are assigned directly without copying
            // into ArrayLists, and any table whose bit is clear leaves its variable null.
            if (SourceDataStoreVersion == 10)
                {
                #region v10
                AutoMate.BPAServer.DataManager.v10.BPAServerDataManager DataManager = new AutoMate.BPAServer.DataManager.v10.BPAServerDataManager(AutoMate.BPAServer.DataManager.v10.ServerType.Hub);

                // The v10 switch has no Jet4 case, so a Jet4 source reaching this block loads no
                // adapter.
                switch (SourceDataStoreType)
                    {
                    case AutoMate.Constructs.v11.DataStoreType.OleDb:
                        DataManager.LoadOleDbDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.SqlServer:
                        DataManager.LoadSQLDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.MySql:
                        DataManager.LoadMySQLDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.Odp:
                        DataManager.LoadODPDataAdapter(SourceConnectionString);
                        break;
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Folders) != 0)
                    {
                    SystemFolders = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.Folder);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Tasks) != 0)
                    {
                    SystemTasks = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.Task);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Processes) != 0)
                    {
                    SystemProcesses = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.Process);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Workflows) != 0)
                    {
                    // Workflows come from GetAllWorkflows instead of GetAllConstructs in v10 and
                    // v11.
                    SystemWorkflows = DataManager.GetAllWorkflows();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Triggers) != 0)
                    {
                    // From v10 the construct type is Trigger rather than Condition.
                    SystemTriggers = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.Trigger);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Users) != 0)
                    {
                    SystemUsers = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.User);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.UserGroups) != 0)
                    {
                    SystemUserGroups = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.UserGroup);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Agents) != 0)
                    {
                    SystemAgents = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.Agent);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentGroups) != 0)
                    {
                    SystemAgentGroups = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.AgentGroup);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentProperties) != 0)
                    {
                    SystemAgentProperties = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.ProcessProperties);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowProperties) != 0)
                    {
                    SystemWorkflowProperties = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.WorkflowProperties);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowItemProperties) != 0)
                    {
                    SystemWorkflowItemProperties = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.WorkflowItemProperties);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.TaskProperties) != 0)
                    {
                    SystemTaskProperties = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.TaskProperties);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ItemPermissions) != 0)
                    {
                    SystemItemPermissions = DataManager.GetAllItemPermissions();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.SystemPermissions) != 0)
                    {
                    SystemSystemPermissions = DataManager.GetAllSystemPermissions();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Exclusions) != 0)
                    {
                    SystemExclusionPeriods = DataManager.GetAllItemExclusionsForItem("%", AutoMate.Constructs.v10.ConstructType.Undefined);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.GeneralEvents) != 0)
                    {
                    SystemGeneralEvents = DataManager.GetConstructsWithWhereClause(AutoMate.Constructs.v10.ConstructType.GeneralEvent, "");
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ExecutionEvents) != 0)
                    {
                    SystemExecutionEvents = DataManager.GetConstructsWithWhereClause(AutoMate.Constructs.v10.ConstructType.ExecutionEvent, "");
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ServerProperties) != 0)
                    {
                    SystemServerProperties = DataManager.GetServerProperties("{F910794D-0969-409d-9096-BB9A5BF3D5FE}");
                    }

                // API permissions first appear at v10, keyed later by GroupID.
                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ApiPermissions) != 0)
                    {
                    SystemApiPermission = DataManager.GetAllApiPermissions();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Instances) != 0)
                    {
                    // Instances first appear at v10.
                    SystemInstances = DataManager.GetAllConstructs(AutoMate.Constructs.v10.ConstructType.Instance);
                    }
                #endregion
                }

            // A v11 source needs no conversion; the later regions cast these objects straight to
            // v11 types.
            if (SourceDataStoreVersion == 11)
                {
                #region v11
                AutoMate.BPAServer.DataManager.v11.BPAServerDataManager DataManager = new AutoMate.BPAServer.DataManager.v11.BPAServerDataManager(AutoMate.BPAServer.DataManager.v11.ServerType.Hub);

                switch (SourceDataStoreType)
                    {
                    case AutoMate.Constructs.v11.DataStoreType.OleDb:
                        DataManager.LoadOleDbDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.SqlServer:
                        DataManager.LoadSQLDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.MySql:
                        DataManager.LoadMySQLDataAdapter(SourceConnectionString);
                        break;
                    case AutoMate.Constructs.v11.DataStoreType.Odp:
                        DataManager.LoadODPDataAdapter(SourceConnectionString);
                        break;
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Folders) != 0)
                    {
                    SystemFolders = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.Folder);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Tasks) != 0)
                    {
                    SystemTasks = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.Task);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Processes) != 0)
                    {
                    SystemProcesses = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.Process);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Workflows) != 0)
                    {
                    // The v11 data manager's GetAllWorkflows takes a boolean argument, passed as
                    // true here; the v10 call takes none.
                    SystemWorkflows = DataManager.GetAllWorkflows(true);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Triggers) != 0)
                    {
                    SystemTriggers = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.Trigger);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Users) != 0)
                    {
                    SystemUsers = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.User);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.UserGroups) != 0)
                    {
                    SystemUserGroups = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.UserGroup);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Agents) != 0)
                    {
                    SystemAgents = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.Agent);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentGroups) != 0)
                    {
                    SystemAgentGroups = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.AgentGroup);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentProperties) != 0)
                    {
                    SystemAgentProperties = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.ProcessProperties);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowProperties) != 0)
                    {
                    SystemWorkflowProperties = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.WorkflowProperties);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowItemProperties) != 0)
                    {
                    SystemWorkflowItemProperties = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.WorkflowItemProperties);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.TaskProperties) != 0)
                    {
                    SystemTaskProperties = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.TaskProperties);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ItemPermissions) != 0)
                    {
                    SystemItemPermissions = DataManager.GetAllItemPermissions();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.SystemPermissions) != 0)
                    {
                    SystemSystemPermissions = DataManager.GetAllSystemPermissions();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Exclusions) != 0)
                    {
                    SystemExclusionPeriods = DataManager.GetAllItemExclusionsForItem("%", AutoMate.Constructs.v11.ConstructType.Undefined);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.GeneralEvents) != 0)
                    {
                    SystemGeneralEvents = DataManager.GetConstructsWithWhereClause(AutoMate.Constructs.v11.ConstructType.GeneralEvent, "");
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ExecutionEvents) != 0)
                    {
                    SystemExecutionEvents = DataManager.GetConstructsWithWhereClause(AutoMate.Constructs.v11.ConstructType.ExecutionEvent, "");
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ServerProperties) != 0)
                    {
                    SystemServerProperties = DataManager.GetServerProperties("{F910794D-0969-409d-9096-BB9A5BF3D5FE}");
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ApiPermissions) != 0)
                    {
                    SystemApiPermission = DataManager.GetAllApiPermissions();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Instances) != 0)
                    {
                    SystemInstances = DataManager.GetAllConstructs(AutoMate.Constructs.v11.ConstructType.Instance);
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Credentials) != 0)
                    {
                    // Credentials exist only in v11 sources and are read through a dedicated call
                    // instead of GetAllConstructs.
                    SystemCredentials = DataManager.GetAllCredentialConstructs();
                    }

                if ((BitFieldOfTablesToTransfer & (UInt64)Tables.VaultConnections) != 0)
                    {
                    // Vault connections are likewise v11-only and read through their own call.
                    SystemVaultConnections = DataManager.GetAllVaultConnectionConstructs();
                    }
                #endregion
                }

            // One timestamp variable serves every region; each region resets it before its loop
            // and appends an elapsed-time line to sb for the final event log entry.
            DateTime RightNow;
            StringBuilder sb = new StringBuilder();

            #region Tasks
            // Task upgrade runs first and has three phases: convert each task and write its AML to
            // a temporary file, run the external converter over those files in parallel batches,
            // then read each file back into the task.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Tasks) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                // SystemTasks is the ArrayList built for v7 to v9 or the data manager's collection
                // for v10 and v11; this count is also the maximum reported during the external
                // conversion phase.
                int TotalCount = SystemTasks.Count;
                string UniqueTicks = DateTime.Now.Ticks.ToString();
                // Every AML file, batch list file and converter output for this run lives under
                // this single fresh temporary directory.
                string UniqueDirectory = AutoMate.Utilities.v11.StringManager.GetUniqueTempDirectory();
                Directory.CreateDirectory(UniqueDirectory);

                foreach (var BPATask in SystemTasks)
                    {
                    AutoMate.Constructs.v7.TaskConstruct v7TaskConstruct = null;
                    AutoMate.Constructs.v8.TaskConstruct v8TaskConstruct = null;
                    AutoMate.Constructs.v9.TaskConstruct v9TaskConstruct = null;
                    AutoMate.Constructs.v10.TaskConstruct v10TaskConstruct = null;
                    AutoMate.Constructs.v11.TaskConstruct v11TaskConstruct = null;

                    // Each guard fires only for versions below or equal to its step, so an item
                    // climbs from its own version to v11. Example: a v9 source casts to v9,
                    // converts 9 to 10, then 10 to 11, skipping the v7 and v8 lines.
                    if (SourceDataStoreVersion == 7) v7TaskConstruct = BPATask as AutoMate.Constructs.v7.TaskConstruct;
                    // For v7 the item was cast just above; for v8 and later this line does not run
                    // because the version is not below 8.
                    if (SourceDataStoreVersion < 8) v8TaskConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertTask7ToTask8(v7TaskConstruct);
                    if (SourceDataStoreVersion == 8) v8TaskConstruct = BPATask as AutoMate.Constructs.v8.TaskConstruct;
                    if (SourceDataStoreVersion < 9) v9TaskConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertTask800ToTask900(v8TaskConstruct);
                    if (SourceDataStoreVersion == 9) v9TaskConstruct = BPATask as AutoMate.Constructs.v9.TaskConstruct;
                    if (SourceDataStoreVersion < 10) v10TaskConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertTask900ToTask1000(v9TaskConstruct);
                    if (SourceDataStoreVersion == 10) v10TaskConstruct = BPATask as AutoMate.Constructs.v10.TaskConstruct;
                    if (SourceDataStoreVersion < 11) v11TaskConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertTask1000ToTask1100(v10TaskConstruct);
                    // Only a v11 source reaches this cast; for lower versions v11TaskConstruct was
                    // produced by the 10 to 11 converter above.
                    if (SourceDataStoreVersion == 11) v11TaskConstruct = BPATask as AutoMate.Constructs.v11.TaskConstruct;

                    // The file is named after the task ID, so the read-back phase finds each
                    // task's output file from its ID alone.
                    string AmlFilename = Path.Combine(UniqueDirectory, v11TaskConstruct.ID + ".aml");
                    // v7 AML is written with the system's default ANSI code page, and other
                    // versions use the helper's default encoding.
                    if (SourceDataStoreVersion == 7) AutoMate.Utilities.v11.FileUtilities.WriteAllText(AmlFilename, v11TaskConstruct.AML, Encoding.Default);
                    else AutoMate.Utilities.v11.FileUtilities.WriteAllText(AmlFilename, v11TaskConstruct.AML);
                    // This reports the in-memory conversion; the counter is reset to zero below
                    // when the external converter phase starts.
                    RaiseOnConstructUpgraded("Tasks", ++ProcessedCount, TotalCount);

                    // Dictionary.Add throws ArgumentException if two source tasks share an ID,
                    // aborting the whole upgrade.
                    m_Tasks.Add(v11TaskConstruct.ID, v11TaskConstruct);
                    }

                // Fixes the task order used both to build batch files and to read results back.
                List<string> TaskIds = m_Tasks.Keys.ToList();
                int ProcessedTasks = 0;
                // Resets the reported task progress to zero for the external conversion phase; the
                // worker tasks raise further updates as each batch completes.
                RaiseOnConstructUpgraded("Tasks", ProcessedTasks, TotalCount);

                // Keeps every batch Task, including ones not yet started, so WaitAll can wait for
                // all of them.
                List<Task> OutstandingTasks = new List<Task>();

                // Holds batch Tasks created but not started; each Pop starts the next one, which
                // is how concurrency is limited.
                TaskQueue QueueOfTasks = new TaskQueue();

                // At most this many batches run at once; Math.Max keeps the limit at one or more.
                int MaximumOutstandingTasks = Math.Max(1, Environment.ProcessorCount);
                string TheAppPath = AutoMate.Utilities.v11.InfoManager.GetExePath();
                // The converter is expected beside the running executable; if it is missing, each
                // Start throws and the catch logs a warning per attempt.
                string ExePathAndFilename = Path.Combine(TheAppPath, "ImportUtil.exe");
                string ExtractedBackupFolder = UniqueDirectory;

                // Each batch file lists up to ten AML file paths, and each batch is one unit of
                // parallel work.
                int EntriesPerCommand = 10;
                int ThreadCount = 0;
                int TaskCommandCounter = 0;
                string TheBatchFilename = string.Empty;
                string NextTaskBatchLine = string.Empty;
                StringBuilder BatchTask = new StringBuilder();
                // Body of every batch Task. It receives its batch number as the task state, runs
                // the converter once per listed file, reports progress, then starts the next
                // queued batch.
                Action<object> Task_ProcessFilesInDirectory = (object Task_CurrentThreadIndex) =>
                    {
                    // Rebuilds the same BulkUpgradeInput file name that the batching loop wrote
                    // for this batch number.
                    string TaskInputFilename = Path.Combine(ExtractedBackupFolder, string.Format("BulkUpgradeInput{0}.txt", Task_CurrentThreadIndex));
                    // Reads the paths written one per line; the final trailing newline does not
                    // add an empty entry.
                    string[] TaskInputFiles = File.ReadAllLines(TaskInputFilename);

                    // The converter is launched directly, without the shell and without a console
                    // window.
                    ProcessStartInfo procStartInfo = new ProcessStartInfo();
                    procStartInfo.FileName = ExePathAndFilename;
                    procStartInfo.UseShellExecute = false;
                    procStartInfo.CreateNoWindow = true;

                    // A single Process object is reused for every file and every retry in this
                    // batch by changing its arguments and calling Start again.
                    Process CurrentThreadProcess = new Process();
                    CurrentThreadProcess.StartInfo = procStartInfo;

                    StringBuilder TheArguments = new StringBuilder();
                    // Files in a batch are converted one after another; parallelism comes only
                    // from several batches running at once.
                    for (int ii = 0; ii < TaskInputFiles.Count(); ii++)
                        {
                        TheArguments.Clear();
                        // The input and output are the same path, so the converter rewrites each
                        // AML file in place, and the read-back phase later finds the converted
                        // text there. Example for C:\t\A.aml: "C:\t\A.aml" /o "C:\t\A.aml" /d.
                        TheArguments.AppendFormat(@"""{0}"" /o ""{1}"" /d", TaskInputFiles[ii], TaskInputFiles[ii]);
                        CurrentThreadProcess.StartInfo.Arguments = TheArguments.ToString();
                        
                        // Starts at -1 so a run that never reports an exit code is still treated
                        // as a failure by the logging check below.
                        int Result = -1;
                        bool bStillRunning = true;
                        // Each file is started at most five times; a run that exits on its own,
                        // whatever its exit code, ends the retries at once.
                        int MaximumAttempts = 5;
                        for (int jj = 0; jj < MaximumAttempts; jj++)
                            {
                            try
                                {
                                // Starting again after a kill relaunches the converter on the same
                                // file with the same arguments.
                                CurrentThreadProcess.Start();
                                while (true)
                                    {
                                    bStillRunning = true;
                                    // CPU time is sampled before and after a one-second wait so
                                    // the loop can tell a busy converter from a stalled one.
                                    TimeSpan ProcessorTimeBefore = CurrentThreadProcess.TotalProcessorTime;
                                    bStillRunning = !CurrentThreadProcess.WaitForExit(1000); // 1 second
                                    TimeSpan ProcessorTimeAfter = CurrentThreadProcess.TotalProcessorTime;

                                    // The process exited on its own, so its exit code is recorded
                                    // and no further attempts are made.
                                    if (bStillRunning == false)
                                        {
                                        // Process is finished.
                                        Result = CurrentThreadProcess.ExitCode;
                                        // Setting the attempt counter to its limit ends the outer
                                        // retry loop after this pass; a non-zero exit code is
                                        // logged below but not retried.
                                        jj = MaximumAttempts;
                                        break;
                                        }
                                    else if ((ProcessorTimeAfter - ProcessorTimeBefore).TotalMilliseconds > 500)
                                        {
                                        // Example: if the converter used 700 ms of CPU during the
                                        // last second it is judged busy and the wait continues,
                                        // with no overall time limit.
                                        continue;
                                        }
                                    else
                                        {
                                        // Process is hung.  Kill it
                                        CurrentThreadProcess.Kill();
                                        // Example: 200 ms of CPU in the window counts as hung; the
                                        // process is killed, this attempt ends with bStillRunning
                                        // still true, and the next attempt restarts it.
                                        break;
                                        }
                                    }
                                // Logs after every attempt that was killed or exited with a
                                // non-zero code, so one troublesome file can produce up to five
                                // warnings.
                                if (bStillRunning ==true || Result != 0)
                                    AutoMate.Utilities.v11.StringManager.GuardedWriteToEventLog(EVENTLOGSOURCE, string.Format("Problem processing file: {0}.", TaskInputFiles[ii]), EventLogEntryType.Warning);
                                }
                            catch (Exception EXC)
                                {
                                // A failed Start or any other exception is logged and the attempt
                                // loop continues, so the file is tried again up to the same limit.
                                AutoMate.Utilities.v11.StringManager.GuardedWriteToEventLog(EVENTLOGSOURCE, string.Format("Problem processing file: {0}.", TaskInputFiles[ii]), EventLogEntryType.Warning);
                                }
                            }

                        // ProcessedTasks is shared by all running batches, so the increment must
                        // be atomic; it counts each file once, after its attempts end, whether or
                        // not conversion succeeded.
                        System.Threading.Interlocked.Increment(ref ProcessedTasks);
                        }
                    // Disposed once per batch, after the last file in the list.
                    CurrentThreadProcess.Dispose();
                    // Raised from the batch Task's thread rather than the caller's, so progress
                    // subscribers may run concurrently with each other.
                    RaiseOnConstructUpgraded("Tasks", ProcessedTasks, TotalCount);

                    // Before returning, each finished batch starts the next queued one, keeping
                    // the number of running batches at the limit until the queue is empty.
                    QueueOfTasks.Pop();
                    };

                // Groups task IDs into batches of EntriesPerCommand paths, writing one list file
                // and creating one unstarted Task per batch.
                for (int i = 0; i < TaskIds.Count; i++)
                    {
                    string TaskConstructID = TaskIds[i];
                    string FNWithPath = Path.Combine(UniqueDirectory, TaskConstructID + ".aml");
                    BatchTask.AppendFormat("{0}\n", FNWithPath);

                    TaskCommandCounter++;
                    // A batch is closed when it reaches ten entries or at the last task. Example:
                    // 25 tasks give batches of 10, 10 and 5, numbered 1, 2 and 3; with no tasks
                    // the loop does not run and no batch is made.
                    if (TaskCommandCounter == EntriesPerCommand || i == TaskIds.Count - 1)
                        {
                        ThreadCount++;

                        // Batch numbers start at 1 and match the index passed to the Task, which
                        // the worker uses to find this file.
                        TheBatchFilename = Path.Combine(ExtractedBackupFolder, string.Format("BulkUpgradeInput{0}.txt", ThreadCount));
                        // The list file is written as UTF-8 so non-ASCII characters in paths
                        // survive the File.ReadAllLines call in the worker.
                        AutoMate.Utilities.v11.FileUtilities.WriteAllText(TheBatchFilename, BatchTask.ToString(), Encoding.UTF8);
                        TaskCommandCounter = 0;
                        BatchTask.Clear();

                        // ThreadCount is passed as the task state, so each Task keeps its own
                        // batch number even though the variable keeps changing as the loop
                        // continues.
                        Task task1 = new Task(Task_ProcessFilesInDirectory, ThreadCount);
                        OutstandingTasks.Add(task1);
                        // Created but not started; the task waits in the queue until a Pop starts
                        // it.
                        QueueOfTasks.Push(task1);
                        }
                    }

                // Starts the first batches. Example: with 3 batches on an 8-processor machine all
                // 3 start and the remaining 5 Pops find an empty queue and do nothing; with 20
                // batches and 8 processors, 8 start and each finishing batch starts one more.
                for (int i = 0; i < MaximumOutstandingTasks; i++) QueueOfTasks.Pop();

                // Blocks until every batch has finished; an exception thrown inside a batch
                // surfaces here wrapped in an AggregateException.
                Task.WaitAll(OutstandingTasks.ToArray());

                // Update results from external executable files into the source tasks that we upgraded to v11.
                for (int i = 0; i < TaskIds.Count; i++)
                    {
                    // Reads each task's file back in the same order as TaskIds.
                    string TaskConstructID = TaskIds[i];
                    string FNWithPath = Path.Combine(UniqueDirectory, TaskConstructID + ".aml");
                    // If the converter never rewrote a file, this reads the AML written before
                    // conversion, so the task keeps its in-memory converted text.
                    string TheAml = AutoMate.Utilities.v11.FileUtilities.ReadAllText(FNWithPath);
                    // Each AML file is removed once read; the batch list files and the temporary
                    // directory itself are not removed in this loop.
                    AutoMate.Utilities.v11.FileUtilities.Delete(FNWithPath);
                    AutoMate.Constructs.v11.TaskConstruct TargetTask = m_Tasks[TaskConstructID];
                    // The read-back text replaces the task's AML in m_Tasks, and
                    // CommitToDestinationDatastore11 later inserts that value.
                    TargetTask.AML = TheAml;
                    }

                // TimeSpan formatting yields entries such as "Tasks: 00:01:23.4560000" in the
                // event log summary.
                string TaskTime = string.Format("Tasks: {0}", DateTime.Now - RightNow);
                sb.AppendLine(TaskTime);
                }
            #endregion

            #region Folders
            // Folders are upgraded before users, so the folders created for users below are added
            // after all source folders.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Folders) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemFolders.Count;
                foreach (var BPAFolder in SystemFolders)
                    {
                    AutoMate.Constructs.v7.FolderConstruct v7FolderConstruct = null;
                    AutoMate.Constructs.v8.FolderConstruct v8FolderConstruct = null;
                    AutoMate.Constructs.v9.FolderConstruct v9FolderConstruct = null;
                    AutoMate.Constructs.v10.FolderConstruct v10FolderConstruct = null;
                    AutoMate.Constructs.v11.FolderConstruct v11FolderConstruct = null;

                    // The same stepwise chain as tasks: a v7 folder passes through 7 to 8, 8 to 9,
                    // 9 to 10 and 10 to 11, while a v10 folder only goes through 10 to 11.
                    if (SourceDataStoreVersion == 7) v7FolderConstruct = BPAFolder as AutoMate.Constructs.v7.FolderConstruct;
                    if (SourceDataStoreVersion < 8) v8FolderConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertFolder7ToFolder8(v7FolderConstruct);
                    if (SourceDataStoreVersion == 8) v8FolderConstruct = BPAFolder as AutoMate.Constructs.v8.FolderConstruct;
                    if (SourceDataStoreVersion < 9) v9FolderConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertFolder800ToFolder900(v8FolderConstruct);
                    if (SourceDataStoreVersion == 9) v9FolderConstruct = BPAFolder as AutoMate.Constructs.v9.FolderConstruct;
                    if (SourceDataStoreVersion < 10) v10FolderConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertFolder900ToFolder1000(v9FolderConstruct);
                    if (SourceDataStoreVersion == 10) v10FolderConstruct = BPAFolder as AutoMate.Constructs.v10.FolderConstruct;
                    if (SourceDataStoreVersion < 11) v11FolderConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertFolder1000ToFolder1100(v10FolderConstruct);
                    if (SourceDataStoreVersion == 11) v11FolderConstruct = BPAFolder as AutoMate.Constructs.v11.FolderConstruct;

                    RaiseOnConstructUpgraded("Folders", ++ProcessedCount, TotalCount);
                    // Keyed by folder ID; a duplicate ID, or a null left by an as-cast that did
                    // not match, stops the upgrade with an exception.
                    m_Folders.Add(v11FolderConstruct.ID, v11FolderConstruct);
                    }
                string FolderTime = string.Format("Folders: {0}", DateTime.Now - RightNow);
                sb.AppendLine(FolderTime);
                }
            #endregion

            #region Processes
            // Processes use the same stepwise conversion, with no extra handling after conversion.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Processes) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemProcesses.Count;
                foreach (var BPAProcess in SystemProcesses)
                    {
                    AutoMate.Constructs.v7.ProcessConstruct v7ProcessConstruct = null;
                    AutoMate.Constructs.v8.ProcessConstruct v8ProcessConstruct = null;
                    AutoMate.Constructs.v9.ProcessConstruct v9ProcessConstruct = null;
                    AutoMate.Constructs.v10.ProcessConstruct v10ProcessConstruct = null;
                    AutoMate.Constructs.v11.ProcessConstruct v11ProcessConstruct = null;

                    if (SourceDataStoreVersion == 7) v7ProcessConstruct = BPAProcess as AutoMate.Constructs.v7.ProcessConstruct;
                    if (SourceDataStoreVersion < 8) v8ProcessConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertProcess7ToProcess8(v7ProcessConstruct);
                    if (SourceDataStoreVersion == 8) v8ProcessConstruct = BPAProcess as AutoMate.Constructs.v8.ProcessConstruct;
                    if (SourceDataStoreVersion < 9) v9ProcessConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertProcess800ToProcess900(v8ProcessConstruct);
                    if (SourceDataStoreVersion == 9) v9ProcessConstruct = BPAProcess as AutoMate.Constructs.v9.ProcessConstruct;
                    if (SourceDataStoreVersion < 10) v10ProcessConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertProcess900ToProcess1000(v9ProcessConstruct);
                    if (SourceDataStoreVersion == 10) v10ProcessConstruct = BPAProcess as AutoMate.Constructs.v10.ProcessConstruct;
                    if (SourceDataStoreVersion < 11) v11ProcessConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertProcess1000ToProcess1100(v10ProcessConstruct);
                    if (SourceDataStoreVersion == 11) v11ProcessConstruct = BPAProcess as AutoMate.Constructs.v11.ProcessConstruct;

                    RaiseOnConstructUpgraded("Processes", ++ProcessedCount, TotalCount);
                    // Keyed by process ID.
                    m_Processes.Add(v11ProcessConstruct.ID, v11ProcessConstruct);
                    }
                string ProcessTime = string.Format("Processes: {0}", DateTime.Now - RightNow);
                sb.AppendLine(ProcessTime);
                }
            #endregion

            #region Workflows
            // Workflows follow the same chain; for v10 and v11 the items come from
            // GetAllWorkflows.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Workflows) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemWorkflows.Count;
                foreach (var BPAWorkflow in SystemWorkflows)
                    {
                    AutoMate.Constructs.v7.WorkFlowConstruct v7WorkFlowConstruct = null;
                    AutoMate.Constructs.v8.WorkFlowConstruct v8WorkFlowConstruct = null;
                    AutoMate.Constructs.v9.WorkFlowConstruct v9WorkFlowConstruct = null;
                    AutoMate.Constructs.v10.WorkFlowConstruct v10WorkFlowConstruct = null;
                    AutoMate.Constructs.v11.WorkFlowConstruct v11WorkFlowConstruct = null;

                    if (SourceDataStoreVersion == 7) v7WorkFlowConstruct = BPAWorkflow as AutoMate.Constructs.v7.WorkFlowConstruct;
                    if (SourceDataStoreVersion < 8) v8WorkFlowConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertWorkflow7ToWorkflow8(v7WorkFlowConstruct);
                    if (SourceDataStoreVersion == 8) v8WorkFlowConstruct = BPAWorkflow as AutoMate.Constructs.v8.WorkFlowConstruct;
                    if (SourceDataStoreVersion < 9) v9WorkFlowConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertWorkflow800ToWorkflow900(v8WorkFlowConstruct);
                    if (SourceDataStoreVersion == 9) v9WorkFlowConstruct = BPAWorkflow as AutoMate.Constructs.v9.WorkFlowConstruct;
                    if (SourceDataStoreVersion < 10) v10WorkFlowConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertWorkflow900ToWorkflow1000(v9WorkFlowConstruct);
                    if (SourceDataStoreVersion == 10) v10WorkFlowConstruct = BPAWorkflow as AutoMate.Constructs.v10.WorkFlowConstruct;
                    if (SourceDataStoreVersion < 11) v11WorkFlowConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertWorkflow1000ToWorkflow1100(v10WorkFlowConstruct);
                    if (SourceDataStoreVersion == 11) v11WorkFlowConstruct = BPAWorkflow as AutoMate.Constructs.v11.WorkFlowConstruct;

                    RaiseOnConstructUpgraded("Workflows", ++ProcessedCount, TotalCount);
                    // Keyed by workflow ID.
                    m_Workflows.Add(v11WorkFlowConstruct.ID, v11WorkFlowConstruct);
                    }
                string WorkflowTime = string.Format("Workflows: {0}", DateTime.Now - RightNow);
                sb.AppendLine(WorkflowTime);
                }
            #endregion

            #region Triggers ("Conditions")
            // Triggers are converted through the same chain; the region and its progress label
            // still use the older "Conditions" name.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Triggers) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemTriggers.Count;
                foreach (var BPATrigger in SystemTriggers)
                    {
                    AutoMate.Constructs.v7.TriggerConstruct v7TriggerConstruct = null;
                    AutoMate.Constructs.v8.TriggerConstruct v8TriggerConstruct = null;
                    AutoMate.Constructs.v9.TriggerConstruct v9TriggerConstruct = null;
                    AutoMate.Constructs.v10.TriggerConstruct v10TriggerConstruct = null;
                    AutoMate.Constructs.v11.TriggerConstruct v11TriggerConstruct = null;

                    if (SourceDataStoreVersion == 7) v7TriggerConstruct = BPATrigger as AutoMate.Constructs.v7.TriggerConstruct;
                    if (SourceDataStoreVersion < 8) v8TriggerConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertTrigger7ToTrigger8(v7TriggerConstruct);
                    if (SourceDataStoreVersion == 8) v8TriggerConstruct = BPATrigger as AutoMate.Constructs.v8.TriggerConstruct;
                    if (SourceDataStoreVersion < 9) v9TriggerConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertTrigger800ToTrigger900(v8TriggerConstruct);
                    if (SourceDataStoreVersion == 9) v9TriggerConstruct = BPATrigger as AutoMate.Constructs.v9.TriggerConstruct;
                    if (SourceDataStoreVersion < 10) v10TriggerConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertTrigger900ToTrigger1000(v9TriggerConstruct);
                    if (SourceDataStoreVersion == 10) v10TriggerConstruct = BPATrigger as AutoMate.Constructs.v10.TriggerConstruct;
                    if (SourceDataStoreVersion < 11) v11TriggerConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertTrigger1000ToTrigger1100(v10TriggerConstruct);
                    if (SourceDataStoreVersion == 11) v11TriggerConstruct = BPATrigger as AutoMate.Constructs.v11.TriggerConstruct;

                    // Progress uses the "Conditions" label here, while the commit step reports the
                    // same records as "Triggers".
                    RaiseOnConstructUpgraded("Conditions", ++ProcessedCount, TotalCount);
                    m_Triggers.Add(v11TriggerConstruct.ID, v11TriggerConstruct);
                    }
                string TriggerTime = string.Format("Conditions: {0}", DateTime.Now - RightNow);
                sb.AppendLine(TriggerTime);
                }
            #endregion

            #region Users
            // Users are converted, and every user except one fixed ID is given any missing
            // condition, process, task or workflow folder, together with a full-rights item
            // permission on it.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Users) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemUsers.Count;
                foreach (var BPAUser in SystemUsers)
                    {
                    AutoMate.Constructs.v7.UserConstruct v7UserConstruct = null;
                    AutoMate.Constructs.v8.UserConstruct v8UserConstruct = null;
                    AutoMate.Constructs.v9.UserConstruct v9UserConstruct = null;
                    AutoMate.Constructs.v10.UserConstruct v10UserConstruct = null;
                    AutoMate.Constructs.v11.UserConstruct v11UserConstruct = null;

                    if (SourceDataStoreVersion == 7) v7UserConstruct = BPAUser as AutoMate.Constructs.v7.UserConstruct;
                    if (SourceDataStoreVersion < 8) v8UserConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertUser7ToUser8(v7UserConstruct);
                    if (SourceDataStoreVersion == 8) v8UserConstruct = BPAUser as AutoMate.Constructs.v8.UserConstruct;
                    if (SourceDataStoreVersion < 9) v9UserConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertUser800ToUser900(v8UserConstruct);
                    if (SourceDataStoreVersion == 9) v9UserConstruct = BPAUser as AutoMate.Constructs.v9.UserConstruct;
                    if (SourceDataStoreVersion < 10) v10UserConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertUser900ToUser1000(v9UserConstruct);
                    if (SourceDataStoreVersion == 10) v10UserConstruct = BPAUser as AutoMate.Constructs.v10.UserConstruct;
                    if (SourceDataStoreVersion < 11) v11UserConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertUser1000ToUser1100(v10UserConstruct);
                    if (SourceDataStoreVersion == 11) v11UserConstruct = BPAUser as AutoMate.Constructs.v11.UserConstruct;

                    // From here on the v11 user is edited in place, and the same object is what
                    // lands in m_Users.
                    AutoMate.Constructs.v11.UserConstruct BPAUserUpgraded = v11UserConstruct;
                    // One fixed user ID is exempt, so that user keeps its folder IDs as converted,
                    // even if blank.
                    if (BPAUserUpgraded.ID != "{6AD627E8-373B-4104-81B7-9670A9D2F430}")
                        {
                        // The ItemPermissionsConstruct property list is read once per user and
                        // reused for up to four new permission records.
                        Type ItemPermissionsType = new AutoMate.Constructs.v11.ItemPermissionsConstruct().GetType();
                        System.Reflection.PropertyInfo[] ItemPermissionsProperties = ItemPermissionsType.GetProperties();

                        // A null, empty or whitespace-only ConditionFolderID counts as missing; an
                        // existing ID is kept and no folder is created.
                        if (string.IsNullOrWhiteSpace(BPAUserUpgraded.ConditionFolderID))
                            {
                            AutoMate.Constructs.v11.FolderConstruct v11Folder = new AutoMate.Constructs.v11.FolderConstruct();
                            // Each of the four folder kinds is created under its own fixed parent
                            // folder ID.
                            v11Folder.ParentID = "{5B00CA35-3EFB-41ea-95C0-D8B50B9BFA9F}";
                            // The folder takes the user's name unchanged, since
                            // FindLocallyUniqueName returns the preferred name as given.
                            v11Folder.Name = FindLocallyUniqueName(v11Folder.ParentID, BPAUserUpgraded.Name, AutoMate.Constructs.v11.ConstructType.Folder);
                            // Every folder created here carries the same fixed creator ID, not the
                            // user's own ID.
                            v11Folder.CreatedBy = "{D861132E-8459-4201-A487-7349CA0AAA80}";
                            // Added to the same dictionary as the source folders, so these folders
                            // are inserted only when the Folders bit is set at commit time.
                            m_Folders.Add(v11Folder.ID, v11Folder);

                            AutoMate.Constructs.v11.ItemPermissionsConstruct BPAFolderItemPermission = new AutoMate.Constructs.v11.ItemPermissionsConstruct();
                            // The permission targets the new folder and uses the user's own ID as
                            // its group, giving that user rights on their folder.
                            BPAFolderItemPermission.ConstructID = v11Folder.ID;
                            BPAFolderItemPermission.GroupID = BPAUserUpgraded.ID;

                            foreach (System.Reflection.PropertyInfo pi in ItemPermissionsProperties)
                                {
                                // Every property whose name ends in "Permission" is set true by
                                // reflection, which requires each of them to be a writable bool; a
                                // non-bool property with such a name would make SetValue throw.
                                if (pi.Name.EndsWith("Permission")) pi.SetValue(BPAFolderItemPermission, true, null);
                                }

                            Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct> GroupDictionary = null;
                            // Item permissions are stored two levels deep: the outer key is the
                            // construct ID and the inner key is the group ID. A missing outer
                            // entry is created before the inner Add.
                            if (!m_ItemPermissions.ContainsKey(BPAFolderItemPermission.ConstructID))
                                {
                                GroupDictionary = new Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct>();
                                m_ItemPermissions.Add(BPAFolderItemPermission.ConstructID, GroupDictionary);
                                }
                            GroupDictionary = m_ItemPermissions[BPAFolderItemPermission.ConstructID];
                            // A second permission for the same folder and user would make Add
                            // throw; the source ItemPermissions region runs later, and a source
                            // entry with the same folder and group would throw there.
                            GroupDictionary.Add(BPAFolderItemPermission.GroupID, BPAFolderItemPermission);

                            // Writes the new folder's ID back onto the user so the committed user
                            // record points at its folder.
                            BPAUserUpgraded.ConditionFolderID = v11Folder.ID;
                            }

                        // Same procedure for the process folder, under its own fixed parent.
                        if (string.IsNullOrWhiteSpace(BPAUserUpgraded.ProcessFolderID))
                            {
                            AutoMate.Constructs.v11.FolderConstruct v11Folder = new AutoMate.Constructs.v11.FolderConstruct();
                            v11Folder.ParentID = "{8E19BEB0-9625-4810-AF6E-5EAD7069E83C}";
                            v11Folder.Name = FindLocallyUniqueName(v11Folder.ParentID, BPAUserUpgraded.Name, AutoMate.Constructs.v11.ConstructType.Folder);
                            v11Folder.CreatedBy = "{D861132E-8459-4201-A487-7349CA0AAA80}";
                            m_Folders.Add(v11Folder.ID, v11Folder);

                            AutoMate.Constructs.v11.ItemPermissionsConstruct BPAFolderItemPermission = new AutoMate.Constructs.v11.ItemPermissionsConstruct();
                            BPAFolderItemPermission.ConstructID = v11Folder.ID;
                            BPAFolderItemPermission.GroupID = BPAUserUpgraded.ID;

                            foreach (System.Reflection.PropertyInfo pi in ItemPermissionsProperties)
                                {
                                if (pi.Name.EndsWith("Permission")) pi.SetValue(BPAFolderItemPermission, true, null);
                                }

                            Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct> GroupDictionary = null;
                            if (!m_ItemPermissions.ContainsKey(BPAFolderItemPermission.ConstructID))
                                {
                                GroupDictionary = new Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct>();
                                m_ItemPermissions.Add(BPAFolderItemPermission.ConstructID, GroupDictionary);
                                }
                            GroupDictionary = m_ItemPermissions[BPAFolderItemPermission.ConstructID];
                            GroupDictionary.Add(BPAFolderItemPermission.GroupID, BPAFolderItemPermission);

                            BPAUserUpgraded.ProcessFolderID = v11Folder.ID;
                            }

                        // Same procedure for the task folder.
                        if (string.IsNullOrWhiteSpace(BPAUserUpgraded.TaskFolderID))
                            {
                            AutoMate.Constructs.v11.FolderConstruct v11Folder = new AutoMate.Constructs.v11.FolderConstruct();
                            v11Folder.ParentID = "{E893A7FD-2758-4315-9181-93F8728332E5}";
                            v11Folder.Name = FindLocallyUniqueName(v11Folder.ParentID, BPAUserUpgraded.Name, AutoMate.Constructs.v11.ConstructType.Folder);
                            v11Folder.CreatedBy = "{D861132E-8459-4201-A487-7349CA0AAA80}";
                            m_Folders.Add(v11Folder.ID, v11Folder);

                            AutoMate.Constructs.v11.ItemPermissionsConstruct BPAFolderItemPermission = new AutoMate.Constructs.v11.ItemPermissionsConstruct();
                            BPAFolderItemPermission.ConstructID = v11Folder.ID;
                            BPAFolderItemPermission.GroupID = BPAUserUpgraded.ID;

                            foreach (System.Reflection.PropertyInfo pi in ItemPermissionsProperties)
                                {
                                if (pi.Name.EndsWith("Permission")) pi.SetValue(BPAFolderItemPermission, true, null);
                                }

                            Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct> GroupDictionary = null;
                            if (!m_ItemPermissions.ContainsKey(BPAFolderItemPermission.ConstructID))
                                {
                                GroupDictionary = new Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct>();
                                m_ItemPermissions.Add(BPAFolderItemPermission.ConstructID, GroupDictionary);
                                }
                            GroupDictionary = m_ItemPermissions[BPAFolderItemPermission.ConstructID];
                            GroupDictionary.Add(BPAFolderItemPermission.GroupID, BPAFolderItemPermission);

                            BPAUserUpgraded.TaskFolderID = v11Folder.ID;
                            }

                        // Same procedure for the workflow folder, the last of the four.
                        if (string.IsNullOrWhiteSpace(BPAUserUpgraded.WorkflowFolderID))
                            {
                            AutoMate.Constructs.v11.FolderConstruct v11Folder = new AutoMate.Constructs.v11.FolderConstruct();
                            v11Folder.ParentID = "{589D12C2-1282-4466-B7E3-FE547509AF31}";
                            v11Folder.Name = FindLocallyUniqueName(v11Folder.ParentID, BPAUserUpgraded.Name, AutoMate.Constructs.v11.ConstructType.Folder);
                            v11Folder.CreatedBy = "{D861132E-8459-4201-A487-7349CA0AAA80}";
                            m_Folders.Add(v11Folder.ID, v11Folder);

                            AutoMate.Constructs.v11.ItemPermissionsConstruct BPAFolderItemPermission = new AutoMate.Constructs.v11.ItemPermissionsConstruct();
                            BPAFolderItemPermission.ConstructID = v11Folder.ID;
                            BPAFolderItemPermission.GroupID = BPAUserUpgraded.ID;

                            foreach (System.Reflection.PropertyInfo pi in ItemPermissionsProperties)
                                {
                                if (pi.Name.EndsWith("Permission")) pi.SetValue(BPAFolderItemPermission, true, null);
                                }

                            Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct> GroupDictionary = null;
                            if (!m_ItemPermissions.ContainsKey(BPAFolderItemPermission.ConstructID))
                                {
                                GroupDictionary = new Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct>();
                                m_ItemPermissions.Add(BPAFolderItemPermission.ConstructID, GroupDictionary);
                                }
                            GroupDictionary = m_ItemPermissions[BPAFolderItemPermission.ConstructID];
                            GroupDictionary.Add(BPAFolderItemPermission.GroupID, BPAFolderItemPermission);

                            BPAUserUpgraded.WorkflowFolderID = v11Folder.ID;
                            }
                        }
                    // Progress is raised after any folders are created, so the count advances once
                    // per user, not once per folder.
                    RaiseOnConstructUpgraded("Users", ++ProcessedCount, TotalCount);
                    // Keyed by user ID; a duplicate user ID throws here.
                    m_Users.Add(BPAUserUpgraded.ID, BPAUserUpgraded);
                    }
                string UserTime = string.Format("Users: {0}", DateTime.Now - RightNow);
                sb.AppendLine(UserTime);
                }
            #endregion

            #region UserGroups
            // User groups go through the same version chain, with no extra handling after
            // conversion.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.UserGroups) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemUserGroups.Count;
                foreach (var BPAUserGroup in SystemUserGroups)
                    {
                    AutoMate.Constructs.v7.UserGroupConstruct v7UserGroupConstruct = null;
                    AutoMate.Constructs.v8.UserGroupConstruct v8UserGroupConstruct = null;
                    AutoMate.Constructs.v9.UserGroupConstruct v9UserGroupConstruct = null;
                    AutoMate.Constructs.v10.UserGroupConstruct v10UserGroupConstruct = null;
                    AutoMate.Constructs.v11.UserGroupConstruct v11UserGroupConstruct = null;

                    if (SourceDataStoreVersion == 7) v7UserGroupConstruct = BPAUserGroup as AutoMate.Constructs.v7.UserGroupConstruct;
                    if (SourceDataStoreVersion < 8) v8UserGroupConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertUserGroup7ToUserGroup8(v7UserGroupConstruct);
                    if (SourceDataStoreVersion == 8) v8UserGroupConstruct = BPAUserGroup as AutoMate.Constructs.v8.UserGroupConstruct;
                    if (SourceDataStoreVersion < 9) v9UserGroupConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertUserGroup800ToUserGroup900(v8UserGroupConstruct);
                    if (SourceDataStoreVersion == 9) v9UserGroupConstruct = BPAUserGroup as AutoMate.Constructs.v9.UserGroupConstruct;
                    if (SourceDataStoreVersion < 10) v10UserGroupConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertUserGroup900ToUserGroup1000(v9UserGroupConstruct);
                    if (SourceDataStoreVersion == 10) v10UserGroupConstruct = BPAUserGroup as AutoMate.Constructs.v10.UserGroupConstruct;
                    if (SourceDataStoreVersion < 11) v11UserGroupConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertUserGroup1000ToUserGroup1100(v10UserGroupConstruct);
                    if (SourceDataStoreVersion == 11) v11UserGroupConstruct = BPAUserGroup as AutoMate.Constructs.v11.UserGroupConstruct;

                    RaiseOnConstructUpgraded("User Groups", ++ProcessedCount, TotalCount);
                    // Keyed by group ID; system and API permission records refer to these groups
                    // by GroupID.
                    m_UserGroups.Add(v11UserGroupConstruct.ID, v11UserGroupConstruct);
                    }

                string UserGroupTime = string.Format("User Groups: {0}", DateTime.Now - RightNow);
                sb.AppendLine(UserGroupTime);
                }
            #endregion

            #region Agents
            // Agents follow the same pattern, keyed by agent ID.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Agents) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemAgents.Count;
                foreach (var BPAAgent in SystemAgents)
                    {
                    AutoMate.Constructs.v7.AgentConstruct v7AgentConstruct = null;
                    AutoMate.Constructs.v8.AgentConstruct v8AgentConstruct = null;
                    AutoMate.Constructs.v9.AgentConstruct v9AgentConstruct = null;
                    AutoMate.Constructs.v10.AgentConstruct v10AgentConstruct = null;
                    AutoMate.Constructs.v11.AgentConstruct v11AgentConstruct = null;

                    if (SourceDataStoreVersion == 7) v7AgentConstruct = BPAAgent as AutoMate.Constructs.v7.AgentConstruct;
                    if (SourceDataStoreVersion < 8) v8AgentConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertAgent7ToAgent8(v7AgentConstruct);
                    if (SourceDataStoreVersion == 8) v8AgentConstruct = BPAAgent as AutoMate.Constructs.v8.AgentConstruct;
                    if (SourceDataStoreVersion < 9) v9AgentConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertAgent800ToAgent900(v8AgentConstruct);
                    if (SourceDataStoreVersion == 9) v9AgentConstruct = BPAAgent as AutoMate.Constructs.v9.AgentConstruct;
                    if (SourceDataStoreVersion < 10) v10AgentConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertAgent900ToAgent1000(v9AgentConstruct);
                    if (SourceDataStoreVersion == 10) v10AgentConstruct = BPAAgent as AutoMate.Constructs.v10.AgentConstruct;
                    if (SourceDataStoreVersion < 11) v11AgentConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertAgent1000ToAgent1100(v10AgentConstruct);
                    if (SourceDataStoreVersion == 11) v11AgentConstruct = BPAAgent as AutoMate.Constructs.v11.AgentConstruct;

                    RaiseOnConstructUpgraded("Agents", ++ProcessedCount, TotalCount);
                    m_Agents.Add(v11AgentConstruct.ID, v11AgentConstruct);
                    }

                string AgentTime = string.Format("Agents: {0}", DateTime.Now - RightNow);
                sb.AppendLine(AgentTime);
                }
            #endregion

            #region AgentGroups
            // Agent groups follow the same pattern.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentGroups) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemAgentGroups.Count;
                foreach (var BPAAgentGroup in SystemAgentGroups)
                    {
                    AutoMate.Constructs.v7.AgentGroupConstruct v7AgentGroupConstruct = null;
                    AutoMate.Constructs.v8.AgentGroupConstruct v8AgentGroupConstruct = null;
                    AutoMate.Constructs.v9.AgentGroupConstruct v9AgentGroupConstruct = null;
                    AutoMate.Constructs.v10.AgentGroupConstruct v10AgentGroupConstruct = null;
                    AutoMate.Constructs.v11.AgentGroupConstruct v11AgentGroupConstruct = null;

                    if (SourceDataStoreVersion == 7) v7AgentGroupConstruct = BPAAgentGroup as AutoMate.Constructs.v7.AgentGroupConstruct;
                    if (SourceDataStoreVersion < 8) v8AgentGroupConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertAgentGroup7ToAgentGroup8(v7AgentGroupConstruct);
                    if (SourceDataStoreVersion == 8) v8AgentGroupConstruct = BPAAgentGroup as AutoMate.Constructs.v8.AgentGroupConstruct;
                    if (SourceDataStoreVersion < 9) v9AgentGroupConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertAgentGroup800ToAgentGroup900(v8AgentGroupConstruct);
                    if (SourceDataStoreVersion == 9) v9AgentGroupConstruct = BPAAgentGroup as AutoMate.Constructs.v9.AgentGroupConstruct;
                    if (SourceDataStoreVersion < 10) v10AgentGroupConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertAgentGroup900ToAgentGroup1000(v9AgentGroupConstruct);
                    if (SourceDataStoreVersion == 10) v10AgentGroupConstruct = BPAAgentGroup as AutoMate.Constructs.v10.AgentGroupConstruct;
                    if (SourceDataStoreVersion < 11) v11AgentGroupConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertAgentGroup1000ToAgentGroup1100(v10AgentGroupConstruct);
                    if (SourceDataStoreVersion == 11) v11AgentGroupConstruct = BPAAgentGroup as AutoMate.Constructs.v11.AgentGroupConstruct;

                    RaiseOnConstructUpgraded("Agent Groups", ++ProcessedCount, TotalCount);
                    m_AgentGroups.Add(v11AgentGroupConstruct.ID, v11AgentGroupConstruct);
                    }

                string AgentGroupTime = string.Format("Agent Groups: {0}", DateTime.Now - RightNow);
                sb.AppendLine(AgentGroupTime);
                }
            #endregion

            #region AgentProperties
            // Agent properties are keyed by their owning agent's ParentID after conversion.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentProperties) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemAgentProperties.Count;
                foreach (var BPAAgentProperties in SystemAgentProperties)
                    {
                    AutoMate.Constructs.v7.AgentPropertiesConstruct v7AgentPropertiesConstruct = null;
                    AutoMate.Constructs.v8.AgentPropertiesConstruct v8AgentPropertiesConstruct = null;
                    AutoMate.Constructs.v9.AgentPropertiesConstruct v9AgentPropertiesConstruct = null;
                    AutoMate.Constructs.v10.AgentPropertiesConstruct v10AgentPropertiesConstruct = null;
                    AutoMate.Constructs.v11.AgentPropertiesConstruct v11AgentPropertiesConstruct = null;

                    if (SourceDataStoreVersion == 7) v7AgentPropertiesConstruct = BPAAgentProperties as AutoMate.Constructs.v7.AgentPropertiesConstruct;
                    // The v7 to v8 step for agent properties is served by ConversionManagerEx
                    // rather than ConversionManager.
                    if (SourceDataStoreVersion < 8) v8AgentPropertiesConstruct = AutoMate.BPAServer.Migration.v8.ConversionManagerEx.ConvertAgentProperties7ToAgentProperties8(v7AgentPropertiesConstruct);
                    if (SourceDataStoreVersion == 8) v8AgentPropertiesConstruct = BPAAgentProperties as AutoMate.Constructs.v8.AgentPropertiesConstruct;
                    if (SourceDataStoreVersion < 9) v9AgentPropertiesConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertAgentProperties800ToAgentProperties900(v8AgentPropertiesConstruct);
                    if (SourceDataStoreVersion == 9) v9AgentPropertiesConstruct = BPAAgentProperties as AutoMate.Constructs.v9.AgentPropertiesConstruct;
                    if (SourceDataStoreVersion < 10) v10AgentPropertiesConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertAgentProperties900ToAgentProperties1000(v9AgentPropertiesConstruct);
                    if (SourceDataStoreVersion == 10) v10AgentPropertiesConstruct = BPAAgentProperties as AutoMate.Constructs.v10.AgentPropertiesConstruct;
                    if (SourceDataStoreVersion < 11) v11AgentPropertiesConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertAgentProperties1000ToAgentProperties1100(v10AgentPropertiesConstruct);
                    if (SourceDataStoreVersion == 11) v11AgentPropertiesConstruct = BPAAgentProperties as AutoMate.Constructs.v11.AgentPropertiesConstruct;

                    RaiseOnConstructUpgraded("Agent Properties", ++ProcessedCount, TotalCount);
                    // Records with a blank ParentID are dropped after progress is reported, so the
                    // progress total can exceed the number stored; a repeated ParentID throws.
                    if (!string.IsNullOrWhiteSpace(v11AgentPropertiesConstruct.ParentID)) m_AgentProperties.Add(v11AgentPropertiesConstruct.ParentID, v11AgentPropertiesConstruct);
                    }

                string AgentPropertiesTime = string.Format("Agent Properties: {0}", DateTime.Now - RightNow);
                sb.AppendLine(AgentPropertiesTime);
                }
            #endregion

            #region WorkflowProperties
            // Workflow properties are keyed by ParentID with the same rules as agent properties.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowProperties) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemWorkflowProperties.Count;
                foreach (var BPAWorkflowProperties in SystemWorkflowProperties)
                    {
                    AutoMate.Constructs.v7.WorkflowPropertiesConstruct v7WorkflowPropertiesConstruct = null;
                    AutoMate.Constructs.v8.WorkflowPropertiesConstruct v8WorkflowPropertiesConstruct = null;
                    AutoMate.Constructs.v9.WorkflowPropertiesConstruct v9WorkflowPropertiesConstruct = null;
                    AutoMate.Constructs.v10.WorkflowPropertiesConstruct v10WorkflowPropertiesConstruct = null;
                    AutoMate.Constructs.v11.WorkflowPropertiesConstruct v11WorkflowPropertiesConstruct = null;

                    if (SourceDataStoreVersion == 7) v7WorkflowPropertiesConstruct = BPAWorkflowProperties as AutoMate.Constructs.v7.WorkflowPropertiesConstruct;
                    if (SourceDataStoreVersion < 8) v8WorkflowPropertiesConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertWorkflowProperties7ToWorkflowProperties8(v7WorkflowPropertiesConstruct);
                    if (SourceDataStoreVersion == 8) v8WorkflowPropertiesConstruct = BPAWorkflowProperties as AutoMate.Constructs.v8.WorkflowPropertiesConstruct;
                    if (SourceDataStoreVersion < 9) v9WorkflowPropertiesConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertWorkflowProperties800ToWorkflowProperties900(v8WorkflowPropertiesConstruct);
                    if (SourceDataStoreVersion == 9) v9WorkflowPropertiesConstruct = BPAWorkflowProperties as AutoMate.Constructs.v9.WorkflowPropertiesConstruct;
                    if (SourceDataStoreVersion < 10) v10WorkflowPropertiesConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertWorkflowProperties900ToWorkflowProperties1000(v9WorkflowPropertiesConstruct);
                    if (SourceDataStoreVersion == 10) v10WorkflowPropertiesConstruct = BPAWorkflowProperties as AutoMate.Constructs.v10.WorkflowPropertiesConstruct;
                    if (SourceDataStoreVersion < 11) v11WorkflowPropertiesConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertWorkflowProperties1000ToWorkflowProperties1100(v10WorkflowPropertiesConstruct);
                    if (SourceDataStoreVersion == 11) v11WorkflowPropertiesConstruct = BPAWorkflowProperties as AutoMate.Constructs.v11.WorkflowPropertiesConstruct;

                    RaiseOnConstructUpgraded("Workflow Properties", ++ProcessedCount, TotalCount);
                    // Blank ParentID records are skipped; a repeated ParentID throws.
                    if (!string.IsNullOrWhiteSpace(v11WorkflowPropertiesConstruct.ParentID)) m_WorkflowProperties.Add(v11WorkflowPropertiesConstruct.ParentID, v11WorkflowPropertiesConstruct);
                    }
                string WorkflowPropertiesTime = string.Format("Workflow Properties: {0}", DateTime.Now - RightNow);
                sb.AppendLine(WorkflowPropertiesTime);
                }
            #endregion

            #region Added WorkflowItemProperties
            // Workflow item properties exist from v8 on, so this chain starts at the v8 cast; for
            // v7 the source list is empty and the loop does not run.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowItemProperties) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemWorkflowItemProperties.Count;
                foreach (var WorkflowItemProperties in SystemWorkflowItemProperties)
                    {
                    // No v7 variable is declared here, and a v7 source never reaches this loop
                    // body.
                    AutoMate.Constructs.v8.WorkflowItemPropertiesConstruct v8WorkflowItemPropertiesConstruct = null;
                    AutoMate.Constructs.v9.WorkflowItemPropertiesConstruct v9WorkflowItemPropertiesConstruct = null;
                    AutoMate.Constructs.v10.WorkflowItemPropertiesConstruct v10WorkflowItemPropertiesConstruct = null;
                    AutoMate.Constructs.v11.WorkflowItemPropertiesConstruct v11WorkflowItemPropertiesConstruct = null;

                    if (SourceDataStoreVersion == 8) v8WorkflowItemPropertiesConstruct = WorkflowItemProperties as AutoMate.Constructs.v8.WorkflowItemPropertiesConstruct;
                    if (SourceDataStoreVersion < 9) v9WorkflowItemPropertiesConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertWorkflowItemProperties800ToWorkflowItemProperties900(v8WorkflowItemPropertiesConstruct);
                    if (SourceDataStoreVersion == 9) v9WorkflowItemPropertiesConstruct = WorkflowItemProperties as AutoMate.Constructs.v9.WorkflowItemPropertiesConstruct;
                    if (SourceDataStoreVersion < 10) v10WorkflowItemPropertiesConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertWorkflowItemProperties900ToWorkflowItemProperties1000(v9WorkflowItemPropertiesConstruct);
                    if (SourceDataStoreVersion == 10) v10WorkflowItemPropertiesConstruct = WorkflowItemProperties as AutoMate.Constructs.v10.WorkflowItemPropertiesConstruct;
                    if (SourceDataStoreVersion < 11) v11WorkflowItemPropertiesConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertWorkflowItemProperties1000ToWorkflowItemProperties1100(v10WorkflowItemPropertiesConstruct);
                    if (SourceDataStoreVersion == 11) v11WorkflowItemPropertiesConstruct = WorkflowItemProperties as AutoMate.Constructs.v11.WorkflowItemPropertiesConstruct;

                    RaiseOnConstructUpgraded("Workflow Item Properties", ++ProcessedCount, TotalCount);
                    // Records without a ParentID are dropped; for the rest only the newest per
                    // parent is kept.
                    if (!string.IsNullOrWhiteSpace(v11WorkflowItemPropertiesConstruct.ParentID))
                        {
                        AutoMate.Constructs.v11.WorkflowItemPropertiesConstruct theWorkflowItemProperty = null;
                        if (m_WorkflowItemProperties.ContainsKey(v11WorkflowItemPropertiesConstruct.ParentID))
                            {
                            theWorkflowItemProperty = m_WorkflowItemProperties[v11WorkflowItemPropertiesConstruct.ParentID];
                            // Example: for one parent stored with ModifiedOn at 10:00, a record
                            // from 11:00 replaces it while one from 09:00 is ignored; with equal
                            // times the first one met stays.
                            if (v11WorkflowItemPropertiesConstruct.ModifiedOn > theWorkflowItemProperty.ModifiedOn)
                                {
                                m_WorkflowItemProperties.Remove(v11WorkflowItemPropertiesConstruct.ParentID);
                                m_WorkflowItemProperties.Add(v11WorkflowItemPropertiesConstruct.ParentID, v11WorkflowItemPropertiesConstruct);
                                }
                            }
                        else
                            {
                            // First record seen for this parent; later ones for the same parent
                            // are settled by the ModifiedOn comparison above.
                            m_WorkflowItemProperties.Add(v11WorkflowItemPropertiesConstruct.ParentID, v11WorkflowItemPropertiesConstruct);
                            }
                        }
                    }

                string WorkflowItemPropertiesTime = string.Format("Workflow Item Properties: {0}", DateTime.Now - RightNow);
                sb.AppendLine(WorkflowItemPropertiesTime);
                }
            #endregion

            #region TaskProperties
            // Task properties are keyed by ParentID; unlike agent and workflow properties, a
            // repeated parent is tolerated.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.TaskProperties) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemTaskProperties.Count;
                foreach (var BPATaskProperties in SystemTaskProperties)
                    {
                    AutoMate.Constructs.v7.TaskPropertiesConstruct v7TaskPropertiesConstruct = null;
                    AutoMate.Constructs.v8.TaskPropertiesConstruct v8TaskPropertiesConstruct = null;
                    AutoMate.Constructs.v9.TaskPropertiesConstruct v9TaskPropertiesConstruct = null;
                    AutoMate.Constructs.v10.TaskPropertiesConstruct v10TaskPropertiesConstruct = null;
                    AutoMate.Constructs.v11.TaskPropertiesConstruct v11TaskPropertiesConstruct = null;

                    if (SourceDataStoreVersion == 7) v7TaskPropertiesConstruct = BPATaskProperties as AutoMate.Constructs.v7.TaskPropertiesConstruct;
                    if (SourceDataStoreVersion < 8) v8TaskPropertiesConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertTaskProperties7ToTaskProperties8(v7TaskPropertiesConstruct);
                    if (SourceDataStoreVersion == 8) v8TaskPropertiesConstruct = BPATaskProperties as AutoMate.Constructs.v8.TaskPropertiesConstruct;
                    if (SourceDataStoreVersion < 9) v9TaskPropertiesConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertTaskProperties800ToTaskProperties900(v8TaskPropertiesConstruct);
                    if (SourceDataStoreVersion == 9) v9TaskPropertiesConstruct = BPATaskProperties as AutoMate.Constructs.v9.TaskPropertiesConstruct;
                    if (SourceDataStoreVersion < 10) v10TaskPropertiesConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertTaskProperties900ToTaskProperties1000(v9TaskPropertiesConstruct);
                    if (SourceDataStoreVersion == 10) v10TaskPropertiesConstruct = BPATaskProperties as AutoMate.Constructs.v10.TaskPropertiesConstruct;
                    if (SourceDataStoreVersion < 11) v11TaskPropertiesConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertTaskProperties1000ToTaskProperties1100(v10TaskPropertiesConstruct);
                    if (SourceDataStoreVersion == 11) v11TaskPropertiesConstruct = BPATaskProperties as AutoMate.Constructs.v11.TaskPropertiesConstruct;

                    RaiseOnConstructUpgraded("Task Properties", ++ProcessedCount, TotalCount);
                    // The first record per ParentID wins and later duplicates are skipped without
                    // error; blank parents are dropped.
                    if (!string.IsNullOrWhiteSpace(v11TaskPropertiesConstruct.ParentID) && !m_TaskProperties.ContainsKey(v11TaskPropertiesConstruct.ParentID)) m_TaskProperties.Add(v11TaskPropertiesConstruct.ParentID, v11TaskPropertiesConstruct);
                    }

                string TaskPropertiesTime = string.Format("Task Properties: {0}", DateTime.Now - RightNow);
                sb.AppendLine(TaskPropertiesTime);
                }
            #endregion

            #region ItemPermissions
            // Source item permissions go into the same two-level dictionary that already holds the
            // permissions created for user folders.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ItemPermissions) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemItemPermissions.Count;
                foreach (var BPAItemPermission in SystemItemPermissions)
                    {
                    AutoMate.Constructs.v7.ItemPermissionsConstruct v7ItemPermissionsConstruct = null;
                    AutoMate.Constructs.v8.ItemPermissionsConstruct v8ItemPermissionsConstruct = null;
                    AutoMate.Constructs.v9.ItemPermissionsConstruct v9ItemPermissionsConstruct = null;
                    AutoMate.Constructs.v10.ItemPermissionsConstruct v10ItemPermissionsConstruct = null;
                    AutoMate.Constructs.v11.ItemPermissionsConstruct v11ItemPermissionsConstruct = null;

                    if (SourceDataStoreVersion == 7) v7ItemPermissionsConstruct = BPAItemPermission as AutoMate.Constructs.v7.ItemPermissionsConstruct;
                    if (SourceDataStoreVersion < 8) v8ItemPermissionsConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertItemPermissions7ToItemPermissions8(v7ItemPermissionsConstruct);
                    if (SourceDataStoreVersion == 8) v8ItemPermissionsConstruct = BPAItemPermission as AutoMate.Constructs.v8.ItemPermissionsConstruct;
                    if (SourceDataStoreVersion < 9) v9ItemPermissionsConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertItemPermissions800ToItemPermissions900(v8ItemPermissionsConstruct);
                    if (SourceDataStoreVersion == 9) v9ItemPermissionsConstruct = BPAItemPermission as AutoMate.Constructs.v9.ItemPermissionsConstruct;
                    if (SourceDataStoreVersion < 10) v10ItemPermissionsConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertItemPermissions900ToItemPermissions1000(v9ItemPermissionsConstruct);
                    if (SourceDataStoreVersion == 10) v10ItemPermissionsConstruct = BPAItemPermission as AutoMate.Constructs.v10.ItemPermissionsConstruct;
                    if (SourceDataStoreVersion < 11) v11ItemPermissionsConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertItemPermissions1000ToItemPermissions1100(v10ItemPermissionsConstruct);
                    if (SourceDataStoreVersion == 11) v11ItemPermissionsConstruct = BPAItemPermission as AutoMate.Constructs.v11.ItemPermissionsConstruct;

                    RaiseOnConstructUpgraded("Item Permissions", ++ProcessedCount, TotalCount);
                    Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct> GroupDictionary = null;
                    // The outer entry for a construct is created on first sight and then reused
                    // for each further group on that construct.
                    if (!m_ItemPermissions.ContainsKey(v11ItemPermissionsConstruct.ConstructID))
                        {
                        GroupDictionary = new Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct>();
                        m_ItemPermissions.Add(v11ItemPermissionsConstruct.ConstructID, GroupDictionary);
                        }
                    GroupDictionary = m_ItemPermissions[v11ItemPermissionsConstruct.ConstructID];
                    // A repeated ConstructID and GroupID pair throws, including one that matches a
                    // permission created for a user folder above.
                    GroupDictionary.Add(v11ItemPermissionsConstruct.GroupID, v11ItemPermissionsConstruct);
                    }
                string ItemPermissionsTime = string.Format("Item Permissions: {0}", DateTime.Now - RightNow);
                sb.AppendLine(ItemPermissionsTime);
                }
            #endregion

            #region ExclusionPeriods
            // Exclusion periods are only upgraded from v9, v10 and v11 sources; v7 and v8 never
            // read any, and a null collection is skipped rather than iterated.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Exclusions) != 0)
                {
                if (SystemExclusionPeriods != null && (SourceDataStoreVersion != 7 && SourceDataStoreVersion != 8))
                    {
                    RightNow = DateTime.Now;
                    int ProcessedCount = 0;
                    int TotalCount = SystemExclusionPeriods.Count;
                    foreach (var BPAExclusionPeriod in SystemExclusionPeriods)
                        {
                        AutoMate.Constructs.v9.ExclusionPeriod v9ExclusionPeriod = null;
                        AutoMate.Constructs.v10.ExclusionPeriod v10ExclusionPeriod = null;
                        AutoMate.Constructs.v11.ExclusionPeriod v11ExclusionPeriod = null;

                        if (SourceDataStoreVersion == 9) v9ExclusionPeriod = BPAExclusionPeriod as AutoMate.Constructs.v9.ExclusionPeriod;
                        // The chain starts at v9, since earlier versions have no exclusion
                        // periods.
                        if (SourceDataStoreVersion < 10) v10ExclusionPeriod = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertExclusionPeriod900ToExclusionPeriod1000(v9ExclusionPeriod);
                        if (SourceDataStoreVersion == 10) v10ExclusionPeriod = BPAExclusionPeriod as AutoMate.Constructs.v10.ExclusionPeriod;
                        if (SourceDataStoreVersion < 11) v11ExclusionPeriod = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertExclusionPeriod1000ToExclusionPeriod1100(v10ExclusionPeriod);
                        if (SourceDataStoreVersion == 11) v11ExclusionPeriod = BPAExclusionPeriod as AutoMate.Constructs.v11.ExclusionPeriod;

                        RaiseOnConstructUpgraded("Exclusions", ++ProcessedCount, TotalCount);
                        Dictionary<string, AutoMate.Constructs.v11.ExclusionPeriod> EPDictionary = null;
                        // Exclusions are stored two levels deep: the construct they apply to, then
                        // the exclusion period's own ID.
                        if (!m_Exclusions.ContainsKey(v11ExclusionPeriod.ConstructID))
                            {
                            EPDictionary = new Dictionary<string, AutoMate.Constructs.v11.ExclusionPeriod>();
                            m_Exclusions.Add(v11ExclusionPeriod.ConstructID, EPDictionary);
                            }
                        EPDictionary = m_Exclusions[v11ExclusionPeriod.ConstructID];
                        // A repeated period ID under the same construct throws.
                        EPDictionary.Add(v11ExclusionPeriod.ID, v11ExclusionPeriod);
                        }
                    string ExclusionsTime = string.Format("Exclusions: {0}", DateTime.Now - RightNow);
                    sb.AppendLine(ExclusionsTime);
                    }
                }
            #endregion
            
            #region SystemPermissions
            // System permissions are keyed by GroupID after conversion.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.SystemPermissions) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemSystemPermissions.Count;
                foreach (var BPASystemPermission in SystemSystemPermissions)
                    {
                    AutoMate.Constructs.v7.SystemPermissionsConstruct v7SystemPermissionsConstruct = null;
                    AutoMate.Constructs.v8.SystemPermissionsConstruct v8SystemPermissionsConstruct = null;
                    AutoMate.Constructs.v9.SystemPermissionsConstruct v9SystemPermissionsConstruct = null;
                    AutoMate.Constructs.v10.SystemPermissionsConstruct v10SystemPermissionsConstruct = null;
                    AutoMate.Constructs.v11.SystemPermissionsConstruct v11SystemPermissionsConstruct = null;

                    if (SourceDataStoreVersion == 7) v7SystemPermissionsConstruct = BPASystemPermission as AutoMate.Constructs.v7.SystemPermissionsConstruct;
                    if (SourceDataStoreVersion < 8) v8SystemPermissionsConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertSystemPermissions7ToSystemPermissions8(v7SystemPermissionsConstruct);
                    if (SourceDataStoreVersion == 8) v8SystemPermissionsConstruct = BPASystemPermission as AutoMate.Constructs.v8.SystemPermissionsConstruct;
                    if (SourceDataStoreVersion < 9) v9SystemPermissionsConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertSystemPermissions800ToSystemPermissions900(v8SystemPermissionsConstruct);
                    if (SourceDataStoreVersion == 9) v9SystemPermissionsConstruct = BPASystemPermission as AutoMate.Constructs.v9.SystemPermissionsConstruct;
                    if (SourceDataStoreVersion < 10) v10SystemPermissionsConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertSystemPermissions900ToSystemPermissions1000(v9SystemPermissionsConstruct);
                    if (SourceDataStoreVersion == 10) v10SystemPermissionsConstruct = BPASystemPermission as AutoMate.Constructs.v10.SystemPermissionsConstruct;
                    if (SourceDataStoreVersion < 11) v11SystemPermissionsConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertSystemPermissions1000ToSystemPermissions1100(v10SystemPermissionsConstruct);
                    if (SourceDataStoreVersion == 11) v11SystemPermissionsConstruct = BPASystemPermission as AutoMate.Constructs.v11.SystemPermissionsConstruct;

                    RaiseOnConstructUpgraded("System Permissions", ++ProcessedCount, TotalCount);
                    // One record per group; a second record for the same GroupID throws.
                    m_SystemPermissions.Add(v11SystemPermissionsConstruct.GroupID, v11SystemPermissionsConstruct);
                    }
                string SystemPermissionsTime = string.Format("System Permissions: {0}", DateTime.Now - RightNow);
                sb.AppendLine(SystemPermissionsTime);
                }
            #endregion

            #region GeneralEvents
            // General events are keyed by event ID after conversion.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.GeneralEvents) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemGeneralEvents.Count;
                foreach (var BPAGeneralEvent in SystemGeneralEvents)
                    {
                    AutoMate.Constructs.v7.GeneralEventConstruct v7GeneralEventConstruct = null;
                    AutoMate.Constructs.v8.GeneralEventConstruct v8GeneralEventConstruct = null;
                    AutoMate.Constructs.v9.GeneralEventConstruct v9GeneralEventConstruct = null;
                    AutoMate.Constructs.v10.GeneralEventConstruct v10GeneralEventConstruct = null;
                    AutoMate.Constructs.v11.GeneralEventConstruct v11GeneralEventConstruct = null;

                    if (SourceDataStoreVersion == 7) v7GeneralEventConstruct = BPAGeneralEvent as AutoMate.Constructs.v7.GeneralEventConstruct;
                    if (SourceDataStoreVersion < 8) v8GeneralEventConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertGeneralEvent7ToGeneralEvent8(v7GeneralEventConstruct);
                    if (SourceDataStoreVersion == 8) v8GeneralEventConstruct = BPAGeneralEvent as AutoMate.Constructs.v8.GeneralEventConstruct;
                    if (SourceDataStoreVersion < 9) v9GeneralEventConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertGeneralEvent800ToGeneralEvent900(v8GeneralEventConstruct);
                    if (SourceDataStoreVersion == 9) v9GeneralEventConstruct = BPAGeneralEvent as AutoMate.Constructs.v9.GeneralEventConstruct;
                    if (SourceDataStoreVersion < 10) v10GeneralEventConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertGeneralEvent900ToGeneralEvent1000(v9GeneralEventConstruct);
                    if (SourceDataStoreVersion == 10) v10GeneralEventConstruct = BPAGeneralEvent as AutoMate.Constructs.v10.GeneralEventConstruct;
                    if (SourceDataStoreVersion < 11) v11GeneralEventConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertGeneralEvent1000ToGeneralEvent1100(v10GeneralEventConstruct);
                    if (SourceDataStoreVersion == 11) v11GeneralEventConstruct = BPAGeneralEvent as AutoMate.Constructs.v11.GeneralEventConstruct;

                    RaiseOnConstructUpgraded("General Events", ++ProcessedCount, TotalCount);
                    m_GeneralEvents.Add(v11GeneralEventConstruct.ID, v11GeneralEventConstruct);
                    }

                string GeneralEventsTime = string.Format("General Events: {0}", DateTime.Now - RightNow);
                sb.AppendLine(GeneralEventsTime);
                }
            #endregion

            #region ExecutionEvents
            // Execution events are keyed by event ID after conversion.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ExecutionEvents) != 0)
                {
                RightNow = DateTime.Now;
                int ProcessedCount = 0;
                int TotalCount = SystemExecutionEvents.Count;
                foreach (var BPAExecutionEvent in SystemExecutionEvents)
                    {
                    AutoMate.Constructs.v7.ExecutionEventConstruct v7ExecutionEventConstruct = null;
                    AutoMate.Constructs.v8.ExecutionEventConstruct v8ExecutionEventConstruct = null;
                    AutoMate.Constructs.v9.ExecutionEventConstruct v9ExecutionEventConstruct = null;
                    AutoMate.Constructs.v10.ExecutionEventConstruct v10ExecutionEventConstruct = null;
                    AutoMate.Constructs.v11.ExecutionEventConstruct v11ExecutionEventConstruct = null;

                    if (SourceDataStoreVersion == 7) v7ExecutionEventConstruct = BPAExecutionEvent as AutoMate.Constructs.v7.ExecutionEventConstruct;
                    if (SourceDataStoreVersion < 8) v8ExecutionEventConstruct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertExecutionEvent7ToExecutionEvent8(v7ExecutionEventConstruct);
                    if (SourceDataStoreVersion == 8) v8ExecutionEventConstruct = BPAExecutionEvent as AutoMate.Constructs.v8.ExecutionEventConstruct;
                    if (SourceDataStoreVersion < 9) v9ExecutionEventConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertExecutionEvent800ToExecutionEvent900(v8ExecutionEventConstruct);
                    if (SourceDataStoreVersion == 9) v9ExecutionEventConstruct = BPAExecutionEvent as AutoMate.Constructs.v9.ExecutionEventConstruct;
                    if (SourceDataStoreVersion < 10) v10ExecutionEventConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertExecutionEvent900ToExecutionEvent1000(v9ExecutionEventConstruct);
                    if (SourceDataStoreVersion == 10) v10ExecutionEventConstruct = BPAExecutionEvent as AutoMate.Constructs.v10.ExecutionEventConstruct;
                    if (SourceDataStoreVersion < 11) v11ExecutionEventConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertExecutionEvent1000ToExecutionEvent1100(v10ExecutionEventConstruct);
                    if (SourceDataStoreVersion == 11) v11ExecutionEventConstruct = BPAExecutionEvent as AutoMate.Constructs.v11.ExecutionEventConstruct;

                    RaiseOnConstructUpgraded("Execution Events", ++ProcessedCount, TotalCount);
                    m_ExecutionEvents.Add(v11ExecutionEventConstruct.ID, v11ExecutionEventConstruct);
                    }

                string ExecutionEventsTime = string.Format("Execution Events: {0}", DateTime.Now - RightNow);
                sb.AppendLine(ExecutionEventsTime);
                }
            #endregion

            #region ServerProperties
            // Server properties are handled outside the bit-field checks, and a timing line is
            // appended even when nothing is converted.
            RightNow = DateTime.Now;
            int ProcessedPropertiesCount = 0;
            int TotalPropertiesCount = 1;
            // For v7 this always runs, using the supplied record or a default one. For v8 to v11
            // it runs only if the source read returned a record, which requires the
            // ServerProperties bit.
            if (SystemServerProperties != null || (SourceDataStoreVersion == 7))
                {
                AutoMate.Constructs.v7.ServerPropertiesConstructEx4 v7ServerPropertiesConstruct = null;
                AutoMate.Constructs.v8.ServerPropertiesConstruct v8ServerPropertiesConstruct = null;
                AutoMate.Constructs.v9.ServerPropertiesConstruct v9ServerPropertiesConstruct = null;
                AutoMate.Constructs.v10.ServerPropertiesConstruct v10ServerPropertiesConstruct = null;
                AutoMate.Constructs.v11.ServerPropertiesConstruct v11ServerPropertiesConstruct = null;
                if (SourceDataStoreVersion == 7)
                    {
                    // An explicit cast is used, so a non-null BPA7ServerProperties of any other
                    // type throws InvalidCastException; a null one is replaced by a
                    // default-constructed record.
                    if (BPA7ServerProperties != null) v7ServerPropertiesConstruct = (AutoMate.Constructs.v7.ServerPropertiesConstructEx4)BPA7ServerProperties;
                    else v7ServerPropertiesConstruct = new AutoMate.Constructs.v7.ServerPropertiesConstructEx4();
                    // The v7 record is given the fixed ID used when later versions read their
                    // server properties.
                    v7ServerPropertiesConstruct.ID = "{F910794D-0969-409d-9096-BB9A5BF3D5FE}";
                    }
                // The same stepwise chain as other constructs; the v7 to v8 step comes from
                // ConversionManagerEx.
                if (SourceDataStoreVersion < 8) v8ServerPropertiesConstruct = AutoMate.BPAServer.Migration.v8.ConversionManagerEx.ConvertServerProperties7ToServerProperties8(v7ServerPropertiesConstruct);
                if (SourceDataStoreVersion == 8) v8ServerPropertiesConstruct = SystemServerProperties as AutoMate.Constructs.v8.ServerPropertiesConstruct;
                if (SourceDataStoreVersion < 9) v9ServerPropertiesConstruct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertServerProperties800ToServerProperties900(v8ServerPropertiesConstruct);
                if (SourceDataStoreVersion == 9) v9ServerPropertiesConstruct = SystemServerProperties as AutoMate.Constructs.v9.ServerPropertiesConstruct;
                if (SourceDataStoreVersion < 10) v10ServerPropertiesConstruct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertServerProperties900ToServerProperties1000(v9ServerPropertiesConstruct);
                if (SourceDataStoreVersion == 10) v10ServerPropertiesConstruct = SystemServerProperties as AutoMate.Constructs.v10.ServerPropertiesConstruct;
                if (SourceDataStoreVersion < 11) v11ServerPropertiesConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertServerProperties1000ToServerProperties1100(v10ServerPropertiesConstruct);
                if (SourceDataStoreVersion == 11) v11ServerPropertiesConstruct = SystemServerProperties as AutoMate.Constructs.v11.ServerPropertiesConstruct;

                RaiseOnConstructUpgraded("Server Properties", ++ProcessedPropertiesCount, TotalPropertiesCount);
                // Replaces any earlier value; the commit step inserts this record whenever it is
                // not null, whatever the bits say.
                m_ServerProperties = v11ServerPropertiesConstruct;
                }
            string ServerPropertiesTime = string.Format("Server Properties: {0}", DateTime.Now - RightNow);
            sb.AppendLine(ServerPropertiesTime);

            #endregion

            #region APIPermissions
            // API permissions are upgraded only for v10 and v11 sources, and only when the source
            // read returned a collection.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ApiPermissions) != 0)
                {
                if (SystemApiPermission != null && (SourceDataStoreVersion != 7 && SourceDataStoreVersion != 8 && SourceDataStoreVersion != 9))
                    {
                    RightNow = DateTime.Now;
                    int ProcessedCount = 0;
                    int TotalCount = SystemApiPermission.Count;
                    foreach (var BPAApiPermission in SystemApiPermission)
                        {
                        AutoMate.Constructs.v10.ApiPermissionsConstruct v10ApiPermissionConstruct = null;
                        AutoMate.Constructs.v11.ApiPermissionsConstruct v11ApiPermissionConstruct = null;

                        if (SourceDataStoreVersion == 10) v10ApiPermissionConstruct = BPAApiPermission as AutoMate.Constructs.v10.ApiPermissionsConstruct;
                        // For a v10 source this converts to v11; for v11 the item is cast below
                        // instead.
                        if (SourceDataStoreVersion < 11) v11ApiPermissionConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertApiPermissions1000ToApiPermissions1100(v10ApiPermissionConstruct);
                        if (SourceDataStoreVersion == 11) v11ApiPermissionConstruct = BPAApiPermission as AutoMate.Constructs.v11.ApiPermissionsConstruct;

                        RaiseOnConstructUpgraded("API Permissions", ++ProcessedCount, TotalCount);
                        // Keyed by GroupID; a duplicate throws.
                        m_ApiPermissions.Add(v11ApiPermissionConstruct.GroupID, v11ApiPermissionConstruct);
                        }
                    string ApiPermissionTime = string.Format("API Permissions: {0}", DateTime.Now - RightNow);
                    sb.AppendLine(ApiPermissionTime);
                    }
                }
            #endregion

            #region Instances
            // Instances are upgraded only from v10 and v11 sources.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Instances) != 0)
                {
                if (SystemInstances != null && (SourceDataStoreVersion != 7 && SourceDataStoreVersion != 8 && SourceDataStoreVersion != 9))
                    {
                    RightNow = DateTime.Now;
                    int ProcessedCount = 0;
                    int TotalCount = SystemInstances.Count;
                    foreach (var BPAInstance in SystemInstances)
                        {
                        AutoMate.Constructs.v10.InstanceConstruct v10InstanceConstruct = null;
                        AutoMate.Constructs.v11.InstanceConstruct v11InstanceConstruct = null;

                        if (SourceDataStoreVersion == 10) v10InstanceConstruct = BPAInstance as AutoMate.Constructs.v10.InstanceConstruct;
                        if (SourceDataStoreVersion < 11) v11InstanceConstruct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertInstance1000ToInstance1100(v10InstanceConstruct);
                        if (SourceDataStoreVersion == 11) v11InstanceConstruct = BPAInstance as AutoMate.Constructs.v11.InstanceConstruct;

                        RaiseOnConstructUpgraded("Instances", ++ProcessedCount, TotalCount);
                        // Keyed by InstanceID, not a general construct ID.
                        m_Instances.Add(v11InstanceConstruct.InstanceID, v11InstanceConstruct);
                        }
                    string InstanceTime = string.Format("Instances: {0}", DateTime.Now - RightNow);
                    sb.AppendLine(InstanceTime);
                    }
                }
            #endregion

            #region Credentials
            // Credentials are taken only from v11 sources, with no conversion.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Credentials) != 0)
                {
                if (SystemCredentials != null && (SourceDataStoreVersion != 7 && SourceDataStoreVersion != 8 && SourceDataStoreVersion != 9 && SourceDataStoreVersion != 10))
                    {
                    RightNow = DateTime.Now;
                    int ProcessedCount = 0;
                    int TotalCount = SystemCredentials.Count;
                    // The typed foreach casts each element to the v11 credential type and throws
                    // InvalidCastException on any other type.
                    foreach (AutoMate.Constructs.v11.CredentialConstruct BPACredential in SystemCredentials)
                        {
                        AutoMate.Constructs.v11.CredentialConstruct v11CredentialConstruct = null;

                        if (SourceDataStoreVersion == 11)
                            {
                            v11CredentialConstruct = BPACredential;
                            }

                        RaiseOnConstructUpgraded("Credentials", ++ProcessedCount, TotalCount);
                        // Keyed by Name; two credentials sharing a name make Add throw.
                        m_Credentials.Add(v11CredentialConstruct.Name, v11CredentialConstruct);
                        }
                    string CredentialsTime = string.Format("Credentials: {0}", DateTime.Now - RightNow);
                    sb.AppendLine(CredentialsTime);
                    }
                }
            #endregion

            #region VaultConnections
            // Vault connections are taken only from v11 sources, like credentials.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.VaultConnections) != 0)
                {
                if (SystemVaultConnections != null && (SourceDataStoreVersion != 7 && SourceDataStoreVersion != 8 && SourceDataStoreVersion != 9 && SourceDataStoreVersion != 10))
                    {
                    RightNow = DateTime.Now;
                    int ProcessedCount = 0;
                    int TotalCount = SystemVaultConnections.Count;
                    foreach (AutoMate.Constructs.v11.VaultConnectionConstruct BPAVaultConnection in SystemVaultConnections)
                        {
                        AutoMate.Constructs.v11.VaultConnectionConstruct v11VaultConnectionConstruct = null;

                        if (SourceDataStoreVersion == 11)
                            {
                            v11VaultConnectionConstruct = BPAVaultConnection;
                            }

                        RaiseOnConstructUpgraded("Vault Connections", ++ProcessedCount, TotalCount);
                        // Keyed by Name; a duplicate name throws.
                        m_VaultConnections.Add(v11VaultConnectionConstruct.Name, v11VaultConnectionConstruct);
                        }
                    string VaultConnectionsTime = string.Format("Vault Connections: {0}", DateTime.Now - RightNow);
                    sb.AppendLine(VaultConnectionsTime);
                    }
                }
            #endregion

            // One Information entry holds every region's timing line, in the order the regions
            // ran.
            AutoMate.Utilities.v11.StringManager.GuardedWriteToEventLog(EVENTLOGSOURCE,
                sb.ToString(),
                System.Diagnostics.EventLogEntryType.Information);

            // Fires only after every selected table has been upgraded; an exception in any region
            // leaves it unraised.
            RaiseOnUpgradingFinished();
            }

        /// <summary>
        /// Inserts everything held in the dictionaries through a v11 data manager, one record at a
        /// time, in a fixed table order, then flushes. Constants and SQL connections are passed in
        /// separately and upgraded here instead of in MigrateFromSourceDatastore.
        /// </summary>
        private void CommitToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType,
            string DestinationConnectionString,
            UInt64 BitFieldOfTablesToTransfer,
            ArrayList SystemConstants,
			ArrayList SystemSqlConnections)
            {
            DateTime RightNow;

            AutoMate.BPAServer.DataManager.v11.BPAServerDataManager DestinationDataManager = new AutoMate.BPAServer.DataManager.v11.BPAServerDataManager(AutoMate.BPAServer.DataManager.v11.ServerType.Hub);
            // Jet4 and OleDb share the OLE DB adapter; other types such as VistaDB have no case
            // and load no adapter.
            switch (DestinationDataStoreType)
                {
                case AutoMate.Constructs.v11.DataStoreType.Jet4:
                case AutoMate.Constructs.v11.DataStoreType.OleDb:
                    DestinationDataManager.LoadOleDbDataAdapter(DestinationConnectionString);
                    break;
                case AutoMate.Constructs.v11.DataStoreType.SqlServer:
                    DestinationDataManager.LoadSQLDataAdapter(DestinationConnectionString);
                    break;
                case AutoMate.Constructs.v11.DataStoreType.MySql:
                    DestinationDataManager.LoadMySQLDataAdapter(DestinationConnectionString);
                    break;
                case AutoMate.Constructs.v11.DataStoreType.Odp:
                    DestinationDataManager.LoadODPDataAdapter(DestinationConnectionString);
                    break;
                }

            StringBuilder sb = new StringBuilder();
            // Folders go in first, including the per-user folders created while users were
            // upgraded.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Folders) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_Folders.Values.Count;
                foreach (AutoMate.Constructs.v11.FolderConstruct ItemToInsert in m_Folders.Values)
                    {
                    // One CreateRecord per folder, each followed by a progress event with a
                    // one-based count.
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Folders", ++MigratedCount, TotalCount);
                    }
                string FolderTime = string.Format("Folders: {0}", DateTime.Now - RightNow);
                sb.AppendLine(FolderTime);
                }

            // Tasks are inserted with the AML read back from the converter output files.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Tasks) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_Tasks.Values.Count;
                foreach (AutoMate.Constructs.v11.TaskConstruct ItemToInsert in m_Tasks.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Tasks", ++MigratedCount, TotalCount);
                    }
                string TaskTime = string.Format("Tasks: {0}", DateTime.Now - RightNow);
                sb.AppendLine(TaskTime);
                }

            // Processes are inserted from m_Processes in dictionary order.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Processes) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_Processes.Values.Count;
                foreach (AutoMate.Constructs.v11.ProcessConstruct ItemToInsert in m_Processes.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Processes", ++MigratedCount, TotalCount);
                    }
                string ProcessTime = string.Format("Processes: {0}", DateTime.Now - RightNow);
                sb.AppendLine(ProcessTime);
                }

            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Workflows) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_Workflows.Values.Count;
                foreach (AutoMate.Constructs.v11.WorkFlowConstruct ItemToInsert in m_Workflows.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Workflows", ++MigratedCount, TotalCount);
                    }
                string WorkflowTime = string.Format("Workflows: {0}", DateTime.Now - RightNow);
                sb.AppendLine(WorkflowTime);
                }

            // Triggers are reported here under the label "Triggers".
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Triggers) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_Triggers.Values.Count;
                foreach (AutoMate.Constructs.v11.TriggerConstruct ItemToInsert in m_Triggers.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);

                    RaiseOnConstructMigrated("Triggers", ++MigratedCount, TotalCount);
                    }
                string TriggerTime = string.Format("Triggers: {0}", DateTime.Now - RightNow);
                sb.AppendLine(TriggerTime);
                }

            // Users are inserted with any folder IDs assigned during the upgrade.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Users) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_Users.Values.Count;
                foreach (AutoMate.Constructs.v11.UserConstruct ItemToInsert in m_Users.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Users", ++MigratedCount, TotalCount);
                    }
                string UserTime = string.Format("Users: {0}", DateTime.Now - RightNow);
                sb.AppendLine(UserTime);
                }

            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.UserGroups) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_UserGroups.Values.Count;
                foreach (AutoMate.Constructs.v11.UserGroupConstruct ItemToInsert in m_UserGroups.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("User Groups", ++MigratedCount, TotalCount);
                    }
                string UserGroupTime = string.Format("User Groups: {0}", DateTime.Now - RightNow);
                sb.AppendLine(UserGroupTime);
                }

            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Agents) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_Agents.Values.Count;
                foreach (AutoMate.Constructs.v11.AgentConstruct ItemToInsert in m_Agents.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Agents", ++MigratedCount, TotalCount);
                    }
                string AgentTime = string.Format("Agents: {0}", DateTime.Now - RightNow);
                sb.AppendLine(AgentTime);
                }

            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentGroups) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_AgentGroups.Values.Count;
                foreach (AutoMate.Constructs.v11.AgentGroupConstruct ItemToInsert in m_AgentGroups.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Agent Groups", ++MigratedCount, TotalCount);
                    }
                string AgentGroupTime = string.Format("Agent Groups: {0}", DateTime.Now - RightNow);
                sb.AppendLine(AgentGroupTime);
                }

            // Properties tables are inserted after the items they belong to, one record per
            // ParentID key.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.AgentProperties) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_AgentProperties.Values.Count;
                foreach (AutoMate.Constructs.v11.AgentPropertiesConstruct ItemToInsert in m_AgentProperties.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Agent Properties", ++MigratedCount, TotalCount);
                    }
                string AgentPropertiesTime = string.Format("Agent Properties: {0}", DateTime.Now - RightNow);
                sb.AppendLine(AgentPropertiesTime);
                }

            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowProperties) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_WorkflowProperties.Values.Count;
                foreach (AutoMate.Constructs.v11.WorkflowPropertiesConstruct ItemToInsert in m_WorkflowProperties.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Workflow Properties", ++MigratedCount, TotalCount);
                    }
                string WorkflowPropertiesTime = string.Format("Workflow Properties: {0}", DateTime.Now - RightNow);
                sb.AppendLine(WorkflowPropertiesTime);
                }

            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.WorkflowItemProperties) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_WorkflowItemProperties.Values.Count;
                foreach (AutoMate.Constructs.v11.WorkflowItemPropertiesConstruct ItemToInsert in m_WorkflowItemProperties.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Workflow Item Properties", ++MigratedCount, TotalCount);
                    }
                string WorkflowItemPropertiesTime = string.Format("Workflow Item Properties: {0}", DateTime.Now - RightNow);
                sb.AppendLine(WorkflowItemPropertiesTime);
                }

            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.TaskProperties) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_TaskProperties.Values.Count;
                foreach (AutoMate.Constructs.v11.TaskPropertiesConstruct ItemToInsert in m_TaskProperties.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Task Properties", ++MigratedCount, TotalCount);
                    }
                string TaskPropertiesTime = string.Format("Task Properties: {0}", DateTime.Now - RightNow);
                sb.AppendLine(TaskPropertiesTime);
                }

            // Item permissions include both source permissions and those created for user folders.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ItemPermissions) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = 0;

                // A first pass totals the inner dictionaries so progress events carry the true
                // maximum instead of the number of constructs.
                foreach (Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct> GroupDictionary in m_ItemPermissions.Values)
                    {
                    TotalCount += GroupDictionary.Values.Count;
                    }

                // The second pass inserts every permission, walking construct by construct and
                // group by group.
                foreach (Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct> GroupDictionary in m_ItemPermissions.Values)
                    {
                    foreach (AutoMate.Constructs.v11.ItemPermissionsConstruct ItemToInsert in GroupDictionary.Values)
                        {
                        DestinationDataManager.CreateRecord(ItemToInsert);
                        RaiseOnConstructMigrated("Item Permissions", ++MigratedCount, TotalCount);
                        }
                    }
                string ItemPermissionsTime = string.Format("Item Permissions: {0}", DateTime.Now - RightNow);
                sb.AppendLine(ItemPermissionsTime);
                }

            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.SystemPermissions) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_SystemPermissions.Values.Count;
                foreach (AutoMate.Constructs.v11.SystemPermissionsConstruct ItemToInsert in m_SystemPermissions.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("System Permissions", ++MigratedCount, TotalCount);
                    }
                string SystemPermissionsTime = string.Format("System Permissions: {0}", DateTime.Now - RightNow);
                sb.AppendLine(SystemPermissionsTime);
                }

            // Exclusions use the same two-pass count and insert over their two-level dictionary.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Exclusions) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = 0;
                foreach (Dictionary<string, AutoMate.Constructs.v11.ExclusionPeriod> EPDictionary in m_Exclusions.Values)
                    {
                    TotalCount += EPDictionary.Values.Count;
                    }

                foreach (Dictionary<string, AutoMate.Constructs.v11.ExclusionPeriod> EPDictionary in m_Exclusions.Values)
                    {
                    foreach (AutoMate.Constructs.v11.ExclusionPeriod ItemToInsert in EPDictionary.Values)
                        {
                        DestinationDataManager.CreateRecord(ItemToInsert);

                        RaiseOnConstructMigrated("Exclusions", ++MigratedCount, TotalCount);
                        }
                    }
                string ExclusionsTime = string.Format("Exclusions: {0}", DateTime.Now - RightNow);
                sb.AppendLine(ExclusionsTime);
                }

            // Inserted whenever the record exists, independent of the ServerProperties bit;
            // progress is reported as a fixed 1 of 1.
            RightNow = DateTime.Now;
            if (m_ServerProperties != null)
                {
                DestinationDataManager.CreateRecord(m_ServerProperties);
                RaiseOnConstructMigrated("Server Properties", 1, 1);
                }
            string ServerPropertiesTime = string.Format("Server Properties: {0}", DateTime.Now - RightNow);
            sb.AppendLine(ServerPropertiesTime);


            // API permissions follow server properties; their progress label is spelled "Api
            // Permissions", unlike the upgrade label.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ApiPermissions) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_ApiPermissions.Values.Count;
                foreach (AutoMate.Constructs.v11.ApiPermissionsConstruct ItemToInsert in m_ApiPermissions.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Api Permissions", ++MigratedCount, TotalCount);
                    }
                string ApiPermissionsTime = string.Format("Api Permissions: {0}", DateTime.Now - RightNow);
                sb.AppendLine(ApiPermissionsTime);
                }

            // Credentials are inserted from the Name-keyed dictionary.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Credentials) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_Credentials.Values.Count;
                foreach (AutoMate.Constructs.v11.CredentialConstruct ItemToInsert in m_Credentials.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Credentials", ++MigratedCount, TotalCount);
                    }
                string CredentialsTime = string.Format("Credentials: {0}", DateTime.Now - RightNow);
                sb.AppendLine(CredentialsTime);
                }

            // Vault connections are inserted from the Name-keyed dictionary.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.VaultConnections) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_VaultConnections.Values.Count;
                foreach (AutoMate.Constructs.v11.VaultConnectionConstruct ItemToInsert in m_VaultConnections.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Vault Connections", ++MigratedCount, TotalCount);
                    }
                string VaultConnectionsTime = string.Format("Vault Connections: {0}", DateTime.Now - RightNow);
                sb.AppendLine(VaultConnectionsTime);
                }

            // General events are inserted after permissions and credentials.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.GeneralEvents) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_GeneralEvents.Values.Count;
                foreach (AutoMate.Constructs.v11.GeneralEventConstruct ItemToInsert in m_GeneralEvents.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("General Events", ++MigratedCount, TotalCount);
                    }
                string GeneralEventsPermissionsTime = string.Format("General Events: {0}", DateTime.Now - RightNow);
                sb.AppendLine(GeneralEventsPermissionsTime);
                }

            // Execution events follow general events.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.ExecutionEvents) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_ExecutionEvents.Values.Count;
                foreach (AutoMate.Constructs.v11.ExecutionEventConstruct ItemToInsert in m_ExecutionEvents.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Execution Events", ++MigratedCount, TotalCount);
                    }
                string ExecutionEventsTime = string.Format("Execution Events: {0}", DateTime.Now - RightNow);
                sb.AppendLine(ExecutionEventsTime);
                }

            // Instances are the last bit-selected table inserted.
            if ((BitFieldOfTablesToTransfer & (UInt64)Tables.Instances) != 0)
                {
                RightNow = DateTime.Now;
                int MigratedCount = 0;
                int TotalCount = m_Instances.Values.Count;
                foreach (AutoMate.Constructs.v11.InstanceConstruct ItemToInsert in m_Instances.Values)
                    {
                    DestinationDataManager.CreateRecord(ItemToInsert);
                    RaiseOnConstructMigrated("Instances", ++MigratedCount, TotalCount);
                    }
                string InstancesTime = string.Format("Instances: {0}", DateTime.Now - RightNow);
                sb.AppendLine(InstancesTime);
                }

			// Constants are inserted whenever a list is supplied, independent of the bit field;
			// only the full v7 entry point can pass one.
			if (SystemConstants != null)
				{
				RightNow = DateTime.Now;
				for (int i = 0; i < SystemConstants.Count; i++)
					{
					// Each element must be a v7 ConstantConstruct; any other type throws
					// InvalidCastException.
					AutoMate.Constructs.v7.ConstantConstruct v7Construct = (AutoMate.Constructs.v7.ConstantConstruct)SystemConstants[i];
					// Constants always climb the full chain from v7 to v11, since they only arrive
					// from v7 migrations.
					AutoMate.Constructs.v8.ConstantConstruct v8Construct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertConstant7ToConstant8(v7Construct);
					AutoMate.Constructs.v9.ConstantConstruct v9Construct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertConstant800ToConstant900(v8Construct);
					AutoMate.Constructs.v10.ConstantConstruct v10Construct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertConstant900ToConstant1000(v9Construct);
					AutoMate.Constructs.v11.ConstantConstruct v11Construct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertConstant1000ToConstant1100(v10Construct);
					// Marks this record as an ordinary constant, which is what separates these
					// records from the SQL connections handled next.
					v11Construct.ConstantUsage = AutoMate.Constructs.v11.ConstantUsageType.Constant;
					DestinationDataManager.CreateRecord(v11Construct);
					// Progress uses i + 1 so the last constant reports a count equal to the list
					// size.
					RaiseOnConstructMigrated("System Constants", i + 1, SystemConstants.Count);
					}
				string SystemConstantsTime = string.Format("System Constants: {0}", DateTime.Now - RightNow);
				sb.AppendLine(SystemConstantsTime);
				}
			
			// SQL connections arrive as v7 constants and go through the same conversion chain.
			if (SystemSqlConnections != null)
				{
				RightNow = DateTime.Now;
				for (int i = 0; i < SystemSqlConnections.Count; i++)
					{
					AutoMate.Constructs.v7.ConstantConstruct v7Construct = (AutoMate.Constructs.v7.ConstantConstruct)SystemSqlConnections[i];
					AutoMate.Constructs.v8.ConstantConstruct v8Construct = AutoMate.BPAServer.Migration.v8.ConversionManager.ConvertConstant7ToConstant8(v7Construct);
					AutoMate.Constructs.v9.ConstantConstruct v9Construct = AutoMate.BPAServer.Migration.v9.ConversionManager.ConvertConstant800ToConstant900(v8Construct);
					AutoMate.Constructs.v10.ConstantConstruct v10Construct = AutoMate.BPAServer.Migration.v10.ConversionManager.ConvertConstant900ToConstant1000(v9Construct);
					AutoMate.Constructs.v11.ConstantConstruct v11Construct = AutoMate.BPAServer.Migration.v11.ConversionManager.ConvertConstant1000ToConstant1100(v10Construct);
					// The only difference from the constants loop is this usage type.
					v11Construct.ConstantUsage = AutoMate.Constructs.v11.ConstantUsageType.SqlConnection;
					DestinationDataManager.CreateRecord(v11Construct);
					RaiseOnConstructMigrated("System Sql Connections", i + 1, SystemSqlConnections.Count);
					}
				string SystemSqlConnectionsTime = string.Format("System Sql Connections: {0}", DateTime.Now - RightNow);
				sb.AppendLine(SystemSqlConnectionsTime);
				}
				

            AutoMate.Utilities.v11.StringManager.GuardedWriteToEventLog(EVENTLOGSOURCE,
                sb.ToString(),
                System.Diagnostics.EventLogEntryType.Information);

            // Called after every insert; an exception from any CreateRecord above skips both this
            // Flush and the finished event.
            DestinationDataManager.Flush();
            RaiseOnMigratingFinished();
            }

        #region Upgrade/Migrate Functions
        /// <summary>
        /// Migrates every table from a v7 source by building the full bit field, with no constants,
        /// SQL connections or server properties supplied.
        /// </summary>
        public void MigrateFromSourceDatastore7ToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType, string SourceConnectionString,
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType, string DestinationConnectionString)
            {
            ulong BitFieldOfTablesToTransfer = SetAllTables();

            MigrateFromSourceDatastore7ToDestinationDatastore11(SourceDataStoreType, SourceConnectionString,
                DestinationDataStoreType, DestinationConnectionString, BitFieldOfTablesToTransfer, null, null, null);
            }
        /// <summary>
        /// Full v7 entry point. The caller chooses the tables and may supply constants, SQL
        /// connections and a v7 server properties object.
        /// </summary>
        public void MigrateFromSourceDatastore7ToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType, string SourceConnectionString,
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType, string DestinationConnectionString,
            UInt64 BitFieldOfTablesToTransfer, ArrayList SystemConstants, ArrayList SystemSqlConnections, object SystemServerProperties)
            {
            // Step 1: read and upgrade into this instance's dictionaries. The dictionaries are
            // never cleared, so running a second migration on the same instance re-adds existing
            // IDs and Add throws.
            MigrateFromSourceDatastore(SourceDataStoreType, SourceConnectionString, 7, BitFieldOfTablesToTransfer, true, SystemServerProperties);
            // Step 2 must follow step 1 with the same bit field, because it writes only the
            // dictionaries for the selected tables.
            CommitToDestinationDatastore11(DestinationDataStoreType, DestinationConnectionString, BitFieldOfTablesToTransfer, SystemConstants, SystemSqlConnections);
            }

        /// <summary>
        /// v8 source, all tables.
        /// </summary>
        public void MigrateFromSourceDatastore8ToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType, string SourceConnectionString,
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType, string DestinationConnectionString)
            {
            ulong BitFieldOfTablesToTransfer = SetAllTables();

            MigrateFromSourceDatastore8ToDestinationDatastore11(SourceDataStoreType, SourceConnectionString,
                DestinationDataStoreType, DestinationConnectionString, BitFieldOfTablesToTransfer);
            }
        /// <summary>
        /// v8 sources take no constants, SQL connections or external server properties; server
        /// properties come from the source itself.
        /// </summary>
        public void MigrateFromSourceDatastore8ToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType, string SourceConnectionString,
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType, string DestinationConnectionString,
            UInt64 BitFieldOfTablesToTransfer)
            {
            MigrateFromSourceDatastore(SourceDataStoreType, SourceConnectionString, 8, BitFieldOfTablesToTransfer, true, null);
            CommitToDestinationDatastore11(DestinationDataStoreType, DestinationConnectionString, BitFieldOfTablesToTransfer, null, null);
            }

        /// <summary>
        /// v9 source, all tables.
        /// </summary>
        public void MigrateFromSourceDatastore9ToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType, string SourceConnectionString,
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType, string DestinationConnectionString)
            {
            ulong BitFieldOfTablesToTransfer = SetAllTables();

            MigrateFromSourceDatastore9ToDestinationDatastore11(SourceDataStoreType, SourceConnectionString,
                DestinationDataStoreType, DestinationConnectionString, BitFieldOfTablesToTransfer);
            }
        /// <summary>
        /// v9 source with a caller-chosen bit field; the same two steps in the same order.
        /// </summary>
        public void MigrateFromSourceDatastore9ToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType, string SourceConnectionString,
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType, string DestinationConnectionString,
            UInt64 BitFieldOfTablesToTransfer)
            {
            MigrateFromSourceDatastore(SourceDataStoreType, SourceConnectionString, 9, BitFieldOfTablesToTransfer, true, null);
            CommitToDestinationDatastore11(DestinationDataStoreType, DestinationConnectionString, BitFieldOfTablesToTransfer, null, null);
            }

        /// <summary>
        /// v10 source, all tables.
        /// </summary>
        public void MigrateFromSourceDatastore10ToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType, string SourceConnectionString,
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType, string DestinationConnectionString)
            {
            ulong BitFieldOfTablesToTransfer = SetAllTables();

            MigrateFromSourceDatastore10ToDestinationDatastore11(SourceDataStoreType, SourceConnectionString,
                DestinationDataStoreType, DestinationConnectionString, BitFieldOfTablesToTransfer);
            }
        /// <summary>
        /// v10 source with a caller-chosen bit field.
        /// </summary>
        public void MigrateFromSourceDatastore10ToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType, string SourceConnectionString,
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType, string DestinationConnectionString,
            UInt64 BitFieldOfTablesToTransfer)
            {
            MigrateFromSourceDatastore(SourceDataStoreType, SourceConnectionString, 10, BitFieldOfTablesToTransfer, true, null);
            CommitToDestinationDatastore11(DestinationDataStoreType, DestinationConnectionString, BitFieldOfTablesToTransfer, null, null);
            }

        /// <summary>
        /// v11 source, all tables; items are copied without conversion except for the task AML
        /// round trip through the external converter.
        /// </summary>
        public void MigrateFromSourceDatastore11ToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType, string SourceConnectionString,
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType, string DestinationConnectionString)
            {
            ulong BitFieldOfTablesToTransfer = SetAllTables();

            MigrateFromSourceDatastore11ToDestinationDatastore11(SourceDataStoreType, SourceConnectionString,
                DestinationDataStoreType, DestinationConnectionString, BitFieldOfTablesToTransfer);
            }
        /// <summary>
        /// v11 to v11 with a caller-chosen bit field, usable to copy data between v11 datastores of
        /// different types.
        /// </summary>
        public void MigrateFromSourceDatastore11ToDestinationDatastore11(
            AutoMate.Constructs.v11.DataStoreType SourceDataStoreType, string SourceConnectionString,
            AutoMate.Constructs.v11.DataStoreType DestinationDataStoreType, string DestinationConnectionString,
            UInt64 BitFieldOfTablesToTransfer)
            {
            MigrateFromSourceDatastore(SourceDataStoreType, SourceConnectionString, 11, BitFieldOfTablesToTransfer, true, null);
            CommitToDestinationDatastore11(DestinationDataStoreType, DestinationConnectionString, BitFieldOfTablesToTransfer, null, null);
            }

        #endregion


        /// <summary>
        /// Per-instance state shared by both migration steps: filled by MigrateFromSourceDatastore,
        /// read by CommitToDestinationDatastore11, and exposed live through the public properties.
        /// </summary>
        private Dictionary<string, AutoMate.Constructs.v11.FolderConstruct> m_Folders = new Dictionary<string, AutoMate.Constructs.v11.FolderConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.WorkFlowConstruct> m_Workflows = new Dictionary<string, AutoMate.Constructs.v11.WorkFlowConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.TaskConstruct> m_Tasks = new Dictionary<string, AutoMate.Constructs.v11.TaskConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.TriggerConstruct> m_Triggers = new Dictionary<string, AutoMate.Constructs.v11.TriggerConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.ProcessConstruct> m_Processes = new Dictionary<string, AutoMate.Constructs.v11.ProcessConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.AgentConstruct> m_Agents = new Dictionary<string, AutoMate.Constructs.v11.AgentConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.AgentGroupConstruct> m_AgentGroups = new Dictionary<string, AutoMate.Constructs.v11.AgentGroupConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.UserConstruct> m_Users = new Dictionary<string, AutoMate.Constructs.v11.UserConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.UserGroupConstruct> m_UserGroups = new Dictionary<string, AutoMate.Constructs.v11.UserGroupConstruct>();
        
        private Dictionary<string, AutoMate.Constructs.v11.AgentPropertiesConstruct> m_AgentProperties = new Dictionary<string, AutoMate.Constructs.v11.AgentPropertiesConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.WorkflowPropertiesConstruct> m_WorkflowProperties = new Dictionary<string, AutoMate.Constructs.v11.WorkflowPropertiesConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.TaskPropertiesConstruct> m_TaskProperties = new Dictionary<string, AutoMate.Constructs.v11.TaskPropertiesConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.WorkflowItemPropertiesConstruct> m_WorkflowItemProperties = new Dictionary<string, AutoMate.Constructs.v11.WorkflowItemPropertiesConstruct>();
        /// <summary>
        /// Outer key construct ID, inner key group ID; written by both the Users and
        /// ItemPermissions regions.
        /// </summary>
        private Dictionary<string, Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct>> m_ItemPermissions = new Dictionary<string, Dictionary<string, AutoMate.Constructs.v11.ItemPermissionsConstruct>>();
        private Dictionary<string, AutoMate.Constructs.v11.SystemPermissionsConstruct> m_SystemPermissions = new Dictionary<string, AutoMate.Constructs.v11.SystemPermissionsConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.ApiPermissionsConstruct> m_ApiPermissions = new Dictionary<string, AutoMate.Constructs.v11.ApiPermissionsConstruct>();
        /// <summary>
        /// Outer key construct ID, inner key exclusion period ID; unlike the other dictionaries it
        /// has no public property.
        /// </summary>
        private Dictionary<string, Dictionary<string, AutoMate.Constructs.v11.ExclusionPeriod>> m_Exclusions = new Dictionary<string, Dictionary<string, AutoMate.Constructs.v11.ExclusionPeriod>>();
        private Dictionary<string, AutoMate.Constructs.v11.ExecutionEventConstruct> m_ExecutionEvents = new Dictionary<string, AutoMate.Constructs.v11.ExecutionEventConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.GeneralEventConstruct> m_GeneralEvents = new Dictionary<string, AutoMate.Constructs.v11.GeneralEventConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.InstanceConstruct> m_Instances = new Dictionary<string, AutoMate.Constructs.v11.InstanceConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.CredentialConstruct> m_Credentials = new Dictionary<string, AutoMate.Constructs.v11.CredentialConstruct>();
        private Dictionary<string, AutoMate.Constructs.v11.VaultConnectionConstruct> m_VaultConnections = new Dictionary<string, AutoMate.Constructs.v11.VaultConnectionConstruct>();

        /// <summary>
        /// Null until the server properties region assigns it; the commit step inserts it only when
        /// non-null.
        /// </summary>
        private AutoMate.Constructs.v11.ServerPropertiesConstruct m_ServerProperties = null;
        #region TaskQueue Class - for limiting running processes
        /// <summary>
        /// A locked FIFO of unstarted tasks. The caller primes it with a fixed number of Pops, and
        /// each running task Pops once as it finishes, so no more tasks run at once than were first
        /// popped.
        /// </summary>
        private class TaskQueue
            {
            /// <summary>
            /// Used as its own lock object, so Push and Pop from different threads never change the
            /// queue at the same time.
            /// </summary>
            private Queue<Task> m_QueueOfTasks = new Queue<Task>();
            /// <summary>
            /// Enqueues without starting; a pushed task runs only when some Pop dequeues it.
            /// </summary>
            public void Push(Task theTask)
                {
                lock (m_QueueOfTasks)
                    {
                    m_QueueOfTasks.Enqueue(theTask);
                    }
                }
            /// <summary>
            /// Takes the oldest waiting task and starts it; with an empty queue it does nothing.
            /// </summary>
            public void Pop()
                {
                Task NextTask = null;
                lock (m_QueueOfTasks)
                    {
                    if (m_QueueOfTasks.Count > 0)
                        NextTask = m_QueueOfTasks.Dequeue();
                    }
                // Start is called outside the lock so a task that finishes quickly and Pops again
                // cannot block on a lock still held here.
                if (NextTask != null)
                    NextTask.Start();
                }
            }
        #endregion
        }
	}
