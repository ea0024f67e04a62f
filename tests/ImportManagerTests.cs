/*
 * Drives ImportManager.ImportPackages twice per test: a first call with no conflict list only
 * reports conflicts, and a second call, given that list with chosen resolutions, writes the
 * package. The tests cover rename, replace, skip and recycle-bin restores, renumbering of workflow
 * items when copies get new IDs, blanking of credentials the user may not use, and failures from
 * missing rights or unreadable XML.
 */
using System.Collections.Generic;
using System.Linq;

using AutoMate.BPAServer.DataManager.v11;
using AutoMate.BPAServer.Migration.v11.Example;
using AutoMate.Constructs.v11;
using Xunit;

namespace AutoMate.BPAServer.Migration.v11.Tests
{
	public class ImportManagerTests
	{
		/// <summary>
		/// Root folders under which imports land; TasksRoot is also the ID ExampleTests gives its
		/// Tasks folder.
		/// </summary>
		private const string TasksRoot = "{E893A7FD-2758-4315-9181-93F8728332E5}";
		private const string WorkflowsRoot = "{589D12C2-1282-4466-B7E3-FE547509AF31}";
		/// <summary>
		/// The importing user; the credential test also puts this ID in AllowedUsers and in a
		/// group.
		/// </summary>
		private const string UserID = "{0E5A8C9B-1D2E-4F30-9A1B-2C3D4E5F6071}";

		/// <summary>
		/// Refuses every operation, so any import it guards must fail.
		/// </summary>
		private class NoRightsHelper : ServerHelper
		{
			public NoRightsHelper(BPAServerDataManager DataManager) : base(DataManager)
			{
			}

			public override bool ValidateOperation(ObjectConstruct Construct, string UserID, ItemPermissionType Operation)
			{
				return false;
			}
		}

		private static ImportPackagesResponse Import(MySqlDataStore Store, PackageConstruct1100 Package, string FolderID, List<ImportConflict> Conflicts = null, ServerHelper Helper = null)
		{
			// A new ImportManager per call, so nothing carries from the detecting call to the
			// resolving one except the conflict list passed back in.
			ImportManager Importer = new ImportManager();
			Importer.DataManager = Store.DataManager;
			Importer.ImportHelper = Helper ?? new ServerHelper(Store.DataManager);
			ImportPackagesRequest Request = new ImportPackagesRequest { FolderID = FolderID };
			// The package travels as serialized XML, as a client would send it.
			Request.PackagesXml.Add(Package.SerializeToXml());
			if (Conflicts != null)
				Request.ImportConflicts = Conflicts;
			return Importer.ImportPackages(Request, UserID, "session");
		}

		private static Dictionary<string, ImportConflict> Reported(ImportPackagesResponse Response)
		{
			// Keys conflicts by the imported item's name, leaving out NoConflict entries; two
			// conflicts for one name would make ToDictionary throw.
			return Response.ImportConflicts.Where(x => x.ConflictType != ImportConflictType.NoConflict).ToDictionary(x => x.ImportedObjectInfo.Name);
		}

