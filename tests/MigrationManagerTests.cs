/*
 * Migrates datastores seeded in the v7, v8, v9, v10 and v11 layouts into fresh v11 MySQL databases
 * through MigrationManager, then checks what arrives. Each test opens a source and a destination
 * MySqlDataStore and fills the source, either with older-version constructs through Seed or with
 * v11 constructs through Add. It then runs the matching
 * MigrateFromSourceDatastoreNToDestinationDatastore11 method with both connection strings and
 * reads the result back through the destination's DataManager. Both databases are dropped when the
 * using blocks end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using AutoMate.Constructs.v11;
using Xunit;

using V7 = AutoMate.Constructs.v7;
using V8 = AutoMate.Constructs.v8;
using V9 = AutoMate.Constructs.v9;
using V10 = AutoMate.Constructs.v10;

namespace AutoMate.BPAServer.Migration.v11.Tests
{
	public class MigrationManagerTests
	{
		/// <summary>
		/// Fetches every construct of the given type from the store, fails unless there is exactly
		/// one and it is a T, and returns it as a T, so each use also proves that no duplicate of
		/// that kind was written.
		/// </summary>
		private static T Single<T>(MySqlDataStore Store, ConstructType Type)
		{
			return Assert.IsType<T>(Assert.Single(Store.DataManager.GetAllConstructs(Type)));
		}

		[Fact]
		public void V7DatastoreMigratesIntoV11()
		{
			using (MySqlDataStore Source = new MySqlDataStore())
			using (MySqlDataStore Destination = new MySqlDataStore(false))
			{
				V7.FolderConstruct Folder = new V7.FolderConstruct { Name = "Old folder" };
				V7.TaskConstruct Task = new V7.TaskConstruct { Name = "Old task", ParentID = Folder.ID, AML = "<AMSHOWMESSAGE>hi</AMSHOWMESSAGE>" };
				// The trigger kind is stored as an int; a check further down expects this trigger
				// to arrive as a FileTriggerConstruct with the same ID.
				V7.TriggerConstruct Condition = new V7.TriggerConstruct { Name = "Watch", TriggerType = (int)TriggerType.File };
				V7.WorkFlowConstruct Workflow = new V7.WorkFlowConstruct { Name = "Old flow" };
				Workflow.Items.Add(new V7.WorkFlowItemConstruct { ConstructType = V7.ConstructType.Task, ConstructID = Task.ID });
				V7.UserConstruct User = new V7.UserConstruct { Name = "ann", Username = "ann" };
				V7.UserGroupConstruct Group = new V7.UserGroupConstruct { Name = "Staff", UserIDs = new List<string> { User.ID } };
				// Seed writes schema version 7 into the source before inserting these rows. The
				// permissions refer to the task and group by ID, and the checks below expect those
				// links to survive.
				Source.Seed(7, Folder, Task, Condition, Workflow, User, Group,
					new V7.ItemPermissionsConstruct { ConstructID = Task.ID, GroupID = Group.ID, RunPermission = true },
					new V7.SystemPermissionsConstruct { GroupID = Group.ID, ViewReportsPermission = true },
					new V7.GeneralEventConstruct { EventText = "started" });
				// Constants and SQL connections reach the migration as two separate lists of v7
				// ConstantConstruct rather than through the source store. Both end up as v11
				// constants that are told apart by ConstantUsage.
				ArrayList Constants = new ArrayList { new V7.ConstantConstruct { Name = "Path", Value = @"C:\data" } };
				ArrayList SqlConnections = new ArrayList { new V7.ConstantConstruct { Name = "Db", Value = "Server=db1" } };
				MigrationManager.CreateDatabaseTables(DataStoreType.MySql, Destination.ConnectionString);
				MigrationManager Migration = new MigrationManager();

				// SetAllTables supplies the table selection, and the final argument is passed as
				// null.
				Migration.MigrateFromSourceDatastore7ToDestinationDatastore11(DataStoreType.MySql, Source.ConnectionString, DataStoreType.MySql, Destination.ConnectionString, Migration.SetAllTables(), Constants, SqlConnections, null);

				// The test expects ImportUtil.exe to be present in the application base directory
				// once migration has run.
				Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImportUtil.exe")));
				Assert.Equal("<AMSHOWMESSAGE>hi</AMSHOWMESSAGE>", Destination.DataManager.GetSteps(Task.ID));
				Assert.Equal(Folder.ID, Destination.DataManager.GetRecord(Task.ID, ConstructType.Task).ParentID);
				Assert.Equal(Condition.ID, Single<FileTriggerConstruct>(Destination, ConstructType.Trigger).ID);
				Assert.Equal(Task.ID, ((WorkFlowItemConstruct)Single<WorkFlowConstruct>(Destination, ConstructType.Workflow).Items[0]).ConstructID);
				Assert.Equal(new[] { User.ID }, Single<UserGroupConstruct>(Destination, ConstructType.UserGroup).UserIDs);
				Assert.True(Single<SystemPermissionsConstruct>(Destination, ConstructType.SystemPermissions).ViewReportsPermission);
				Assert.Equal("started", Single<GeneralEventConstruct>(Destination, ConstructType.GeneralEvent).EventText);

				UserConstruct Migrated = Single<UserConstruct>(Destination, ConstructType.User);
				string[] PersonalFolders = { Migrated.WorkflowFolderID, Migrated.TaskFolderID, Migrated.ConditionFolderID, Migrated.ProcessFolderID };
				// Five folders: the seeded one plus four personal folders made for the migrated
				// user, whose IDs are the user's workflow, task, condition and process folder IDs.
				Assert.Equal(5, Destination.DataManager.GetAllConstructs(ConstructType.Folder).Count);
				foreach (string PersonalFolder in PersonalFolders)
				{
					// Each personal folder is named after the user and carries exactly one item
					// permission. That permission holds the user's ID in GroupID and has every
					// property whose name ends in Permission set to true.
					Assert.Equal("ann", Destination.DataManager.GetRecord(PersonalFolder, ConstructType.Folder).Name);
					ItemPermissionsConstruct Permission = Assert.Single(Destination.DataManager.GetAllItemPermissionsForItem(PersonalFolder));
					Assert.Equal(User.ID, Permission.GroupID);
					Assert.All(typeof(ItemPermissionsConstruct).GetProperties().Where(x => x.Name.EndsWith("Permission")), x => Assert.True((bool)x.GetValue(Permission)));
				}
				// The task's single permission still grants RunPermission, as seeded in the v7
				// ItemPermissionsConstruct.
				Assert.True(Assert.Single(Destination.DataManager.GetAllItemPermissionsForItem(Task.ID)).RunPermission);

				// Ordering by name puts Db before Path, so the expected values are Server=db1 then
				// C:\data and the usages are SqlConnection then Constant, showing that each list
				// kept its own kind.
				ConstantConstruct[] MigratedConstants = Destination.DataManager.GetAllConstructs(ConstructType.Constant).Cast<ConstantConstruct>().OrderBy(x => x.Name).ToArray();
				Assert.Equal(new[] { "Server=db1", @"C:\data" }, MigratedConstants.Select(x => x.Value));
				Assert.Equal<ConstantUsageType>(new[] { ConstantUsageType.SqlConnection, ConstantUsageType.Constant }, MigratedConstants.Select(x => x.ConstantUsage).ToArray());
				// After migration, a server properties record must exist under this fixed key.
				Assert.NotNull(Destination.DataManager.GetServerProperties("{F910794D-0969-409d-9096-BB9A5BF3D5FE}"));
			}
		}

		[Fact]
		public void V8NewerWorkflowItemPropertiesWin()
		{
			using (MySqlDataStore Source = new MySqlDataStore())
			using (MySqlDataStore Destination = new MySqlDataStore())
			{
				DateTime Now = DateTime.UtcNow;
				// Three property rows share ParentID {ITEM}, and the newest by ModifiedOn is
				// inserted in the middle. The result below can only be newer if one row is kept
				// and it is picked by date rather than by insertion order.
				Source.Seed(8,
					new V8.WorkflowItemPropertiesConstruct { ParentID = "{ITEM}", Notes = "older", ModifiedOn = Now.AddDays(-1) },
					new V8.WorkflowItemPropertiesConstruct { ParentID = "{ITEM}", Notes = "newer", ModifiedOn = Now },
					new V8.WorkflowItemPropertiesConstruct { ParentID = "{ITEM}", Notes = "oldest", ModifiedOn = Now.AddDays(-2) });

				new MigrationManager().MigrateFromSourceDatastore8ToDestinationDatastore11(DataStoreType.MySql, Source.ConnectionString, DataStoreType.MySql, Destination.ConnectionString);

				Assert.Equal("newer", Single<WorkflowItemPropertiesConstruct>(Destination, ConstructType.WorkflowItemProperties).Notes);
			}
		}

		[Fact]
		public void V9ExclusionPeriodsAreGroupedByConstruct()
		{
			using (MySqlDataStore Source = new MySqlDataStore())
			using (MySqlDataStore Destination = new MySqlDataStore())
			{
				Source.Seed(9,
					new V9.ExclusionPeriod { ConstructID = "{A}", SourceType = V9.ConstructType.Task, Day = 1 },
					new V9.ExclusionPeriod { ConstructID = "{A}", SourceType = V9.ConstructType.Task, Day = 2 },
					new V9.ExclusionPeriod { ConstructID = "{B}", SourceType = V9.ConstructType.Workflow, Day = 3 });

				new MigrationManager().MigrateFromSourceDatastore9ToDestinationDatastore11(DataStoreType.MySql, Source.ConnectionString, DataStoreType.MySql, Destination.ConnectionString);

				// Periods are matched by both construct ID and type: {A} as a Task gets days 1 and
				// 2, and {B} as a Workflow gets day 3. The days are sorted so the check does not
				// depend on the order in which they are returned.
				Assert.Equal(new[] { 1, 2 }, Destination.DataManager.GetAllItemExclusionsForItem("{A}", ConstructType.Task).Select(x => x.Day).OrderBy(x => x));
				Assert.Equal(3, Assert.Single(Destination.DataManager.GetAllItemExclusionsForItem("{B}", ConstructType.Workflow)).Day);
			}
		}

		[Fact]
		public void V10ApiPermissionsAndInstancesComeThrough()
		{
			using (MySqlDataStore Source = new MySqlDataStore())
			using (MySqlDataStore Destination = new MySqlDataStore())
			{
				Source.Seed(10,
					new V10.ApiPermissionsConstruct { GroupID = "{G}", TasksListPermission = true },
					new V10.InstanceConstruct { ConstructID = "{T}", ConstructType = V10.ConstructType.Task, TriggerType = V10.TriggerType.Schedule, Status = 2 });

				new MigrationManager().MigrateFromSourceDatastore10ToDestinationDatastore11(DataStoreType.MySql, Source.ConnectionString, DataStoreType.MySql, Destination.ConnectionString);

				ApiPermissionsConstruct Permission = Single<ApiPermissionsConstruct>(Destination, ConstructType.ApiPermissions);
				// UsersListPermission was never set in the source, so it must arrive false while
				// TasksListPermission stays true.
				Assert.Equal(new object[] { "{G}", true, false }, new object[] { Permission.GroupID, Permission.TasksListPermission, Permission.UsersListPermission });
				InstanceConstruct Instance = Single<InstanceConstruct>(Destination, ConstructType.Instance);
				// The v10 enum values must come through as the v11 values of the same name, and
				// Status 2 must pass through unchanged.
				Assert.Equal(new object[] { "{T}", ConstructType.Task, TriggerType.Schedule, 2 }, new object[] { Instance.ConstructID, Instance.ConstructType, Instance.TriggerType, Instance.Status });
			}
		}

		[Fact]
		public void V11CredentialsAndVaultConnectionsComeThrough()
		{
			using (MySqlDataStore Source = new MySqlDataStore())
			using (MySqlDataStore Destination = new MySqlDataStore())
			{
				// The source already has v11 tables, so constructs go in through
				// DataManager.CreateRecord instead of Seed.
				CredentialConstruct Credential = Source.Add(new CredentialConstruct { Name = "mine", AllowedUsers = "{U}" });
				VaultConnectionConstruct Vault = Source.Add(new VaultConnectionConstruct { Name = "vault" });

				// This is a same-version copy; the checks confirm that AllowedUsers and the vault
				// connection's ID are preserved.
				new MigrationManager().MigrateFromSourceDatastore11ToDestinationDatastore11(DataStoreType.MySql, Source.ConnectionString, DataStoreType.MySql, Destination.ConnectionString);

				Assert.Equal("{U}", Single<CredentialConstruct>(Destination, ConstructType.Credential).AllowedUsers);
				Assert.Equal(Vault.ID, Single<VaultConnectionConstruct>(Destination, ConstructType.VaultConnection).ID);
			}
		}
	}
}
