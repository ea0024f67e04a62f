/*
 * Moves each stored construct kind from the v8 classes to the v9 ones through stateless static
 * converters. A null source yields null. Otherwise a new v9 object is created and its identity
 * fields are copied by CopyObjectConstruct800ToObjectConstruct900. Kinds with Enabled, Notes and
 * creation data go through CopyAutomationConstruct800ToAutomationConstruct900, which runs the
 * identity copy before its own. Each converter then adds its kind's own fields. The workflow
 * converter reuses the item and link converters for its three lists, while the properties and
 * server converters carry nothing beyond the shared fields.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.BPAServer.Migration.v9
{
	public class ConversionManager
	{
		/// <summary>
		/// ID, parent, name and type are copied. Type is converted by its number: a v8 value of 7
		/// becomes the v9 member numbered 7, or an unnamed 7 if v9 defines none.
		/// </summary>
		public static void CopyObjectConstruct800ToObjectConstruct900(AutoMate.Constructs.v8.ObjectConstruct Object800, AutoMate.Constructs.v9.ObjectConstruct Object900)
		{
			Object900.ID = Object800.ID;
			Object900.ParentID = Object800.ParentID;
			Object900.Name = Object800.Name;
			Object900.Type = (AutoMate.Constructs.v9.ConstructType)Object800.Type;
		}

		/// <summary>
		/// The identity copy runs first, then the enabled flag, notes, creator and creation and
		/// modification times. There is no null guard, so both arguments must be non-null.
		/// </summary>
		public static void CopyAutomationConstruct800ToAutomationConstruct900(AutoMate.Constructs.v8.AutomationConstruct AutomationConstruct800, AutoMate.Constructs.v9.AutomationConstruct AutomationConstruct900)
		{
			CopyObjectConstruct800ToObjectConstruct900(AutomationConstruct800, AutomationConstruct900);

			AutomationConstruct900.Enabled = AutomationConstruct800.Enabled;
			AutomationConstruct900.Notes = AutomationConstruct800.Notes;
			AutomationConstruct900.CreatedBy = AutomationConstruct800.CreatedBy;
			AutomationConstruct900.CreatedOn = AutomationConstruct800.CreatedOn;
			AutomationConstruct900.ModifiedOn = AutomationConstruct800.ModifiedOn;
		}

		public static AutoMate.Constructs.v9.TaskConstruct ConvertTask800ToTask900(AutoMate.Constructs.v8.TaskConstruct Task800)
		{
			// Each converter starts with this guard, so a missing v8 construct simply maps to a
			// missing v9 one.
			if (Task800 == null)
				return null;

			AutoMate.Constructs.v9.TaskConstruct Task900 = new AutoMate.Constructs.v9.TaskConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(Task800, Task900);

			// AML is passed through as the same text; its content is not examined or migrated.
			Task900.AML = Task800.AML;

			return Task900;
		}

		public static AutoMate.Constructs.v9.FolderConstruct ConvertFolder800ToFolder900(AutoMate.Constructs.v8.FolderConstruct Folder800)
		{
			// Folders have no fields of their own to move.
			if (Folder800 == null)
				return null;

			AutoMate.Constructs.v9.FolderConstruct Folder900 = new AutoMate.Constructs.v9.FolderConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(Folder800, Folder900);

			return Folder900;
		}

		/// <summary>
		/// Besides the automation fields, the command line and working directory are copied
		/// unchanged.
		/// </summary>
		public static AutoMate.Constructs.v9.ProcessConstruct ConvertProcess800ToProcess900(AutoMate.Constructs.v8.ProcessConstruct Process800)
		{
			if (Process800 == null)
				return null;

			AutoMate.Constructs.v9.ProcessConstruct Process900 = new AutoMate.Constructs.v9.ProcessConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(Process800, Process900);

			Process900.CommandLine = Process800.CommandLine;
			Process900.WorkingDirectory = Process800.WorkingDirectory;

			return Process900;
		}

		public static AutoMate.Constructs.v9.WorkFlowItemConstruct ConvertWorkflowItem800ToWorkflowItem900(AutoMate.Constructs.v8.WorkFlowItemConstruct WorkflowItem800)
		{
			if (WorkflowItem800 == null)
				return null;

			AutoMate.Constructs.v9.WorkFlowItemConstruct WorkflowItem900 = new AutoMate.Constructs.v9.WorkFlowItemConstruct();

			// Items are plain objects here: identity fields only, then their workflow, construct,
			// agent and canvas coordinates.
			CopyObjectConstruct800ToObjectConstruct900(WorkflowItem800, WorkflowItem900);

			WorkflowItem900.WorkflowID = WorkflowItem800.WorkflowID;
			WorkflowItem900.ConstructID = WorkflowItem800.ConstructID;
			// This enum is converted by numeric value as well.
			WorkflowItem900.ConstructType = (AutoMate.Constructs.v9.ConstructType)WorkflowItem800.ConstructType;
			WorkflowItem900.AgentID = WorkflowItem800.AgentID;
			WorkflowItem900.X = WorkflowItem800.X;
			WorkflowItem900.Y = WorkflowItem800.Y;

			return WorkflowItem900;
		}

		public static AutoMate.Constructs.v9.WorkFlowLinkConstruct ConvertWorkflowLink800ToWorkflowLink900(AutoMate.Constructs.v8.WorkFlowLinkConstruct WorkflowLink800)
		{
			if (WorkflowLink800 == null)
				return null;

			AutoMate.Constructs.v9.WorkFlowLinkConstruct WorkflowLink900 = new AutoMate.Constructs.v9.WorkFlowLinkConstruct();

			// Identity fields plus the workflow and the two endpoint IDs. Since item IDs survive
			// conversion unchanged, the endpoints still resolve to the converted items.
			CopyObjectConstruct800ToObjectConstruct900(WorkflowLink800, WorkflowLink900);

			WorkflowLink900.WorkflowID = WorkflowLink800.WorkflowID;
			WorkflowLink900.SourceID = WorkflowLink800.SourceID;
			WorkflowLink900.DestinationID = WorkflowLink800.DestinationID;

			return WorkflowLink900;
		}

		public static AutoMate.Constructs.v9.WorkFlowConstruct ConvertWorkflow800ToWorkflow900(AutoMate.Constructs.v8.WorkFlowConstruct Workflow800)
		{
			if (Workflow800 == null)
				return null;

			AutoMate.Constructs.v9.WorkFlowConstruct Workflow900 = new AutoMate.Constructs.v9.WorkFlowConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(Workflow800, Workflow900);

			// Each list is handled only when present; a null source list leaves the v9 list as
			// constructed, and the Add calls rely on that list not being null.
			if (Workflow800.Items != null)
			{
				// Items keep their order, and any null entry disappears: a list of four with one
				// null gives three converted items.
				foreach (AutoMate.Constructs.v8.WorkFlowItemConstruct Item800 in Workflow800.Items)
				{
					AutoMate.Constructs.v9.WorkFlowItemConstruct Item900 = ConvertWorkflowItem800ToWorkflowItem900(Item800);
					if (Item900 != null)
						Workflow900.Items.Add(Item900);
				}
			}

			if (Workflow800.Triggers != null)
			{
				// Workflow triggers are workflow items, so the item converter handles them rather
				// than ConvertTrigger800ToTrigger900.
				foreach (AutoMate.Constructs.v8.WorkFlowItemConstruct Trigger800 in Workflow800.Triggers)
				{
					AutoMate.Constructs.v9.WorkFlowItemConstruct Trigger900 = ConvertWorkflowItem800ToWorkflowItem900(Trigger800);
					if (Trigger900 != null)
						Workflow900.Triggers.Add(Trigger900);
				}
			}

			if (Workflow800.Links != null)
			{
				// Links are checked and converted in the same way, and a null link is skipped.
				foreach (AutoMate.Constructs.v8.WorkFlowLinkConstruct Link800 in Workflow800.Links)
				{
					AutoMate.Constructs.v9.WorkFlowLinkConstruct Link900 = ConvertWorkflowLink800ToWorkflowLink900(Link800);
					if (Link900 != null)
						Workflow900.Links.Add(Link900);
				}
			}

			return Workflow900;
		}

		public static AutoMate.Constructs.v9.TriggerConstruct ConvertTrigger800ToTrigger900(AutoMate.Constructs.v8.TriggerConstruct Trigger800)
		{
			if (Trigger800 == null)
				return null;

			AutoMate.Constructs.v9.TriggerConstruct Trigger900 = new AutoMate.Constructs.v9.TriggerConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(Trigger800, Trigger900);

			// Assigned as is, without the cast applied to ConstructType fields.
			Trigger900.TriggerType = Trigger800.TriggerType;

			return Trigger900;
		}

		public static AutoMate.Constructs.v9.UserConstruct ConvertUser800ToUser900(AutoMate.Constructs.v8.UserConstruct User800)
		{
			if (User800 == null)
				return null;

			AutoMate.Constructs.v9.UserConstruct User900 = new AutoMate.Constructs.v9.UserConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(User800, User900);

			User900.Username = User800.Username;
			// The cipher text is copied unchanged; no decryption or re-encryption takes place.
			User900.CipherPassword = User800.CipherPassword;

			return User900;
		}

		public static AutoMate.Constructs.v9.UserGroupConstruct ConvertUserGroup800ToUserGroup900(AutoMate.Constructs.v8.UserGroupConstruct UserGroup800)
		{
			if (UserGroup800 == null)
				return null;

			AutoMate.Constructs.v9.UserGroupConstruct UserGroup900 = new AutoMate.Constructs.v9.UserGroupConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(UserGroup800, UserGroup900);

			// A new List holds the same IDs, so the two groups never share one list object; with a
			// null source the v9 default stays.
			if (UserGroup800.UserIDs != null)
				UserGroup900.UserIDs = new List<string>(UserGroup800.UserIDs);

			return UserGroup900;
		}

		/// <summary>
		/// Only automation fields exist to copy for agents.
		/// </summary>
		public static AutoMate.Constructs.v9.AgentConstruct ConvertAgent800ToAgent900(AutoMate.Constructs.v8.AgentConstruct Agent800)
		{
			if (Agent800 == null)
				return null;

			AutoMate.Constructs.v9.AgentConstruct Agent900 = new AutoMate.Constructs.v9.AgentConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(Agent800, Agent900);

			return Agent900;
		}

		public static AutoMate.Constructs.v9.AgentGroupConstruct ConvertAgentGroup800ToAgentGroup900(AutoMate.Constructs.v8.AgentGroupConstruct AgentGroup800)
		{
			if (AgentGroup800 == null)
				return null;

			AutoMate.Constructs.v9.AgentGroupConstruct AgentGroup900 = new AutoMate.Constructs.v9.AgentGroupConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(AgentGroup800, AgentGroup900);

			// Same handling as UserIDs: copied into a new list when present, left at the default
			// when null.
			if (AgentGroup800.AgentIDs != null)
				AgentGroup900.AgentIDs = new List<string>(AgentGroup800.AgentIDs);

			return AgentGroup900;
		}

		/// <summary>
		/// Agent properties pass over with the shared automation fields only.
		/// </summary>
		public static AutoMate.Constructs.v9.AgentPropertiesConstruct ConvertAgentProperties800ToAgentProperties900(AutoMate.Constructs.v8.AgentPropertiesConstruct AgentProperties800)
		{
			if (AgentProperties800 == null)
				return null;

			AutoMate.Constructs.v9.AgentPropertiesConstruct AgentProperties900 = new AutoMate.Constructs.v9.AgentPropertiesConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(AgentProperties800, AgentProperties900);

			return AgentProperties900;
		}

		/// <summary>
		/// Only the shared automation fields are copied for workflow properties.
		/// </summary>
		public static AutoMate.Constructs.v9.WorkflowPropertiesConstruct ConvertWorkflowProperties800ToWorkflowProperties900(AutoMate.Constructs.v8.WorkflowPropertiesConstruct WorkflowProperties800)
		{
			if (WorkflowProperties800 == null)
				return null;

			AutoMate.Constructs.v9.WorkflowPropertiesConstruct WorkflowProperties900 = new AutoMate.Constructs.v9.WorkflowPropertiesConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(WorkflowProperties800, WorkflowProperties900);

			return WorkflowProperties900;
		}

		/// <summary>
		/// Workflow item properties likewise carry only the automation fields.
		/// </summary>
		public static AutoMate.Constructs.v9.WorkflowItemPropertiesConstruct ConvertWorkflowItemProperties800ToWorkflowItemProperties900(AutoMate.Constructs.v8.WorkflowItemPropertiesConstruct WorkflowItemProperties800)
		{
			if (WorkflowItemProperties800 == null)
				return null;

			AutoMate.Constructs.v9.WorkflowItemPropertiesConstruct WorkflowItemProperties900 = new AutoMate.Constructs.v9.WorkflowItemPropertiesConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(WorkflowItemProperties800, WorkflowItemProperties900);

			return WorkflowItemProperties900;
		}

		/// <summary>
		/// Task properties get the same shared-field copy and nothing more.
		/// </summary>
		public static AutoMate.Constructs.v9.TaskPropertiesConstruct ConvertTaskProperties800ToTaskProperties900(AutoMate.Constructs.v8.TaskPropertiesConstruct TaskProperties800)
		{
			if (TaskProperties800 == null)
				return null;

			AutoMate.Constructs.v9.TaskPropertiesConstruct TaskProperties900 = new AutoMate.Constructs.v9.TaskPropertiesConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(TaskProperties800, TaskProperties900);

			return TaskProperties900;
		}

		public static AutoMate.Constructs.v9.ItemPermissionsConstruct ConvertItemPermissions800ToItemPermissions900(AutoMate.Constructs.v8.ItemPermissionsConstruct ItemPermissions800)
		{
			if (ItemPermissions800 == null)
				return null;

			AutoMate.Constructs.v9.ItemPermissionsConstruct ItemPermissions900 = new AutoMate.Constructs.v9.ItemPermissionsConstruct();

			// Identity fields only, then the target construct, the group and eighteen permission
			// flags copied one for one; any v9 flag not set here keeps its default.
			CopyObjectConstruct800ToObjectConstruct900(ItemPermissions800, ItemPermissions900);

			ItemPermissions900.ConstructID = ItemPermissions800.ConstructID;
			ItemPermissions900.GroupID = ItemPermissions800.GroupID;

			ItemPermissions900.CreatePermission = ItemPermissions800.CreatePermission;
			ItemPermissions900.ReadPermission = ItemPermissions800.ReadPermission;
			ItemPermissions900.EditPermission = ItemPermissions800.EditPermission;
			ItemPermissions900.DeletePermission = ItemPermissions800.DeletePermission;
			ItemPermissions900.MovePermission = ItemPermissions800.MovePermission;
			ItemPermissions900.EnablePermission = ItemPermissions800.EnablePermission;
			ItemPermissions900.RunPermission = ItemPermissions800.RunPermission;
			ItemPermissions900.StopPermission = ItemPermissions800.StopPermission;
			ItemPermissions900.ImportPermission = ItemPermissions800.ImportPermission;
			ItemPermissions900.ExportPermission = ItemPermissions800.ExportPermission;
			ItemPermissions900.StagingPermission = ItemPermissions800.StagingPermission;
			ItemPermissions900.AssignPermission = ItemPermissions800.AssignPermission;
			ItemPermissions900.LockPermission = ItemPermissions800.LockPermission;
			ItemPermissions900.ResumePermission = ItemPermissions800.ResumePermission;
			ItemPermissions900.ResurrectPermission = ItemPermissions800.ResurrectPermission;
			ItemPermissions900.RunFromHerePermission = ItemPermissions800.RunFromHerePermission;
			ItemPermissions900.SecurityPermission = ItemPermissions800.SecurityPermission;
			ItemPermissions900.UpgradePermission = ItemPermissions800.UpgradePermission;

			return ItemPermissions900;
		}

		public static AutoMate.Constructs.v9.SystemPermissionsConstruct ConvertSystemPermissions800ToSystemPermissions900(AutoMate.Constructs.v8.SystemPermissionsConstruct SystemPermissions800)
		{
			if (SystemPermissions800 == null)
				return null;

			AutoMate.Constructs.v9.SystemPermissionsConstruct SystemPermissions900 = new AutoMate.Constructs.v9.SystemPermissionsConstruct();

			// System permissions copy GroupID and ten flags, with no construct reference.
			CopyObjectConstruct800ToObjectConstruct900(SystemPermissions800, SystemPermissions900);

			SystemPermissions900.GroupID = SystemPermissions800.GroupID;
			SystemPermissions900.DeployPermission = SystemPermissions800.DeployPermission;
			SystemPermissions900.EditDefaultPropertiesPermission = SystemPermissions800.EditDefaultPropertiesPermission;
			SystemPermissions900.EditLicensingPermission = SystemPermissions800.EditLicensingPermission;
			SystemPermissions900.EditPreferencesPermission = SystemPermissions800.EditPreferencesPermission;
			SystemPermissions900.EditServerSettingsPermission = SystemPermissions800.EditServerSettingsPermission;
			SystemPermissions900.ViewDefaultPropertiesPermission = SystemPermissions800.ViewDefaultPropertiesPermission;
			SystemPermissions900.ViewLicensingPermission = SystemPermissions800.ViewLicensingPermission;
			SystemPermissions900.ViewPreferencesPermission = SystemPermissions800.ViewPreferencesPermission;
			SystemPermissions900.ViewReportsPermission = SystemPermissions800.ViewReportsPermission;
			SystemPermissions900.ViewServerSettingsPermission = SystemPermissions800.ViewServerSettingsPermission;

			return SystemPermissions900;
		}

		public static AutoMate.Constructs.v9.GeneralEventConstruct ConvertGeneralEvent800ToGeneralEvent900(AutoMate.Constructs.v8.GeneralEventConstruct GeneralEvent800)
		{
			if (GeneralEvent800 == null)
				return null;

			AutoMate.Constructs.v9.GeneralEventConstruct GeneralEvent900 = new AutoMate.Constructs.v9.GeneralEventConstruct();

			// The text, event time and user ID follow the identity fields unchanged.
			CopyObjectConstruct800ToObjectConstruct900(GeneralEvent800, GeneralEvent900);

			GeneralEvent900.EventText = GeneralEvent800.EventText;
			GeneralEvent900.EventDateTime = GeneralEvent800.EventDateTime;
			GeneralEvent900.UserID = GeneralEvent800.UserID;

			return GeneralEvent900;
		}

		public static AutoMate.Constructs.v9.ExecutionEventConstruct ConvertExecutionEvent800ToExecutionEvent900(AutoMate.Constructs.v8.ExecutionEventConstruct ExecutionEvent800)
		{
			if (ExecutionEvent800 == null)
				return null;

			AutoMate.Constructs.v9.ExecutionEventConstruct ExecutionEvent900 = new AutoMate.Constructs.v9.ExecutionEventConstruct();

			// Everything an execution record holds beyond identity is copied straight across:
			// construct, agent, both times and the result.
			CopyObjectConstruct800ToObjectConstruct900(ExecutionEvent800, ExecutionEvent900);

			ExecutionEvent900.ConstructID = ExecutionEvent800.ConstructID;
			ExecutionEvent900.AgentID = ExecutionEvent800.AgentID;
			ExecutionEvent900.StartDateTime = ExecutionEvent800.StartDateTime;
			ExecutionEvent900.EndDateTime = ExecutionEvent800.EndDateTime;
			ExecutionEvent900.ResultCode = ExecutionEvent800.ResultCode;
			ExecutionEvent900.ResultText = ExecutionEvent800.ResultText;

			return ExecutionEvent900;
		}

		public static AutoMate.Constructs.v9.ConstantConstruct ConvertConstant800ToConstant900(AutoMate.Constructs.v8.ConstantConstruct Constant800)
		{
			if (Constant800 == null)
				return null;

			AutoMate.Constructs.v9.ConstantConstruct Constant900 = new AutoMate.Constructs.v9.ConstantConstruct();

			// Enabled is copied explicitly here because constants go through the identity copy
			// only.
			CopyObjectConstruct800ToObjectConstruct900(Constant800, Constant900);

			Constant900.Value = Constant800.Value;
			Constant900.Comment = Constant800.Comment;
			// The Encrypted flag travels with the unchanged Value, so an encrypted value stays
			// encrypted and correctly marked.
			Constant900.Enabled = Constant800.Enabled;
			Constant900.Encrypted = Constant800.Encrypted;

			return Constant900;
		}

		/// <summary>
		/// Server properties move only their automation fields.
		/// </summary>
		public static AutoMate.Constructs.v9.ServerPropertiesConstruct ConvertServerProperties800ToServerProperties900(AutoMate.Constructs.v8.ServerPropertiesConstruct ServerProperties800)
		{
			if (ServerProperties800 == null)
				return null;

			AutoMate.Constructs.v9.ServerPropertiesConstruct ServerProperties900 = new AutoMate.Constructs.v9.ServerPropertiesConstruct();

			CopyAutomationConstruct800ToAutomationConstruct900(ServerProperties800, ServerProperties900);

			return ServerProperties900;
		}
	}
}