		[Fact]
		public void ConflictsAreReportedThenResolvedByRenameReplaceOrSkip()
		{
			using (MySqlDataStore Store = new MySqlDataStore())
			{
				Store.Add(new TaskConstruct { Name = "Report", ParentID = TasksRoot });
				Store.Add(new TaskConstruct { Name = "Skip me", ParentID = TasksRoot, AML = "old" });
				// Version 2, so replacing it should give 3.
				TaskConstruct Existing = Store.Add(new TaskConstruct { Name = "Old name", ParentID = TasksRoot, Version = 2 });
				TaskConstruct Twin = Store.Add(new TaskConstruct { Name = "Twin", ParentID = TasksRoot, AML = "old twin" });
				Store.Add(new TaskPropertiesConstruct { ParentID = Existing.ID });
				Store.Add(new ItemPermissionsConstruct { ConstructID = Existing.ID });
				Store.Add(new ExclusionPeriod { ConstructID = Existing.ID, SourceType = ConstructType.Task });
				// This process exists only inside a recycle-bin snapshot, at version 4; no live
				// process has its ID.
				ProcessConstruct Recycled = new ProcessConstruct { Name = "Cleanup" };
				PackageConstruct1100 RecycledPackage = new PackageConstruct1100();
				RecycledPackage.Processes.Add(Recycled);
				SnapshotConstruct Snapshot = Store.Add(new SnapshotConstruct { ConstructID = Recycled.ID, RecycleBin = true, Version = 4, Snapshot = RecycledPackage.SerializeToXml() });

				PackageConstruct1100 Package = new PackageConstruct1100();
				// Name clash with an existing task, with no ID clash.
				Package.Tasks.Add(new TaskConstruct { Name = "Report", AML = "new report" });
				Package.Tasks.Add(new TaskConstruct { Name = "Skip me", AML = "new" });
				// Same ID as Existing under a new name, so the conflict is reported under New
				// name.
				Package.Tasks.Add(new TaskConstruct { ID = Existing.ID, Name = "New name" });
				// Twin clashes by ID and name alike.
				Package.Tasks.Add(new TaskConstruct { ID = Twin.ID, Name = "Twin", AML = "new twin" });
				Package.Processes.Add(new ProcessConstruct { ID = Recycled.ID, Name = "Cleanup" });
				int Before = Store.Count();

				// No conflict list yet, so this call only detects; the row count must not change.
				ImportPackagesResponse Detected = Import(Store, Package, TasksRoot);

				Dictionary<string, ImportConflict> Conflicts = Reported(Detected);
				Assert.Equal(ImportConflictType.ImportNameConflict, Conflicts["Report"].ConflictType);
				// A rename is proposed up front by appending (2).
				Assert.Equal("Report (2)", Conflicts["Report"].NewName);
				Assert.Equal(ImportConflictType.ImportIDConflict, Conflicts["New name"].ConflictType);
				// Importing an ID that only a recycle-bin snapshot holds is its own conflict kind.
				Assert.Equal(ImportConflictType.ImportRecycledConflict, Conflicts["Cleanup"].ConflictType);
				Assert.Equal(Before, Store.Count());

				Conflicts["Report"].ResolutionType = ConflictResolutionType.RenameConflictingItem;
				Conflicts["Skip me"].ResolutionType = ConflictResolutionType.DontImport;
				Conflicts["New name"].ResolutionType = ConflictResolutionType.ReplaceConflict;
				// ReplaceAllRemainingConflicts replaces Twin itself, as the checks below show.
				Conflicts["Twin"].ResolutionType = ConflictResolutionType.ReplaceAllRemainingConflicts;
				Conflicts["Cleanup"].ResolutionType = ConflictResolutionType.ReplaceConflict;
				ImportPackagesResponse Imported = Import(Store, Package, TasksRoot, Detected.ImportConflicts);

				Assert.True(Imported.ResponseResult, Imported.ResponseErrorText);
				List<string> TaskNames = Store.DataManager.GetConstructsByParentID(ConstructType.Task, TasksRoot).Cast<TaskConstruct>().Select(x => x.Name).ToList();
				// Report (2) is added beside Report, Skip me is left as it was, New name takes
				// Existing's place and Twin is overwritten.
				Assert.Equal(new[] { "New name", "Report", "Report (2)", "Skip me", "Twin" }, TaskNames.OrderBy(x => x));
				Assert.Equal("new twin", Store.DataManager.GetSteps(Twin.ID));
				// The renamed copy keeps the ID it had in the package, which clashed with nothing.
				Assert.Equal("new report", Store.DataManager.GetSteps(Package.Tasks[0].ID));
				// Replacing bumps the version past the stored one: 2 becomes 3.
				Assert.Equal(3, Store.DataManager.GetRecord(Existing.ID).Version);
				// The replaced task goes to the recycle bin as a snapshot holding its old name, as
				// DeleteRecord does for a delete that is not permanent.
				SnapshotInfoConstruct Binned = Assert.Single(Store.DataManager.GetConstructSnapshotInfos(Existing.ID, UserID));
				Assert.True(Binned.RecycleBin);
				Assert.Equal("Old name", new ImportManager().ConvertXmlToPackage(Store.DataManager.GetSnapshot(Binned.ID).Snapshot).Tasks[0].Name);
				// Its task properties, permissions and exclusions are gone with it.
				Assert.Empty(Store.DataManager.GetConstructsByParentID(ConstructType.TaskProperties, Existing.ID));
				Assert.Empty(Store.DataManager.GetAllItemPermissionsForItem(Existing.ID));
				Assert.Empty(Store.DataManager.GetAllItemExclusionsForItem(Existing.ID, ConstructType.Task));
				// Restoring over the recycled snapshot raises its version from 4 to 5 and takes
				// the snapshot out of the bin.
				Assert.Equal(5, Store.DataManager.GetRecord(Recycled.ID, ConstructType.Process).Version);
				Assert.False(Store.DataManager.GetSnapshot(Snapshot.ID).RecycleBin);
			}
		}

