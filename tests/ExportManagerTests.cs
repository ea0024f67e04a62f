/*
 * Exports one folder with ExportManager and checks what lands in the package: the folder and its
 * subfolder, the workflow, task, trigger and process they use, plus properties, permissions and
 * exclusions. ForbiddingHelper refuses one construct by ID, so the test can see it left out and
 * reported by name.
 */
using System.Collections.Generic;
using System.Linq;

using AutoMate.BPAServer.DataManager.v11;
using AutoMate.BPAServer.Migration.v11.Example;
using AutoMate.Constructs.v11;
using AutoMate.Utilities.v11;
using Xunit;

namespace AutoMate.BPAServer.Migration.v11.Tests
{
	public class ExportManagerTests
	{
		/// <summary>
		/// Allows every operation except those on the one construct whose ID it was given.
		/// </summary>
		private class ForbiddingHelper : ServerHelper
		{
			private readonly string m_ForbiddenID;

			public ForbiddingHelper(BPAServerDataManager DataManager, string ForbiddenID) : base(DataManager)
			{
				m_ForbiddenID = ForbiddenID;
			}

			public override bool ValidateOperation(ObjectConstruct Construct, string UserID, ItemPermissionType Operation)
			{
				return Construct.ID != m_ForbiddenID;
			}
		}

		[Fact]
		public void FolderExportFillsThePackageOnceAndLeavesOutForbiddenConstructs()
		{
			using (MySqlDataStore Store = new MySqlDataStore())
			{
				FolderConstruct Folder = Store.Add(new FolderConstruct { Name = "Payroll" });
				FolderConstruct Empty = Store.Add(new FolderConstruct { Name = "Empty", ParentID = Folder.ID });
				TaskConstruct Task = Store.Add(new TaskConstruct { Name = "Compute", ParentID = Folder.ID, AML = "<AMSHOWMESSAGE />" });
				TaskConstruct Secret = Store.Add(new TaskConstruct { Name = "Secret", ParentID = Folder.ID });
				TriggerConstruct Condition = Store.Add(new FileTriggerConstruct { Name = "Inbox", ParentID = Folder.ID });
				// The process has no parent in the folder; it reaches the package through the
				// workflow's second item.
				ProcessConstruct Process = Store.Add(new ProcessConstruct { Name = "Copy", CommandLine = "copy.exe" });
				WorkFlowConstruct Workflow = new WorkFlowConstruct { Name = "Monthly", ParentID = Folder.ID };
				WorkFlowItemConstruct TaskItem = new WorkFlowItemConstruct { ConstructType = ConstructType.Task, ConstructID = Task.ID };
				Workflow.Items.Add(TaskItem);
				Workflow.Items.Add(new WorkFlowItemConstruct { ConstructType = ConstructType.Process, ConstructID = Process.ID });
				// The trigger sits in the folder and is also a workflow trigger, yet the package
				// must hold it once.
				Workflow.Triggers.Add(new WorkFlowTriggerConstruct { ConstructID = Condition.ID });
				Store.Add(Workflow);
				// The password is stored plain here; the package is expected to hold it encrypted.
				TaskPropertiesConstruct TaskProperties = Store.Add(new TaskPropertiesConstruct { ParentID = Task.ID, LogonPassword = "pw" });
				Store.Add(new WorkflowPropertiesConstruct { ParentID = Workflow.ID });
				Store.Add(new WorkflowItemPropertiesConstruct { ParentID = TaskItem.ID });
				Store.Add(new ItemPermissionsConstruct { ConstructID = Workflow.ID, RunPermission = true });
				Store.Add(new ItemPermissionsConstruct { ConstructID = Task.ID });
				Store.Add(new ExclusionPeriod { ConstructID = Task.ID, SourceType = ConstructType.Task, Day = 3 });

				ExportManager Exporter = new ExportManager();
				Exporter.DataManager = Store.DataManager;
				Exporter.ExportHelper = new ForbiddingHelper(Store.DataManager, Secret.ID);
				PackageConstruct1100 Package = new PackageConstruct1100();
				string RecommendedName = string.Empty;
				string TypeName = string.Empty;
				List<string> NotExported = new List<string>();

				// ExportConstructs returns true even though one task was refused; refused items
				// are listed in NotExported instead.
				Assert.True(Exporter.ExportConstructs(new List<string> { Folder.ID }, Package, new UserConstruct(), 0, ref RecommendedName, ref TypeName, ref NotExported));

				// RecommendedName comes from the exported folder's name.
				Assert.Equal("Payroll", RecommendedName);
				// Folders come out parent first: Payroll, then its empty subfolder.
				Assert.Equal(new[] { Folder.ID, Empty.ID }, Package.Folders.Select(x => x.ID));
				Assert.Equal(Workflow.ID, Assert.Single(Package.WorkFlows).ID);
				TaskConstruct ExportedTask = Assert.Single(Package.Tasks);
				Assert.Equal(new[] { Task.ID, "<AMSHOWMESSAGE />" }, new[] { ExportedTask.ID, ExportedTask.AML });
				// The task's exclusion period rides along in its ExclusionSchedules, Day 3 intact.
				Assert.Equal(3, Assert.IsType<ExclusionPeriod>(Assert.Single(ExportedTask.ExclusionSchedules)).Day);
				Assert.Equal(Condition.ID, Assert.IsType<FileTriggerConstruct>(Assert.Single(Package.Triggers)).ID);
				Assert.Equal("copy.exe", Assert.Single(Package.Processes).CommandLine);
				TaskPropertiesConstruct ExportedProperties = Assert.Single(Package.TaskProperties);
				// The logon password is encrypted in the package and decrypts back to pw.
				Assert.Equal("pw", StringManager.DecryptWithMostAdvanced(ExportedProperties.LogonPassword));
				Assert.NotEqual("pw", ExportedProperties.LogonPassword);
				Assert.Equal(Workflow.ID, Assert.Single(Package.WorkFlowProperties).ParentID);
				Assert.Equal(TaskItem.ID, Assert.Single(Package.WorkflowItemProperties).ParentID);
				// Only the permissions of exported items appear, compared without regard to order.
				Assert.Equal(new[] { Task.ID, Workflow.ID }.OrderBy(x => x), Package.ItemPermissions.Select(x => x.ConstructID).OrderBy(x => x));
				// Refused items are listed as kind and name, e.g. Task: Secret.
				Assert.Equal(new[] { "Task: Secret" }, NotExported);
			}
		}
	}
}
