/*
 * Carries stored constructs from the v7 classes to their v8 counterparts, with one static
 * converter per kind. Each converter returns null for null input. Otherwise it builds a fresh v8
 * object and fills the shared fields through CopyObjectConstruct7ToObjectConstruct8. Kinds that
 * also carry Enabled, Notes and creation data go through
 * CopyAutomationConstruct7ToAutomationConstruct8 instead, which calls the base copy first. It then
 * copies whatever fields that kind adds. The workflow converter sends its item, trigger and link
 * lists through the item and link converters. The class keeps no state, so the converters can be
 * called in any order.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.BPAServer.Migration.v8
{
	public class ConversionManager
	{
		/// <summary>
		/// Copies the four identity fields. Type is cast by numeric value, not matched by name: a
		/// v7 kind numbered 5 becomes whatever v8 member is numbered 5, and a number v8 does not
		/// define is still kept in the enum as a bare value.
		/// </summary>
		public static void CopyObjectConstruct7ToObjectConstruct8(AutoMate.Constructs.v7.ObjectConstruct Object7, AutoMate.Constructs.v8.ObjectConstruct Object8)
		{
			Object8.ID = Object7.ID;
			Object8.ParentID = Object7.ParentID;
			Object8.Name = Object7.Name;
			Object8.Type = (AutoMate.Constructs.v8.ConstructType)Object7.Type;
		}

		/// <summary>
		/// Runs the base copy before adding the enabled flag, notes, creator and both timestamps,
		/// so identity and metadata always come from the same v7 source. Unlike the Convert methods
		/// it has no null check, and a null argument throws NullReferenceException.
		/// </summary>
		public static void CopyAutomationConstruct7ToAutomationConstruct8(AutoMate.Constructs.v7.AutomationConstruct AutomationConstruct7, AutoMate.Constructs.v8.AutomationConstruct AutomationConstruct8)
		{
			CopyObjectConstruct7ToObjectConstruct8(AutomationConstruct7, AutomationConstruct8);

			AutomationConstruct8.Enabled = AutomationConstruct7.Enabled;
			AutomationConstruct8.Notes = AutomationConstruct7.Notes;
			AutomationConstruct8.CreatedBy = AutomationConstruct7.CreatedBy;
			AutomationConstruct8.CreatedOn = AutomationConstruct7.CreatedOn;
			AutomationConstruct8.ModifiedOn = AutomationConstruct7.ModifiedOn;
		}

		public static AutoMate.Constructs.v8.TaskConstruct ConvertTask7ToTask8(AutoMate.Constructs.v7.TaskConstruct Task7)
		{
			// Null in, null out; the same guard opens every converter below, so callers can pass a
			// missing construct without checking it first.
			if (Task7 == null)
				return null;

			AutoMate.Constructs.v8.TaskConstruct Task8 = new AutoMate.Constructs.v8.TaskConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(Task7, Task8);

			// The AML text is handed over unchanged; nothing here parses or rewrites its content.
			Task8.AML = Task7.AML;

			return Task8;
		}

		/// <summary>
		/// Folders add nothing beyond the automation fields, so only the shared copy runs.
		/// </summary>
		public static AutoMate.Constructs.v8.FolderConstruct ConvertFolder7ToFolder8(AutoMate.Constructs.v7.FolderConstruct Folder7)
		{
			if (Folder7 == null)
				return null;

			AutoMate.Constructs.v8.FolderConstruct Folder8 = new AutoMate.Constructs.v8.FolderConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(Folder7, Folder8);

			return Folder8;
		}

		/// <summary>
		/// Processes add a command line and a working directory to the automation fields, and both
		/// are taken over verbatim.
		/// </summary>
		public static AutoMate.Constructs.v8.ProcessConstruct ConvertProcess7ToProcess8(AutoMate.Constructs.v7.ProcessConstruct Process7)
		{
			if (Process7 == null)
				return null;

			AutoMate.Constructs.v8.ProcessConstruct Process8 = new AutoMate.Constructs.v8.ProcessConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(Process7, Process8);

			Process8.CommandLine = Process7.CommandLine;
			Process8.WorkingDirectory = Process7.WorkingDirectory;

			return Process8;
		}

		public static AutoMate.Constructs.v8.WorkFlowItemConstruct ConvertWorkflowItem7ToWorkflowItem8(AutoMate.Constructs.v7.WorkFlowItemConstruct WorkflowItem7)
		{
			if (WorkflowItem7 == null)
				return null;

			AutoMate.Constructs.v8.WorkFlowItemConstruct WorkflowItem8 = new AutoMate.Constructs.v8.WorkFlowItemConstruct();

			// Workflow items get only the base copy, with no Enabled or Notes. What follows is
			// their place in a workflow: owning workflow, referenced construct, agent and X/Y
			// position.
			CopyObjectConstruct7ToObjectConstruct8(WorkflowItem7, WorkflowItem8);

			WorkflowItem8.WorkflowID = WorkflowItem7.WorkflowID;
			WorkflowItem8.ConstructID = WorkflowItem7.ConstructID;
			// Cast by number, the same way Type is cast in the base copy.
			WorkflowItem8.ConstructType = (AutoMate.Constructs.v8.ConstructType)WorkflowItem7.ConstructType;
			WorkflowItem8.AgentID = WorkflowItem7.AgentID;
			WorkflowItem8.X = WorkflowItem7.X;
			WorkflowItem8.Y = WorkflowItem7.Y;

			return WorkflowItem8;
		}

		public static AutoMate.Constructs.v8.WorkFlowLinkConstruct ConvertWorkflowLink7ToWorkflowLink8(AutoMate.Constructs.v7.WorkFlowLinkConstruct WorkflowLink7)
		{
			if (WorkflowLink7 == null)
				return null;

			AutoMate.Constructs.v8.WorkFlowLinkConstruct WorkflowLink8 = new AutoMate.Constructs.v8.WorkFlowLinkConstruct();

			// Links also take only the base fields. Source and destination are plain IDs, and the
			// item converter keeps item IDs unchanged, so a converted link still points at the
			// converted items.
			CopyObjectConstruct7ToObjectConstruct8(WorkflowLink7, WorkflowLink8);

			WorkflowLink8.WorkflowID = WorkflowLink7.WorkflowID;
			WorkflowLink8.SourceID = WorkflowLink7.SourceID;
			WorkflowLink8.DestinationID = WorkflowLink7.DestinationID;

			return WorkflowLink8;
		}

		public static AutoMate.Constructs.v8.WorkFlowConstruct ConvertWorkflow7ToWorkflow8(AutoMate.Constructs.v7.WorkFlowConstruct Workflow7)
		{
			if (Workflow7 == null)
				return null;

			AutoMate.Constructs.v8.WorkFlowConstruct Workflow8 = new AutoMate.Constructs.v8.WorkFlowConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(Workflow7, Workflow8);

			// A null v7 list is skipped, which leaves Workflow8's list as its constructor made it;
			// the Add calls assume that list is non-null.
			if (Workflow7.Items != null)
			{
				// Order is kept and null entries are dropped, because the converter returns null
				// for them: v7 Items [A, null, B] become v8 Items [A', B'].
				foreach (AutoMate.Constructs.v7.WorkFlowItemConstruct Item7 in Workflow7.Items)
				{
					AutoMate.Constructs.v8.WorkFlowItemConstruct Item8 = ConvertWorkflowItem7ToWorkflowItem8(Item7);
					if (Item8 != null)
						Workflow8.Items.Add(Item8);
				}
			}

			if (Workflow7.Triggers != null)
			{
				// Triggers inside a workflow are stored as workflow items, so they go through the
				// item converter and not through ConvertTrigger7ToTrigger8.
				foreach (AutoMate.Constructs.v7.WorkFlowItemConstruct Trigger7 in Workflow7.Triggers)
				{
					AutoMate.Constructs.v8.WorkFlowItemConstruct Trigger8 = ConvertWorkflowItem7ToWorkflowItem8(Trigger7);
					if (Trigger8 != null)
						Workflow8.Triggers.Add(Trigger8);
				}
			}

			if (Workflow7.Links != null)
			{
				// Because IDs carry over unchanged, converting links after items and triggers is
				// not required for their IDs to match.
				foreach (AutoMate.Constructs.v7.WorkFlowLinkConstruct Link7 in Workflow7.Links)
				{
					AutoMate.Constructs.v8.WorkFlowLinkConstruct Link8 = ConvertWorkflowLink7ToWorkflowLink8(Link7);
					if (Link8 != null)
						Workflow8.Links.Add(Link8);
				}
			}

			return Workflow8;
		}

		/// <summary>
		/// TriggerType is assigned directly, without the numeric cast used for ConstructType.
		/// </summary>
		public static AutoMate.Constructs.v8.TriggerConstruct ConvertTrigger7ToTrigger8(AutoMate.Constructs.v7.TriggerConstruct Trigger7)
		{
			if (Trigger7 == null)
				return null;

			AutoMate.Constructs.v8.TriggerConstruct Trigger8 = new AutoMate.Constructs.v8.TriggerConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(Trigger7, Trigger8);

			Trigger8.TriggerType = Trigger7.TriggerType;

			return Trigger8;
		}

		public static AutoMate.Constructs.v8.UserConstruct ConvertUser7ToUser8(AutoMate.Constructs.v7.UserConstruct User7)
		{
			if (User7 == null)
				return null;

			AutoMate.Constructs.v8.UserConstruct User8 = new AutoMate.Constructs.v8.UserConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(User7, User8);

			User8.Username = User7.Username;
			// The password moves in its stored cipher form; nothing here decrypts or re-encrypts
			// it, so it reaches v8 exactly as stored.
			User8.CipherPassword = User7.CipherPassword;

			return User8;
		}

		public static AutoMate.Constructs.v8.UserGroupConstruct ConvertUserGroup7ToUserGroup8(AutoMate.Constructs.v7.UserGroupConstruct UserGroup7)
		{
			if (UserGroup7 == null)
				return null;

			AutoMate.Constructs.v8.UserGroupConstruct UserGroup8 = new AutoMate.Constructs.v8.UserGroupConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(UserGroup7, UserGroup8);

			// The IDs are copied into a new List, so later edits to either group's list do not
			// touch the other. A null v7 list leaves the v8 group with its default UserIDs.
			if (UserGroup7.UserIDs != null)
				UserGroup8.UserIDs = new List<string>(UserGroup7.UserIDs);

			return UserGroup8;
		}

		/// <summary>
		/// Agents carry only the automation fields across.
		/// </summary>
		public static AutoMate.Constructs.v8.AgentConstruct ConvertAgent7ToAgent8(AutoMate.Constructs.v7.AgentConstruct Agent7)
		{
			if (Agent7 == null)
				return null;

			AutoMate.Constructs.v8.AgentConstruct Agent8 = new AutoMate.Constructs.v8.AgentConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(Agent7, Agent8);

			return Agent8;
		}

		public static AutoMate.Constructs.v8.AgentGroupConstruct ConvertAgentGroup7ToAgentGroup8(AutoMate.Constructs.v7.AgentGroupConstruct AgentGroup7)
		{
			if (AgentGroup7 == null)
				return null;

			AutoMate.Constructs.v8.AgentGroupConstruct AgentGroup8 = new AutoMate.Constructs.v8.AgentGroupConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(AgentGroup7, AgentGroup8);

			// The same rule as for user groups: a new list when present, the v8 default when null.
			if (AgentGroup7.AgentIDs != null)
				AgentGroup8.AgentIDs = new List<string>(AgentGroup7.AgentIDs);

			return AgentGroup8;
		}

		/// <summary>
		/// Only the automation fields move; nothing specific to workflow properties is copied here.
		/// </summary>
		public static AutoMate.Constructs.v8.WorkflowPropertiesConstruct ConvertWorkflowProperties7ToWorkflowProperties8(AutoMate.Constructs.v7.WorkflowPropertiesConstruct WorkflowProperties7)
		{
			if (WorkflowProperties7 == null)
				return null;

			AutoMate.Constructs.v8.WorkflowPropertiesConstruct WorkflowProperties8 = new AutoMate.Constructs.v8.WorkflowPropertiesConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(WorkflowProperties7, WorkflowProperties8);

			return WorkflowProperties8;
		}

		/// <summary>
		/// As with workflow properties, only the shared automation fields are carried.
		/// </summary>
		public static AutoMate.Constructs.v8.TaskPropertiesConstruct ConvertTaskProperties7ToTaskProperties8(AutoMate.Constructs.v7.TaskPropertiesConstruct TaskProperties7)
		{
			if (TaskProperties7 == null)
				return null;

			AutoMate.Constructs.v8.TaskPropertiesConstruct TaskProperties8 = new AutoMate.Constructs.v8.TaskPropertiesConstruct();

			CopyAutomationConstruct7ToAutomationConstruct8(TaskProperties7, TaskProperties8);

			return TaskProperties8;
		}

		public static AutoMate.Constructs.v8.ItemPermissionsConstruct ConvertItemPermissions7ToItemPermissions8(AutoMate.Constructs.v7.ItemPermissionsConstruct ItemPermissions7)
		{
			if (ItemPermissions7 == null)
				return null;

			AutoMate.Constructs.v8.ItemPermissionsConstruct ItemPermissions8 = new AutoMate.Constructs.v8.ItemPermissionsConstruct();

			// Permission records get the base copy only, then their target construct, their group
			// and eighteen flags copied one to one. Any v8 flag not listed keeps its default
			// value.
			CopyObjectConstruct7ToObjectConstruct8(ItemPermissions7, ItemPermissions8);

			ItemPermissions8.ConstructID = ItemPermissions7.ConstructID;
			ItemPermissions8.GroupID = ItemPermissions7.GroupID;

			ItemPermissions8.CreatePermission = ItemPermissions7.CreatePermission;
			ItemPermissions8.ReadPermission = ItemPermissions7.ReadPermission;
			ItemPermissions8.EditPermission = ItemPermissions7.EditPermission;
			ItemPermissions8.DeletePermission = ItemPermissions7.DeletePermission;
			ItemPermissions8.MovePermission = ItemPermissions7.MovePermission;
			ItemPermissions8.EnablePermission = ItemPermissions7.EnablePermission;
			ItemPermissions8.RunPermission = ItemPermissions7.RunPermission;
			ItemPermissions8.StopPermission = ItemPermissions7.StopPermission;
			ItemPermissions8.ImportPermission = ItemPermissions7.ImportPermission;
			ItemPermissions8.ExportPermission = ItemPermissions7.ExportPermission;
			ItemPermissions8.StagingPermission = ItemPermissions7.StagingPermission;
			ItemPermissions8.AssignPermission = ItemPermissions7.AssignPermission;
			ItemPermissions8.LockPermission = ItemPermissions7.LockPermission;
			ItemPermissions8.ResumePermission = ItemPermissions7.ResumePermission;
			ItemPermissions8.ResurrectPermission = ItemPermissions7.ResurrectPermission;
			ItemPermissions8.RunFromHerePermission = ItemPermissions7.RunFromHerePermission;
			ItemPermissions8.SecurityPermission = ItemPermissions7.SecurityPermission;
			ItemPermissions8.UpgradePermission = ItemPermissions7.UpgradePermission;

			return ItemPermissions8;
		}

		public static AutoMate.Constructs.v8.SystemPermissionsConstruct ConvertSystemPermissions7ToSystemPermissions8(AutoMate.Constructs.v7.SystemPermissionsConstruct SystemPermissions7)
		{
			if (SystemPermissions7 == null)
				return null;

			AutoMate.Constructs.v8.SystemPermissionsConstruct SystemPermissions8 = new AutoMate.Constructs.v8.SystemPermissionsConstruct();

			// No ConstructID here: only GroupID and the ten system-wide flags follow the base
			// copy.
			CopyObjectConstruct7ToObjectConstruct8(SystemPermissions7, SystemPermissions8);

			SystemPermissions8.GroupID = SystemPermissions7.GroupID;
			SystemPermissions8.DeployPermission = SystemPermissions7.DeployPermission;
			SystemPermissions8.EditDefaultPropertiesPermission = SystemPermissions7.EditDefaultPropertiesPermission;
			SystemPermissions8.EditLicensingPermission = SystemPermissions7.EditLicensingPermission;
			SystemPermissions8.EditPreferencesPermission = SystemPermissions7.EditPreferencesPermission;
			SystemPermissions8.EditServerSettingsPermission = SystemPermissions7.EditServerSettingsPermission;
			SystemPermissions8.ViewDefaultPropertiesPermission = SystemPermissions7.ViewDefaultPropertiesPermission;
			SystemPermissions8.ViewLicensingPermission = SystemPermissions7.ViewLicensingPermission;
			SystemPermissions8.ViewPreferencesPermission = SystemPermissions7.ViewPreferencesPermission;
			SystemPermissions8.ViewReportsPermission = SystemPermissions7.ViewReportsPermission;
			SystemPermissions8.ViewServerSettingsPermission = SystemPermissions7.ViewServerSettingsPermission;

			return SystemPermissions8;
		}

		public static AutoMate.Constructs.v8.GeneralEventConstruct ConvertGeneralEvent7ToGeneralEvent8(AutoMate.Constructs.v7.GeneralEventConstruct GeneralEvent7)
		{
			if (GeneralEvent7 == null)
				return null;

			AutoMate.Constructs.v8.GeneralEventConstruct GeneralEvent8 = new AutoMate.Constructs.v8.GeneralEventConstruct();

			// Events take the base copy only; text, timestamp and user ID are copied as they are,
			// with no time conversion.
			CopyObjectConstruct7ToObjectConstruct8(GeneralEvent7, GeneralEvent8);

			GeneralEvent8.EventText = GeneralEvent7.EventText;
			GeneralEvent8.EventDateTime = GeneralEvent7.EventDateTime;
			GeneralEvent8.UserID = GeneralEvent7.UserID;

			return GeneralEvent8;
		}

		public static AutoMate.Constructs.v8.ExecutionEventConstruct ConvertExecutionEvent7ToExecutionEvent8(AutoMate.Constructs.v7.ExecutionEventConstruct ExecutionEvent7)
		{
			if (ExecutionEvent7 == null)
				return null;

			AutoMate.Constructs.v8.ExecutionEventConstruct ExecutionEvent8 = new AutoMate.Constructs.v8.ExecutionEventConstruct();

			// Construct and agent IDs, start and end times, and the result code and text are all
			// copied unchanged.
			CopyObjectConstruct7ToObjectConstruct8(ExecutionEvent7, ExecutionEvent8);

			ExecutionEvent8.ConstructID = ExecutionEvent7.ConstructID;
			ExecutionEvent8.AgentID = ExecutionEvent7.AgentID;
			ExecutionEvent8.StartDateTime = ExecutionEvent7.StartDateTime;
			ExecutionEvent8.EndDateTime = ExecutionEvent7.EndDateTime;
			ExecutionEvent8.ResultCode = ExecutionEvent7.ResultCode;
			ExecutionEvent8.ResultText = ExecutionEvent7.ResultText;

			return ExecutionEvent8;
		}

		public static AutoMate.Constructs.v8.ConstantConstruct ConvertConstant7ToConstant8(AutoMate.Constructs.v7.ConstantConstruct Constant7)
		{
			if (Constant7 == null)
				return null;

			AutoMate.Constructs.v8.ConstantConstruct Constant8 = new AutoMate.Constructs.v8.ConstantConstruct();

			// Constants take the base copy but set Enabled themselves. Value moves as stored
			// together with its Encrypted flag, so the flag still describes the value correctly.
			CopyObjectConstruct7ToObjectConstruct8(Constant7, Constant8);

			Constant8.Value = Constant7.Value;
			Constant8.Comment = Constant7.Comment;
			Constant8.Enabled = Constant7.Enabled;
			Constant8.Encrypted = Constant7.Encrypted;

			return Constant8;
		}
	}
}