		[Fact]
		public void ImportAllWithNewIDsRepointsWorkflowItemsLinksAndProperties()
		{
			using (MySqlDataStore Store = new MySqlDataStore())
			{
				TaskConstruct Task = Store.Add(new TaskConstruct { Name = "Step", ParentID = TasksRoot });
				WorkFlowConstruct Workflow = new WorkFlowConstruct { Name = "Flow", ParentID = WorkflowsRoot };
				WorkFlowItemConstruct TaskItem = new WorkFlowItemConstruct { ConstructType = ConstructType.Task, ConstructID = Task.ID };
				WorkFlowWaitConstruct Wait = new WorkFlowWaitConstruct();
				Workflow.Items.AddRange(new object[] { TaskItem, Wait });
				Workflow.Links.Add(new WorkFlowLinkConstruct { SourceID = TaskItem.ID, DestinationID = Wait.ID });
				Store.Add(Workflow);

				PackageConstruct1100 Package = new PackageConstruct1100();
				// The package holds the stored task and workflow themselves, so each clashes with
				// its original by both ID and name.
				Package.Tasks.Add((TaskConstruct)Store.DataManager.GetRecord(Task.ID));
				Package.WorkFlows.Add((WorkFlowConstruct)Store.DataManager.GetRecord(Workflow.ID));
				// These properties hang off the old task item's ID, so they must follow it when
				// items are renumbered.
				Package.WorkflowItemProperties.Add(new WorkflowItemPropertiesConstruct { ParentID = TaskItem.ID, FailWorkflow = true });

				ImportPackagesResponse Detected = Import(Store, Package, WorkflowsRoot);
				foreach (ImportConflict Conflict in Reported(Detected).Values)
					Conflict.ResolutionType = ConflictResolutionType.RenameAllRemainingConflictingItems;
				Assert.True(Import(Store, Package, WorkflowsRoot, Detected.ImportConflicts).ResponseResult);

				// The copies are the task and workflow whose IDs differ from the originals.
				TaskConstruct NewTask = Store.DataManager.GetAllConstructs(ConstructType.Task).Cast<TaskConstruct>().Single(x => x.ID != Task.ID);
				WorkFlowConstruct NewWorkflow = Store.DataManager.GetAllConstructs(ConstructType.Workflow).Cast<WorkFlowConstruct>().Single(x => x.ID != Workflow.ID);
				Assert.Equal(new[] { "Step (2)", "Flow (2)" }, new[] { NewTask.Name, NewWorkflow.Name });
				WorkFlowItemConstruct NewTaskItem = (WorkFlowItemConstruct)NewWorkflow.Items[0];
				WorkFlowItemConstruct NewWait = (WorkFlowItemConstruct)NewWorkflow.Items[1];
				// Items are renumbered too, and the task item now points at the copied task and
				// workflow.
				Assert.DoesNotContain(NewTaskItem.ID, new[] { TaskItem.ID, Wait.ID });
				Assert.Equal(NewTask.ID, NewTaskItem.ConstructID);
				Assert.Equal(NewWorkflow.ID, NewTaskItem.WorkflowID);
				WorkFlowLinkConstruct Link = (WorkFlowLinkConstruct)Assert.Single(NewWorkflow.Links);
				// The link follows its endpoints to the new item IDs and carries the new
				// workflow's ID.
				Assert.Equal(new[] { NewTaskItem.ID, NewWait.ID, NewWorkflow.ID }, new[] { Link.SourceID, Link.DestinationID, Link.WorkflowID });
				// The item properties moved to the new task item's ID with FailWorkflow kept.
				Assert.True(((WorkflowItemPropertiesConstruct)Assert.Single(Store.DataManager.GetConstructsByParentID(ConstructType.WorkflowItemProperties, NewTaskItem.ID))).FailWorkflow);
			}
		}

