/*
 * Converts records from AutoMate.Constructs.v9 types into newly built AutoMate.Constructs.v10
 * types, with one static method per kind. Each Convert method returns null for a null source.
 * Otherwise it creates a fresh target and fills it through
 * CopyObjectConstruct900ToObjectConstruct1000, directly or by way of the AutomationConstruct or
 * workflow-item helpers that call it first, and then sets the kind's own fields.
 * ConvertWorkflow900ToWorkflow1000 reuses the item, trigger and link converters for its child
 * lists. Enums cross namespaces by numeric cast.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.BPAServer.Migration.v10
{
	/// <summary>
	/// Holds only static methods and no fields, so conversions share no state and can run in any
	/// order.
	/// </summary>
	public class ConversionManager
	{
		/// <summary>
		/// The Type cast keeps the number, not the name: a v9 Constant (29) becomes whatever v10
		/// ConstructType member has value 29, and a number v10 does not define is still stored.
		/// Every converter reaches this after constructing its target, so the source's Type
		/// replaces any Type the target's constructor assigned. Both arguments must be non-null, or
		/// a NullReferenceException follows.
		/// </summary>
		public static void CopyObjectConstruct900ToObjectConstruct1000(AutoMate.Constructs.v9.ObjectConstruct Object900, AutoMate.Constructs.v10.ObjectConstruct Object1000)
		{
			Object1000.ID = Object900.ID;
			Object1000.ParentID = Object900.ParentID;
			Object1000.Name = Object900.Name;
			Object1000.Type = (AutoMate.Constructs.v10.ConstructType)Object900.Type;
		}

		/// <summary>
		/// Runs the object copy first, then overwrites five AutomationConstruct fields on the fresh
		/// target. A source with Enabled false therefore yields a disabled target whatever the
		/// target's constructor set. Both arguments must be non-null.
		/// </summary>
		public static void CopyAutomationConstruct900ToAutomationConstruct1000(AutoMate.Constructs.v9.AutomationConstruct AutomationConstruct900, AutoMate.Constructs.v10.AutomationConstruct AutomationConstruct1000)
		{
			CopyObjectConstruct900ToObjectConstruct1000(AutomationConstruct900, AutomationConstruct1000);

			AutomationConstruct1000.Enabled = AutomationConstruct900.Enabled;
			AutomationConstruct1000.Notes = AutomationConstruct900.Notes;
			AutomationConstruct1000.CreatedBy = AutomationConstruct900.CreatedBy;
			AutomationConstruct1000.CreatedOn = AutomationConstruct900.CreatedOn;
			AutomationConstruct1000.ModifiedOn = AutomationConstruct900.ModifiedOn;
		}

		/// <summary>
		/// AML is assigned unchanged; nothing here parses or checks it.
		/// </summary>
		public static AutoMate.Constructs.v10.TaskConstruct ConvertTask900ToTask1000(AutoMate.Constructs.v9.TaskConstruct Task900)
		{
			if (Task900 == null)
				return null;

			AutoMate.Constructs.v10.TaskConstruct Task1000 = new AutoMate.Constructs.v10.TaskConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(Task900, Task1000);

			Task1000.AML = Task900.AML;

			return Task1000;
		}

		/// <summary>
		/// Folders carry only the shared AutomationConstruct fields, so nothing else is copied.
		/// </summary>
		public static AutoMate.Constructs.v10.FolderConstruct ConvertFolder900ToFolder1000(AutoMate.Constructs.v9.FolderConstruct Folder900)
		{
			if (Folder900 == null)
				return null;

			AutoMate.Constructs.v10.FolderConstruct Folder1000 = new AutoMate.Constructs.v10.FolderConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(Folder900, Folder1000);

			return Folder1000;
		}

		/// <summary>
		/// CommandLine and WorkingDirectory are copied unchanged after the shared fields; an empty
		/// source string stays empty.
		/// </summary>
		public static AutoMate.Constructs.v10.ProcessConstruct ConvertProcess900ToProcess1000(AutoMate.Constructs.v9.ProcessConstruct Process900)
		{
			if (Process900 == null)
				return null;

			AutoMate.Constructs.v10.ProcessConstruct Process1000 = new AutoMate.Constructs.v10.ProcessConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(Process900, Process1000);

			Process1000.CommandLine = Process900.CommandLine;
			Process1000.WorkingDirectory = Process900.WorkingDirectory;

			return Process1000;
		}

		/// <summary>
		/// Shared by the item and trigger converters, so both kinds get the same fields. After the
		/// object copy it assigns the three IDs, X and Y unchanged and casts ConstructType by
		/// number, as the object copy does for Type. The caller supplies a non-null target; this
		/// method creates nothing.
		/// </summary>
		public static void CopyWorkflowItem900ToWorkflowItem1000(AutoMate.Constructs.v9.WorkFlowItemConstruct WorkflowItem900, AutoMate.Constructs.v10.WorkFlowItemConstruct WorkflowItem1000)
		{
			CopyObjectConstruct900ToObjectConstruct1000(WorkflowItem900, WorkflowItem1000);

			WorkflowItem1000.WorkflowID = WorkflowItem900.WorkflowID;
			WorkflowItem1000.ConstructID = WorkflowItem900.ConstructID;
			WorkflowItem1000.ConstructType = (AutoMate.Constructs.v10.ConstructType)WorkflowItem900.ConstructType;
			WorkflowItem1000.AgentID = WorkflowItem900.AgentID;
			WorkflowItem1000.X = WorkflowItem900.X;
			WorkflowItem1000.Y = WorkflowItem900.Y;
		}

		/// <summary>
		/// Builds a plain v10 WorkFlowItemConstruct. A null source passes through as null, which
		/// lets the workflow converter skip null entries.
		/// </summary>
		public static AutoMate.Constructs.v10.WorkFlowItemConstruct ConvertWorkflowItem900ToWorkflowItem1000(AutoMate.Constructs.v9.WorkFlowItemConstruct WorkflowItem900)
		{
			if (WorkflowItem900 == null)
				return null;

			AutoMate.Constructs.v10.WorkFlowItemConstruct WorkflowItem1000 = new AutoMate.Constructs.v10.WorkFlowItemConstruct();

			CopyWorkflowItem900ToWorkflowItem1000(WorkflowItem900, WorkflowItem1000);

			return WorkflowItem1000;
		}

		/// <summary>
		/// Takes the same v9 type as a workflow item but builds a v10 WorkFlowTriggerConstruct.
		/// Handing that object to CopyWorkflowItem900ToWorkflowItem1000 compiles only because it
		/// converts implicitly to the v10 WorkFlowItemConstruct parameter, so it receives exactly
		/// the item fields.
		/// </summary>
		public static AutoMate.Constructs.v10.WorkFlowTriggerConstruct ConvertWorkflowTrigger900ToWorkflowTrigger1000(AutoMate.Constructs.v9.WorkFlowItemConstruct WorkflowTrigger900)
		{
			if (WorkflowTrigger900 == null)
				return null;

			AutoMate.Constructs.v10.WorkFlowTriggerConstruct WorkflowTrigger1000 = new AutoMate.Constructs.v10.WorkFlowTriggerConstruct();

			CopyWorkflowItem900ToWorkflowItem1000(WorkflowTrigger900, WorkflowTrigger1000);

			return WorkflowTrigger1000;
		}

		/// <summary>
		/// Links derive only from ObjectConstruct, so only the object copy runs before WorkflowID,
		/// SourceID and DestinationID are assigned unchanged.
		/// </summary>
		public static AutoMate.Constructs.v10.WorkFlowLinkConstruct ConvertWorkflowLink900ToWorkflowLink1000(AutoMate.Constructs.v9.WorkFlowLinkConstruct WorkflowLink900)
		{
			if (WorkflowLink900 == null)
				return null;

			AutoMate.Constructs.v10.WorkFlowLinkConstruct WorkflowLink1000 = new AutoMate.Constructs.v10.WorkFlowLinkConstruct();

			CopyObjectConstruct900ToObjectConstruct1000(WorkflowLink900, WorkflowLink1000);

			WorkflowLink1000.WorkflowID = WorkflowLink900.WorkflowID;
			WorkflowLink1000.SourceID = WorkflowLink900.SourceID;
			WorkflowLink1000.DestinationID = WorkflowLink900.DestinationID;

			return WorkflowLink1000;
		}

		/// <summary>
		/// Copies the shared fields, then rebuilds the three child lists in source order. A null
		/// source list leaves the target's list as constructed. Adds go straight to
		/// Workflow1000.Items, Triggers and Links, so this code relies on the new workflow
		/// providing non-null lists.
		/// </summary>
		public static AutoMate.Constructs.v10.WorkFlowConstruct ConvertWorkflow900ToWorkflow1000(AutoMate.Constructs.v9.WorkFlowConstruct Workflow900)
		{
			if (Workflow900 == null)
				return null;

			AutoMate.Constructs.v10.WorkFlowConstruct Workflow1000 = new AutoMate.Constructs.v10.WorkFlowConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(Workflow900, Workflow1000);

			if (Workflow900.Items != null)
			{
				// The typed foreach casts each element. A null entry casts to null, the converter
				// returns null and the check drops it, while an element of another type throws
				// InvalidCastException. For example, Items holding an item, null and an item gives
				// a target Items of two.
				foreach (AutoMate.Constructs.v9.WorkFlowItemConstruct Item900 in Workflow900.Items)
				{
					AutoMate.Constructs.v10.WorkFlowItemConstruct Item1000 = ConvertWorkflowItem900ToWorkflowItem1000(Item900);
					if (Item1000 != null)
						Workflow1000.Items.Add(Item1000);
				}
			}

			if (Workflow900.Triggers != null)
			{
				// Triggers stay a separate list; every non-null entry here becomes a
				// WorkFlowTriggerConstruct, never a plain item.
				foreach (AutoMate.Constructs.v9.WorkFlowItemConstruct Trigger900 in Workflow900.Triggers)
				{
					AutoMate.Constructs.v10.WorkFlowTriggerConstruct Trigger1000 = ConvertWorkflowTrigger900ToWorkflowTrigger1000(Trigger900);
					if (Trigger1000 != null)
						Workflow1000.Triggers.Add(Trigger1000);
				}
			}

			if (Workflow900.Links != null)
			{
				foreach (AutoMate.Constructs.v9.WorkFlowLinkConstruct Link900 in Workflow900.Links)
				{
					AutoMate.Constructs.v10.WorkFlowLinkConstruct Link1000 = ConvertWorkflowLink900ToWorkflowLink1000(Link900);
					if (Link1000 != null)
						Workflow1000.Links.Add(Link1000);
				}
			}

			return Workflow1000;
		}

		/// <summary>
		/// Picks the v10 subclass from the source's TriggerType and then fills it. The switch casts
		/// the v9 number to v10 TriggerType and compares it against fourteen named members; a
		/// number matching none of them falls to default and yields a base TriggerConstruct. For
		/// example, a v9 value equal in number to v10 TriggerType.File produces a
		/// FileTriggerConstruct.
		/// </summary>
		public static AutoMate.Constructs.v10.TriggerConstruct ConvertTrigger900ToTrigger1000(AutoMate.Constructs.v9.TriggerConstruct Trigger900)
		{
			if (Trigger900 == null)
				return null;

			AutoMate.Constructs.v10.TriggerConstruct Trigger1000 = null;

			switch ((AutoMate.Constructs.v10.TriggerType)Trigger900.TriggerType)
			{
				case AutoMate.Constructs.v10.TriggerType.EventLog :
					Trigger1000 = new AutoMate.Constructs.v10.EventLogTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.File :
					Trigger1000 = new AutoMate.Constructs.v10.FileTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.Idle :
					Trigger1000 = new AutoMate.Constructs.v10.IdleTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.Key :
					Trigger1000 = new AutoMate.Constructs.v10.KeyTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.Performance :
					Trigger1000 = new AutoMate.Constructs.v10.PerformanceTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.Process :
					Trigger1000 = new AutoMate.Constructs.v10.ProcessTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.Schedule :
					Trigger1000 = new AutoMate.Constructs.v10.ScheduleTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.Service :
					Trigger1000 = new AutoMate.Constructs.v10.ServiceTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.SNMP :
					Trigger1000 = new AutoMate.Constructs.v10.SNMPTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.Startup :
					Trigger1000 = new AutoMate.Constructs.v10.StartupTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.Window :
					Trigger1000 = new AutoMate.Constructs.v10.WindowTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.WMI :
					Trigger1000 = new AutoMate.Constructs.v10.WMITriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.SharePoint :
					Trigger1000 = new AutoMate.Constructs.v10.SharePointTriggerConstruct();
					break;
				case AutoMate.Constructs.v10.TriggerType.Database :
					Trigger1000 = new AutoMate.Constructs.v10.DatabaseTriggerConstruct();
					break;
				default :
					Trigger1000 = new AutoMate.Constructs.v10.TriggerConstruct();
					break;
			}

			// The shared AutomationConstruct fields are copied through the base-typed variable, so
			// this one call serves every branch of the switch.
			CopyAutomationConstruct900ToAutomationConstruct1000(Trigger900, Trigger1000);

			// Assigned after construction, so the source's number wins over any TriggerType the
			// new object started with; on the default path this is how a base TriggerConstruct
			// records an unlisted number.
			Trigger1000.TriggerType = (AutoMate.Constructs.v10.TriggerType)Trigger900.TriggerType;

			return Trigger1000;
		}

		/// <summary>
		/// Username and CipherPassword are assigned as they are; nothing here reads, decodes or
		/// transforms the password value.
		/// </summary>
		public static AutoMate.Constructs.v10.UserConstruct ConvertUser900ToUser1000(AutoMate.Constructs.v9.UserConstruct User900)
		{
			if (User900 == null)
				return null;

			AutoMate.Constructs.v10.UserConstruct User1000 = new AutoMate.Constructs.v10.UserConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(User900, User1000);

			User1000.Username = User900.Username;
			User1000.CipherPassword = User900.CipherPassword;

			return User1000;
		}

		/// <summary>
		/// UserIDs is copied into a new List, so later changes to either group's list leave the
		/// other unchanged, and order and duplicates are kept. A null source list leaves the
		/// target's list as its constructor made it.
		/// </summary>
		public static AutoMate.Constructs.v10.UserGroupConstruct ConvertUserGroup900ToUserGroup1000(AutoMate.Constructs.v9.UserGroupConstruct UserGroup900)
		{
			if (UserGroup900 == null)
				return null;

			AutoMate.Constructs.v10.UserGroupConstruct UserGroup1000 = new AutoMate.Constructs.v10.UserGroupConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(UserGroup900, UserGroup1000);

			if (UserGroup900.UserIDs != null)
				UserGroup1000.UserIDs = new List<string>(UserGroup900.UserIDs);

			return UserGroup1000;
		}

		public static AutoMate.Constructs.v10.AgentConstruct ConvertAgent900ToAgent1000(AutoMate.Constructs.v9.AgentConstruct Agent900)
		{
			if (Agent900 == null)
				return null;

			AutoMate.Constructs.v10.AgentConstruct Agent1000 = new AutoMate.Constructs.v10.AgentConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(Agent900, Agent1000);

			return Agent1000;
		}

		/// <summary>
		/// AgentIDs gets the same handling as UserIDs: copied into a new List when present, left as
		/// constructed when null.
		/// </summary>
		public static AutoMate.Constructs.v10.AgentGroupConstruct ConvertAgentGroup900ToAgentGroup1000(AutoMate.Constructs.v9.AgentGroupConstruct AgentGroup900)
		{
			if (AgentGroup900 == null)
				return null;

			AutoMate.Constructs.v10.AgentGroupConstruct AgentGroup1000 = new AutoMate.Constructs.v10.AgentGroupConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(AgentGroup900, AgentGroup1000);

			if (AgentGroup900.AgentIDs != null)
				AgentGroup1000.AgentIDs = new List<string>(AgentGroup900.AgentIDs);

			return AgentGroup1000;
		}

		/// <summary>
		/// Only the shared fields are copied, Type included, so the target's Type is the source's
		/// number rather than one chosen by the v10 constructor.
		/// </summary>
		public static AutoMate.Constructs.v10.AgentPropertiesConstruct ConvertAgentProperties900ToAgentProperties1000(AutoMate.Constructs.v9.AgentPropertiesConstruct AgentProperties900)
		{
			if (AgentProperties900 == null)
				return null;

			AutoMate.Constructs.v10.AgentPropertiesConstruct AgentProperties1000 = new AutoMate.Constructs.v10.AgentPropertiesConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(AgentProperties900, AgentProperties1000);

			return AgentProperties1000;
		}

		/// <summary>
		/// Carries only the shared AutomationConstruct fields.
		/// </summary>
		public static AutoMate.Constructs.v10.WorkflowPropertiesConstruct ConvertWorkflowProperties900ToWorkflowProperties1000(AutoMate.Constructs.v9.WorkflowPropertiesConstruct WorkflowProperties900)
		{
			if (WorkflowProperties900 == null)
				return null;

			AutoMate.Constructs.v10.WorkflowPropertiesConstruct WorkflowProperties1000 = new AutoMate.Constructs.v10.WorkflowPropertiesConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(WorkflowProperties900, WorkflowProperties1000);

			return WorkflowProperties1000;
		}

		/// <summary>
		/// Carries only the shared AutomationConstruct fields.
		/// </summary>
		public static AutoMate.Constructs.v10.WorkflowItemPropertiesConstruct ConvertWorkflowItemProperties900ToWorkflowItemProperties1000(AutoMate.Constructs.v9.WorkflowItemPropertiesConstruct WorkflowItemProperties900)
		{
			if (WorkflowItemProperties900 == null)
				return null;

			AutoMate.Constructs.v10.WorkflowItemPropertiesConstruct WorkflowItemProperties1000 = new AutoMate.Constructs.v10.WorkflowItemPropertiesConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(WorkflowItemProperties900, WorkflowItemProperties1000);

			return WorkflowItemProperties1000;
		}

		/// <summary>
		/// Carries only the shared AutomationConstruct fields.
		/// </summary>
		public static AutoMate.Constructs.v10.TaskPropertiesConstruct ConvertTaskProperties900ToTaskProperties1000(AutoMate.Constructs.v9.TaskPropertiesConstruct TaskProperties900)
		{
			if (TaskProperties900 == null)
				return null;

			AutoMate.Constructs.v10.TaskPropertiesConstruct TaskProperties1000 = new AutoMate.Constructs.v10.TaskPropertiesConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(TaskProperties900, TaskProperties1000);

			return TaskProperties1000;
		}

		/// <summary>
		/// The object copy runs, then ConstructID, GroupID and all eighteen flags are assigned one
		/// by one. A flag added to either class needs a line of its own here, or it keeps its
		/// default on the target.
		/// </summary>
		public static AutoMate.Constructs.v10.ItemPermissionsConstruct ConvertItemPermissions900ToItemPermissions1000(AutoMate.Constructs.v9.ItemPermissionsConstruct ItemPermissions900)
		{
			if (ItemPermissions900 == null)
				return null;

			AutoMate.Constructs.v10.ItemPermissionsConstruct ItemPermissions1000 = new AutoMate.Constructs.v10.ItemPermissionsConstruct();

			CopyObjectConstruct900ToObjectConstruct1000(ItemPermissions900, ItemPermissions1000);

			ItemPermissions1000.ConstructID = ItemPermissions900.ConstructID;
			ItemPermissions1000.GroupID = ItemPermissions900.GroupID;

			ItemPermissions1000.CreatePermission = ItemPermissions900.CreatePermission;
			ItemPermissions1000.ReadPermission = ItemPermissions900.ReadPermission;
			ItemPermissions1000.EditPermission = ItemPermissions900.EditPermission;
			ItemPermissions1000.DeletePermission = ItemPermissions900.DeletePermission;
			ItemPermissions1000.MovePermission = ItemPermissions900.MovePermission;
			ItemPermissions1000.EnablePermission = ItemPermissions900.EnablePermission;
			ItemPermissions1000.RunPermission = ItemPermissions900.RunPermission;
			ItemPermissions1000.StopPermission = ItemPermissions900.StopPermission;
			ItemPermissions1000.ImportPermission = ItemPermissions900.ImportPermission;
			ItemPermissions1000.ExportPermission = ItemPermissions900.ExportPermission;
			ItemPermissions1000.StagingPermission = ItemPermissions900.StagingPermission;
			ItemPermissions1000.AssignPermission = ItemPermissions900.AssignPermission;
			ItemPermissions1000.LockPermission = ItemPermissions900.LockPermission;
			ItemPermissions1000.ResumePermission = ItemPermissions900.ResumePermission;
			ItemPermissions1000.ResurrectPermission = ItemPermissions900.ResurrectPermission;
			ItemPermissions1000.RunFromHerePermission = ItemPermissions900.RunFromHerePermission;
			ItemPermissions1000.SecurityPermission = ItemPermissions900.SecurityPermission;
			ItemPermissions1000.UpgradePermission = ItemPermissions900.UpgradePermission;

			return ItemPermissions1000;
		}

		/// <summary>
		/// Only SourceType needs a cast, by number, because it is a ConstructType. Day, StartTime,
		/// Frequency, Weeks, Months and the other fields are assigned directly, so each source type
		/// must already be one the v10 field accepts.
		/// </summary>
		public static AutoMate.Constructs.v10.ExclusionPeriod ConvertExclusionPeriod900ToExclusionPeriod1000(AutoMate.Constructs.v9.ExclusionPeriod ExclusionPeriod900)
		{
			if (ExclusionPeriod900 == null)
				return null;

			AutoMate.Constructs.v10.ExclusionPeriod ExclusionPeriod1000 = new AutoMate.Constructs.v10.ExclusionPeriod();

			CopyObjectConstruct900ToObjectConstruct1000(ExclusionPeriod900, ExclusionPeriod1000);

			ExclusionPeriod1000.ConstructID = ExclusionPeriod900.ConstructID;
			ExclusionPeriod1000.ScheduleType = ExclusionPeriod900.ScheduleType;
			ExclusionPeriod1000.SourceType = (AutoMate.Constructs.v10.ConstructType)ExclusionPeriod900.SourceType;
			ExclusionPeriod1000.Day = ExclusionPeriod900.Day;
			ExclusionPeriod1000.StartTime = ExclusionPeriod900.StartTime;
			ExclusionPeriod1000.EndTime = ExclusionPeriod900.EndTime;
			ExclusionPeriod1000.HolidayCountry = ExclusionPeriod900.HolidayCountry;
			ExclusionPeriod1000.Frequency = ExclusionPeriod900.Frequency;
			ExclusionPeriod1000.Scalar = ExclusionPeriod900.Scalar;
			ExclusionPeriod1000.Weeks = ExclusionPeriod900.Weeks;
			ExclusionPeriod1000.Months = ExclusionPeriod900.Months;
			ExclusionPeriod1000.RemoveID = ExclusionPeriod900.RemoveID;

			return ExclusionPeriod1000;
		}

		/// <summary>
		/// Copies GroupID and ten permission flags after the object fields, each flag with an
		/// assignment of its own.
		/// </summary>
		public static AutoMate.Constructs.v10.SystemPermissionsConstruct ConvertSystemPermissions900ToSystemPermissions1000(AutoMate.Constructs.v9.SystemPermissionsConstruct SystemPermissions900)
		{
			if (SystemPermissions900 == null)
				return null;

			AutoMate.Constructs.v10.SystemPermissionsConstruct SystemPermissions1000 = new AutoMate.Constructs.v10.SystemPermissionsConstruct();

			CopyObjectConstruct900ToObjectConstruct1000(SystemPermissions900, SystemPermissions1000);

			SystemPermissions1000.GroupID = SystemPermissions900.GroupID;
			SystemPermissions1000.DeployPermission = SystemPermissions900.DeployPermission;
			SystemPermissions1000.EditDefaultPropertiesPermission = SystemPermissions900.EditDefaultPropertiesPermission;
			SystemPermissions1000.EditLicensingPermission = SystemPermissions900.EditLicensingPermission;
			SystemPermissions1000.EditPreferencesPermission = SystemPermissions900.EditPreferencesPermission;
			SystemPermissions1000.EditServerSettingsPermission = SystemPermissions900.EditServerSettingsPermission;
			SystemPermissions1000.ViewDefaultPropertiesPermission = SystemPermissions900.ViewDefaultPropertiesPermission;
			SystemPermissions1000.ViewLicensingPermission = SystemPermissions900.ViewLicensingPermission;
			SystemPermissions1000.ViewPreferencesPermission = SystemPermissions900.ViewPreferencesPermission;
			SystemPermissions1000.ViewReportsPermission = SystemPermissions900.ViewReportsPermission;
			SystemPermissions1000.ViewServerSettingsPermission = SystemPermissions900.ViewServerSettingsPermission;

			return SystemPermissions1000;
		}

		/// <summary>
		/// EventDateTime is a DateTime value, so the target gets its own copy with the same Kind.
		/// </summary>
		public static AutoMate.Constructs.v10.GeneralEventConstruct ConvertGeneralEvent900ToGeneralEvent1000(AutoMate.Constructs.v9.GeneralEventConstruct GeneralEvent900)
		{
			if (GeneralEvent900 == null)
				return null;

			AutoMate.Constructs.v10.GeneralEventConstruct GeneralEvent1000 = new AutoMate.Constructs.v10.GeneralEventConstruct();

			CopyObjectConstruct900ToObjectConstruct1000(GeneralEvent900, GeneralEvent1000);

			GeneralEvent1000.EventText = GeneralEvent900.EventText;
			GeneralEvent1000.EventDateTime = GeneralEvent900.EventDateTime;
			GeneralEvent1000.UserID = GeneralEvent900.UserID;

			return GeneralEvent1000;
		}

		/// <summary>
		/// After the object copy, the construct and agent IDs, start and end times and result
		/// fields are assigned without conversion.
		/// </summary>
		public static AutoMate.Constructs.v10.ExecutionEventConstruct ConvertExecutionEvent900ToExecutionEvent1000(AutoMate.Constructs.v9.ExecutionEventConstruct ExecutionEvent900)
		{
			if (ExecutionEvent900 == null)
				return null;

			AutoMate.Constructs.v10.ExecutionEventConstruct ExecutionEvent1000 = new AutoMate.Constructs.v10.ExecutionEventConstruct();

			CopyObjectConstruct900ToObjectConstruct1000(ExecutionEvent900, ExecutionEvent1000);

			ExecutionEvent1000.ConstructID = ExecutionEvent900.ConstructID;
			ExecutionEvent1000.AgentID = ExecutionEvent900.AgentID;
			ExecutionEvent1000.StartDateTime = ExecutionEvent900.StartDateTime;
			ExecutionEvent1000.EndDateTime = ExecutionEvent900.EndDateTime;
			ExecutionEvent1000.ResultCode = ExecutionEvent900.ResultCode;
			ExecutionEvent1000.ResultText = ExecutionEvent900.ResultText;

			return ExecutionEvent1000;
		}

		/// <summary>
		/// Enabled is copied rather than left at the target's default, so a disabled v9 constant
		/// stays disabled. Value moves across unchanged whatever Encrypted says.
		/// </summary>
		public static AutoMate.Constructs.v10.ConstantConstruct ConvertConstant900ToConstant1000(AutoMate.Constructs.v9.ConstantConstruct Constant900)
		{
			if (Constant900 == null)
				return null;

			AutoMate.Constructs.v10.ConstantConstruct Constant1000 = new AutoMate.Constructs.v10.ConstantConstruct();

			CopyObjectConstruct900ToObjectConstruct1000(Constant900, Constant1000);

			Constant1000.Value = Constant900.Value;
			Constant1000.Comment = Constant900.Comment;
			Constant1000.Enabled = Constant900.Enabled;
			Constant1000.Encrypted = Constant900.Encrypted;

			return Constant1000;
		}

		/// <summary>
		/// Carries only the shared AutomationConstruct fields.
		/// </summary>
		public static AutoMate.Constructs.v10.ServerPropertiesConstruct ConvertServerProperties900ToServerProperties1000(AutoMate.Constructs.v9.ServerPropertiesConstruct ServerProperties900)
		{
			if (ServerProperties900 == null)
				return null;

			AutoMate.Constructs.v10.ServerPropertiesConstruct ServerProperties1000 = new AutoMate.Constructs.v10.ServerPropertiesConstruct();

			CopyAutomationConstruct900ToAutomationConstruct1000(ServerProperties900, ServerProperties1000);

			return ServerProperties1000;
		}
	}
}