		[Fact]
		public void CredentialsTheUserMayNotUseAreBlanked()
		{
			using (MySqlDataStore Store = new MySqlDataStore())
			{
				// The group holds UserID, so a credential allowed to the group is allowed to
				// UserID.
				UserGroupConstruct Group = Store.Add(new UserGroupConstruct { UserIDs = new List<string> { UserID } });
				Store.Add(new CredentialConstruct { Name = "mine", AllowedUsers = UserID });
				// AllowedUsers is a comma-separated list of user or group IDs; team matches
				// through the group.
				Store.Add(new CredentialConstruct { Name = "team", AllowedUsers = "{A},"+ Group.ID });
				Store.Add(new CredentialConstruct { Name = "other", AllowedUsers = "{B}" });
				PackageConstruct1100 Package = new PackageConstruct1100();
				// The task uses all three credentials by name.
				TaskConstruct Task = new TaskConstruct { Name = "Login", AML = "<AMRUN credential=\"mine\" /><AMRUN credential=\"team\" /><AMRUN credential=\"other\" />" };
				Package.Tasks.Add(Task);

				// The inner call detects conflicts and the outer applies them unchanged; with no
				// clashes nothing is renamed.
				ImportPackagesResponse Response = Import(Store, Package, TasksRoot, Import(Store, Package, TasksRoot).ImportConflicts);

				// SanitizedTasks names the task whose steps were altered.
				Assert.Equal("Login", Response.SanitizedTasks);
				// Only the credential UserID may not use is blanked; its attribute stays, empty.
				Assert.Equal("<AMRUN credential=\"mine\" /><AMRUN credential=\"team\" /><AMRUN credential=\"\" />", Store.DataManager.GetSteps(Task.ID));
			}
		}

		[Fact]
		public void ForbiddenUsersAndUnreadablePackagesFail()
		{
			using (MySqlDataStore Store = new MySqlDataStore())
			{
				PackageConstruct1100 Package = new PackageConstruct1100();
				Package.Folders.Add(new FolderConstruct { Name = "Mine" });
				// A first call collects the conflict list, so the second reaches the rights check.
				List<ImportConflict> Conflicts = Import(Store, Package, TasksRoot).ImportConflicts;

				ImportPackagesResponse Forbidden = Import(Store, Package, TasksRoot, Conflicts, new NoRightsHelper(Store.DataManager));

				Assert.False(Forbidden.ResponseResult);
				// The error text is the resource string, and the store stays empty.
				Assert.Equal("You do not have the rights to import an item.", Forbidden.ResponseErrorText);
				Assert.Equal(0, Store.Count());

				// This importer has no data manager or helper set; the unreadable XML makes it
				// fail with the general import error rather than throw.
				ImportManager Importer = new ImportManager();
				ImportPackagesRequest Request = new ImportPackagesRequest();
				Request.PackagesXml.Add("<Garbage />");
				ImportPackagesResponse Unreadable = Importer.ImportPackages(Request, UserID, "session");
				Assert.False(Unreadable.ResponseResult);
				Assert.Equal("There was an error during the import.", Unreadable.ResponseErrorText);
			}
		}
	}
}
