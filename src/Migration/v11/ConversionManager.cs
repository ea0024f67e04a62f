/*
 * Converts version 10 construct objects into new version 11 objects, with one static method per
 * construct type. Every public Convert method returns null for null input and otherwise builds a
 * fresh v11 object. Type-specific converters first call the shared helpers
 * CopyObjectConstruct1000ToObjectConstruct1100 or
 * CopyAutomationConstruct1000ToAutomationConstruct1100 for the common fields, then set their own
 * fields. Nested parts such as constants, configuration, email server, exclusion periods and
 * trigger subtypes go through their matching converters. A few steps change data instead of
 * copying it: constant values and user passwords are decrypted, the agent cache path and port are
 * rewritten, and workflow children get new IDs with their links remapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using AutoMate.Constructs.v10;
using AutoMate.Constructs.v11;
using AutoMate.BPAServer.Migration.v10;

using AutoMate.Utilities.v11;

namespace AutoMate.BPAServer.Migration.v11
{
	/// <summary>
	/// Holds no fields, and every member is static, so no conversion keeps state between calls. The
	/// public methods can be called in any order; the private trigger helpers are reached only
	/// through ConvertTrigger1000ToTrigger1100 and the trigger subtype helpers it calls.
	/// </summary>
	public class ConversionManager
	{
		/// <summary>
		/// Copies the four base fields (ID, ParentID, Name, ConstructAction) into a target the
		/// caller has already created. There is no null guard, so both arguments must be non-null.
		/// Keeping the same ID is what lets later steps, such as the exclusion schedule loop, stamp
		/// the new object's ID onto its children.
		/// </summary>
		public static void CopyObjectConstruct1000ToObjectConstruct1100(AutoMate.Constructs.v10.ObjectConstruct Object1000, AutoMate.Constructs.v11.ObjectConstruct Object1100)
		{
			Object1100.ID = Object1000.ID;
			Object1100.ParentID = Object1000.ParentID;
			Object1100.Name = Object1000.Name;
			Object1100.ConstructAction = Object1000.ConstructAction;
		}

		/// <summary>
		/// Fills an existing v11 automation construct from a v10 one in three stages: base object
		/// fields, automation-level scalar fields, then exclusion schedules. The type-specific
		/// converters call this right after creating their target and before setting their own
		/// fields, so anything they set afterwards wins over these values.
		/// </summary>
		public static void CopyAutomationConstruct1000ToAutomationConstruct1100(AutoMate.Constructs.v10.AutomationConstruct AutomationConstruct1000, AutoMate.Constructs.v11.AutomationConstruct AutomationConstruct1100)
		{
			// Must run before the exclusion loop below, because converted ExcludeSchedule entries
			// take their ConstructID from AutomationConstruct1100.ID, and this call is what sets
			// that ID.
			CopyObjectConstruct1000ToObjectConstruct1100(AutomationConstruct1000, AutomationConstruct1100);

			// CompletionState and the other scalar fields that follow copy unchanged.
			// ExclusionSchedules is the only member of this method that needs per-element
			// conversion.
			AutomationConstruct1100.CompletionState = AutomationConstruct1000.CompletionState;
			AutomationConstruct1100.CreatedBy = AutomationConstruct1000.CreatedBy;
			AutomationConstruct1100.CreatedOn = AutomationConstruct1000.CreatedOn;
			AutomationConstruct1100.Empty = AutomationConstruct1000.Empty;
			AutomationConstruct1100.Enabled = AutomationConstruct1000.Enabled;
			AutomationConstruct1100.EndedOn = AutomationConstruct1000.EndedOn;
			AutomationConstruct1100.ModifiedOn = AutomationConstruct1000.ModifiedOn;
			AutomationConstruct1100.Notes = AutomationConstruct1000.Notes;
			AutomationConstruct1100.Removed = AutomationConstruct1000.Removed;
			AutomationConstruct1100.ResultCode = AutomationConstruct1000.ResultCode;
			AutomationConstruct1100.ResultText = AutomationConstruct1000.ResultText;
			AutomationConstruct1100.StartedOn = AutomationConstruct1000.StartedOn;
			AutomationConstruct1100.Version = AutomationConstruct1000.Version;
			AutomationConstruct1100.VersionDate = AutomationConstruct1000.VersionDate;

			// A null or empty v10 list skips the whole block and leaves the target's
			// ExclusionSchedules as its constructor left it.
			if (AutomationConstruct1000.ExclusionSchedules != null 
				&& AutomationConstruct1000.ExclusionSchedules.Count > 0)
			{
				// An existing v11 list is kept and appended to. A new ArrayList is created only
				// when the target has none.
				if (AutomationConstruct1100.ExclusionSchedules == null)
					AutomationConstruct1100.ExclusionSchedules = new System.Collections.ArrayList();

				// The v10 list is an untyped collection that can hold two different element types,
				// so each element is inspected by index instead of being cast in a typed foreach.
				for (int i = 0; i < AutomationConstruct1000.ExclusionSchedules.Count; i++)
				{
                    object eSchedule1000 = AutomationConstruct1000.ExclusionSchedules[i];
					AutoMate.Constructs.v11.ExclusionPeriod eSchedule1100 = null;
					// GetType equality is an exact match, not an is-test, so only objects whose
					// runtime type is exactly one of the two v10 classes enter a branch.
					if (eSchedule1000.GetType() == typeof(AutoMate.Constructs.v10.ExcludeSchedule))
					{
						// The ExcludeSchedule converter sets no ID or ConstructID, so the owner's
						// ID is stamped here. For example, an owner with ID "A1" yields an
						// exclusion period whose ConstructID is "A1".
						eSchedule1100 = ConvertExcludeSchedule1000ToExclusionPeriod1100((AutoMate.Constructs.v10.ExcludeSchedule)eSchedule1000);
						eSchedule1100.ConstructID = AutomationConstruct1100.ID;
					}
					else if (eSchedule1000.GetType() == typeof(AutoMate.Constructs.v10.ExclusionPeriod))
					{
						// A v10 ExclusionPeriod already carries its own ID and ConstructID, which
						// the converter copies unchanged, so no owner ID is stamped in this
						// branch.
						eSchedule1100 = ConvertExclusionPeriod1000ToExclusionPeriod1100((AutoMate.Constructs.v10.ExclusionPeriod)eSchedule1000);
					}
					AutomationConstruct1100.ExclusionSchedules.Add(eSchedule1100);
				}
			}
		}

		/// <summary>
		/// Converts one constant. Base fields are copied, the usage enum is cast by numeric value,
		/// and the stored value is decrypted before it reaches the v11 object.
		/// </summary>
		public static AutoMate.Constructs.v11.ConstantConstruct ConvertConstant1000ToConstant1100(AutoMate.Constructs.v10.ConstantConstruct Constant1000)
		{
			if (Constant1000 == null)
				return null;

			AutoMate.Constructs.v11.ConstantConstruct Constant1100 = new AutoMate.Constructs.v11.ConstantConstruct();

			CopyObjectConstruct1000ToObjectConstruct1100(Constant1000, Constant1100);

			Constant1100.Comment = Constant1000.Comment;
			// The cast keeps the underlying integer, so each v10 ConstantUsage member becomes
			// whichever v11 ConstantUsageType member has the same number.
			Constant1100.ConstantUsage = (AutoMate.Constructs.v11.ConstantUsageType)Constant1000.ConstantUsage;
			Constant1100.Enabled = Constant1000.Enabled;
			Constant1100.Encrypted = Constant1000.Encrypted;
			// The value goes through StringManager.DecryptWithMostAdvanced, and the result is
			// written back onto the v10 constant before being copied. The caller's source object
			// therefore also holds the decrypted text afterwards. Any exception from the
			// decryption propagates out of this method and out of each converter that loops over
			// constants.
			Constant1000.Value = AutoMate.Utilities.v11.StringManager.DecryptWithMostAdvanced(Constant1000.Value);
			Constant1100.Value = Constant1000.Value;

			return Constant1100;
		}

		/// <summary>
		/// Builds v11 workflow properties in three steps: automation base fields, then default
		/// agent and error notification settings, then each constant through
		/// ConvertConstant1000ToConstant1100.
		/// </summary>
		public static AutoMate.Constructs.v11.WorkflowPropertiesConstruct ConvertWorkflowProperties1000ToWorkflowProperties1100(AutoMate.Constructs.v10.WorkflowPropertiesConstruct WorkflowProperties1000)
		{
			if (WorkflowProperties1000 == null)
				return null;

			AutoMate.Constructs.v11.WorkflowPropertiesConstruct WorkflowProperties1100 = new AutoMate.Constructs.v11.WorkflowPropertiesConstruct();

			CopyAutomationConstruct1000ToAutomationConstruct1100(WorkflowProperties1000, WorkflowProperties1100);

			WorkflowProperties1100.DefaultAgentID = WorkflowProperties1000.DefaultAgentID;
			// Each Specified flag is copied together with its matching InheritancePath value, so a
			// setting keeps both its own-value flag and its inheritance path as they were.
			WorkflowProperties1100.DefaultAgentPropertiesSpecified = WorkflowProperties1000.DefaultAgentPropertiesSpecified;
			WorkflowProperties1100.DefaultAgentPropertiesInheritancePath = WorkflowProperties1000.DefaultAgentPropertiesInheritancePath;
			WorkflowProperties1100.ErrorNotifyEmailToAddress = WorkflowProperties1000.ErrorNotifyEmailToAddress;
			WorkflowProperties1100.ErrorNotifyEmailFromAddress = WorkflowProperties1000.ErrorNotifyEmailFromAddress;
			WorkflowProperties1100.ErrorRunTaskName = WorkflowProperties1000.ErrorRunTaskName;
			WorkflowProperties1100.ErrorNotificationPropertiesSpecified = WorkflowProperties1000.ErrorNotificationPropertiesSpecified;
			WorkflowProperties1100.ErrorNotificationPropertiesInheritancePath = WorkflowProperties1000.ErrorNotificationPropertiesInheritancePath;

			// The v10 Constants collection is enumerated without a null check, so it must be
			// non-null; an empty one simply adds nothing. Constants are converted and appended in
			// their original order, and each value is decrypted on the way.
			foreach (AutoMate.Constructs.v10.ConstantConstruct constant1000 in WorkflowProperties1000.Constants)
			{
				AutoMate.Constructs.v11.ConstantConstruct constant1100 = ConvertConstant1000ToConstant1100(constant1000);
				WorkflowProperties1100.Constants.Add(constant1100);
			}

			return WorkflowProperties1100;
		}

		/// <summary>
		/// Copies the per-item workflow settings one for one after the automation base fields.
		/// Every property here is assigned directly, with no call to another converter.
		/// </summary>
		public static AutoMate.Constructs.v11.WorkflowItemPropertiesConstruct ConvertWorkflowItemProperties1000ToWorkflowItemProperties1100(AutoMate.Constructs.v10.WorkflowItemPropertiesConstruct WorkflowItemProperties1000)
		{
			if (WorkflowItemProperties1000 == null)
				return null;

			AutoMate.Constructs.v11.WorkflowItemPropertiesConstruct WorkflowItemProperties1100 = new AutoMate.Constructs.v11.WorkflowItemPropertiesConstruct();

			CopyAutomationConstruct1000ToAutomationConstruct1100(WorkflowItemProperties1000, WorkflowItemProperties1100);

			WorkflowItemProperties1100.AgentDisabled = WorkflowItemProperties1000.AgentDisabled;
			WorkflowItemProperties1100.AgentGroupDisabled = WorkflowItemProperties1000.AgentGroupDisabled;
			WorkflowItemProperties1100.AgentGroupEmpty = WorkflowItemProperties1000.AgentGroupEmpty;
			WorkflowItemProperties1100.AgentGroupSubsetErrors = WorkflowItemProperties1000.AgentGroupSubsetErrors;
			WorkflowItemProperties1100.AgentIncompatible = WorkflowItemProperties1000.AgentIncompatible;
			WorkflowItemProperties1100.AgentStaging = WorkflowItemProperties1000.AgentStaging;
			WorkflowItemProperties1100.AgentUnavailable = WorkflowItemProperties1000.AgentUnavailable;
			WorkflowItemProperties1100.ConditionID = WorkflowItemProperties1000.ConditionID;
			WorkflowItemProperties1100.DistributionPropertiesSpecified = WorkflowItemProperties1000.DistributionPropertiesSpecified;
			WorkflowItemProperties1100.DistributionType = WorkflowItemProperties1000.DistributionType;
			WorkflowItemProperties1100.ErrorCausesPropertiesSpecified = WorkflowItemProperties1000.ErrorCausesPropertiesSpecified;
			WorkflowItemProperties1100.ErrorsCount = WorkflowItemProperties1000.ErrorsCount;
			WorkflowItemProperties1100.ErrorsPercentage = WorkflowItemProperties1000.ErrorsPercentage;
			WorkflowItemProperties1100.FailWorkflow = WorkflowItemProperties1000.FailWorkflow;
			WorkflowItemProperties1100.LastRoundRobinAgentID = WorkflowItemProperties1000.LastRoundRobinAgentID;
			WorkflowItemProperties1100.OnErrorAction = WorkflowItemProperties1000.OnErrorAction;
			WorkflowItemProperties1100.OnErrorPropertiesSpecified = WorkflowItemProperties1000.OnErrorPropertiesSpecified;
			WorkflowItemProperties1100.SubsetAgentDisabled = WorkflowItemProperties1000.SubsetAgentDisabled;
			WorkflowItemProperties1100.SubsetAgentIncompatible = WorkflowItemProperties1000.SubsetAgentIncompatible;
			WorkflowItemProperties1100.SubsetAgentStaging = WorkflowItemProperties1000.SubsetAgentStaging;
			WorkflowItemProperties1100.SubsetAgentUnavailable = WorkflowItemProperties1000.SubsetAgentUnavailable;
			WorkflowItemProperties1100.TaskAborted = WorkflowItemProperties1000.TaskAborted;
			WorkflowItemProperties1100.TaskDisabled = WorkflowItemProperties1000.TaskDisabled;
			WorkflowItemProperties1100.TaskRuntimeFailure = WorkflowItemProperties1000.TaskRuntimeFailure;
			WorkflowItemProperties1100.TaskStopped = WorkflowItemProperties1000.TaskStopped;
			WorkflowItemProperties1100.TaskTimedOut = WorkflowItemProperties1000.TaskTimedOut;
			WorkflowItemProperties1100.TaskUnbuilt = WorkflowItemProperties1000.TaskUnbuilt;
			WorkflowItemProperties1100.TriggerDisabled = WorkflowItemProperties1000.TriggerDisabled;
			WorkflowItemProperties1100.TriggerEvaluationFailure = WorkflowItemProperties1000.TriggerEvaluationFailure;
			WorkflowItemProperties1100.TriggerStopped = WorkflowItemProperties1000.TriggerStopped;
			WorkflowItemProperties1100.TriggerTimedOut = WorkflowItemProperties1000.TriggerTimedOut;
			WorkflowItemProperties1100.TriggerUnbuilt = WorkflowItemProperties1000.TriggerUnbuilt;

			return WorkflowItemProperties1100;
		}

		/// <summary>
		/// Permission records take only the base object fields, not the automation ones.
		/// ConstructID, GroupID and each permission flag then follow one for one.
		/// </summary>
		public static AutoMate.Constructs.v11.ItemPermissionsConstruct ConvertItemPermissions1000ToItemPermissions1100(AutoMate.Constructs.v10.ItemPermissionsConstruct ItemPermissions1000)
		{
			if (ItemPermissions1000 == null)
				return null;

			AutoMate.Constructs.v11.ItemPermissionsConstruct ItemPermissions1100 = new AutoMate.Constructs.v11.ItemPermissionsConstruct();

			CopyObjectConstruct1000ToObjectConstruct1100(ItemPermissions1000, ItemPermissions1100);

			ItemPermissions1100.ConstructID = ItemPermissions1000.ConstructID;
			ItemPermissions1100.GroupID = ItemPermissions1000.GroupID;

			ItemPermissions1100.CreatePermission = ItemPermissions1000.CreatePermission;
			ItemPermissions1100.ReadPermission = ItemPermissions1000.ReadPermission;
			ItemPermissions1100.EditPermission = ItemPermissions1000.EditPermission;
			ItemPermissions1100.DeletePermission = ItemPermissions1000.DeletePermission;
			ItemPermissions1100.MovePermission = ItemPermissions1000.MovePermission;
			ItemPermissions1100.EnablePermission = ItemPermissions1000.EnablePermission;
			ItemPermissions1100.RunPermission = ItemPermissions1000.RunPermission;
			ItemPermissions1100.StopPermission = ItemPermissions1000.StopPermission;
			ItemPermissions1100.ImportPermission = ItemPermissions1000.ImportPermission;
			ItemPermissions1100.ExportPermission = ItemPermissions1000.ExportPermission;
			ItemPermissions1100.StagingPermission = ItemPermissions1000.StagingPermission;
			ItemPermissions1100.AssignPermission = ItemPermissions1000.AssignPermission;
			ItemPermissions1100.LockPermission = ItemPermissions1000.LockPermission;
			ItemPermissions1100.ResumePermission = ItemPermissions1000.ResumePermission;
			ItemPermissions1100.ResurrectPermission = ItemPermissions1000.ResurrectPermission;
			ItemPermissions1100.RunFromHerePermission = ItemPermissions1000.RunFromHerePermission;
			ItemPermissions1100.SecurityPermission = ItemPermissions1000.SecurityPermission;
			ItemPermissions1100.UpgradePermission = ItemPermissions1000.UpgradePermission;

			return ItemPermissions1100;
		}

		/// <summary>
		/// Maps a v10 ExclusionPeriod field for field, including its own ID, ConstructID and
		/// RemoveID. It calls neither base copy helper, so every value on the result comes from the
		/// assignments below.
		/// </summary>
		public static AutoMate.Constructs.v11.ExclusionPeriod ConvertExclusionPeriod1000ToExclusionPeriod1100(AutoMate.Constructs.v10.ExclusionPeriod ExclusionPeriod1000)
		{
			if (ExclusionPeriod1000 == null)
				return null;

			AutoMate.Constructs.v11.ExclusionPeriod ExclusionPeriod1100 = new AutoMate.Constructs.v11.ExclusionPeriod();

			ExclusionPeriod1100.ID = ExclusionPeriod1000.ID;
			ExclusionPeriod1100.ConstructID = ExclusionPeriod1000.ConstructID;
			ExclusionPeriod1100.Day = ExclusionPeriod1000.Day;
			ExclusionPeriod1100.EndTime = ExclusionPeriod1000.EndTime;
			ExclusionPeriod1100.Frequency = ExclusionPeriod1000.Frequency;
			ExclusionPeriod1100.HolidayCountry = ExclusionPeriod1000.HolidayCountry;
			ExclusionPeriod1100.Months = ExclusionPeriod1000.Months;
			ExclusionPeriod1100.Scalar = ExclusionPeriod1000.Scalar;
			ExclusionPeriod1100.ScheduleType = ExclusionPeriod1000.ScheduleType;
			// SourceType is converted by numeric value between the v10 and v11 ConstructType
			// enums. This differs from the ExcludeSchedule path, which fixes SourceType to Root.
			ExclusionPeriod1100.SourceType = (AutoMate.Constructs.v11.ConstructType)ExclusionPeriod1000.SourceType;
			ExclusionPeriod1100.StartTime = ExclusionPeriod1000.StartTime;
			ExclusionPeriod1100.Weeks = ExclusionPeriod1000.Weeks;
			ExclusionPeriod1100.RemoveID = ExclusionPeriod1000.RemoveID;

			return ExclusionPeriod1100;
		}

		/// <summary>
		/// Turns the older ExcludeSchedule shape into a v11 ExclusionPeriod. Its Type becomes
		/// ScheduleType, and the timing and recurrence fields copy straight across. No ID or
		/// ConstructID is set, so both callers stamp ConstructID themselves after the call returns.
		/// </summary>
		public static AutoMate.Constructs.v11.ExclusionPeriod ConvertExcludeSchedule1000ToExclusionPeriod1100(AutoMate.Constructs.v10.ExcludeSchedule ExcludeSchedule1000)
		{
			if (ExcludeSchedule1000 == null)
				return null;

			AutoMate.Constructs.v11.ExclusionPeriod ExcludeSchedule1100 = new AutoMate.Constructs.v11.ExclusionPeriod();

			ExcludeSchedule1100.ScheduleType = ExcludeSchedule1000.Type;
			ExcludeSchedule1100.Day = ExcludeSchedule1000.Day;
			ExcludeSchedule1100.StartTime = ExcludeSchedule1000.StartTime;
			ExcludeSchedule1100.EndTime = ExcludeSchedule1000.EndTime;
			ExcludeSchedule1100.HolidayCountry = ExcludeSchedule1000.HolidayCountry;
			ExcludeSchedule1100.Frequency = ExcludeSchedule1000.Frequency;
			ExcludeSchedule1100.Scalar = ExcludeSchedule1000.Scalar;
			ExcludeSchedule1100.Weeks = ExcludeSchedule1000.Weeks;
			ExcludeSchedule1100.Months = ExcludeSchedule1000.Months;
			// No source type is read from the v10 schedule; every period produced by this method
			// gets ConstructType.Root.
			ExcludeSchedule1100.SourceType = AutoMate.Constructs.v11.ConstructType.Root;

			return ExcludeSchedule1100;
		}

		/// <summary>
		/// Converts task properties. The base fields are always copied, but the full property set
		/// is copied only when the argument is exactly a v10 TaskPropertiesConstruct.
		/// </summary>
		public static AutoMate.Constructs.v11.TaskPropertiesConstruct ConvertTaskProperties1000ToTaskProperties1100(AutoMate.Constructs.v10.TaskPropertiesConstruct TaskProperties1000)
		{
			if (TaskProperties1000 == null)
				return null;

			AutoMate.Constructs.v11.TaskPropertiesConstruct TaskProperties1100 = new AutoMate.Constructs.v11.TaskPropertiesConstruct();

			CopyObjectConstruct1000ToObjectConstruct1100(TaskProperties1000, TaskProperties1100);

			// This is an exact type test. An instance of a subclass still gets the base-field copy
			// above but skips every assignment in this block, so its v11 result carries only ID,
			// ParentID, Name and ConstructAction.
			if (TaskProperties1000.GetType() == typeof(AutoMate.Constructs.v10.TaskPropertiesConstruct))
			{
				TaskProperties1100.OnLogged = TaskProperties1000.OnLogged;
				TaskProperties1100.OnLogoff = TaskProperties1000.OnLogoff;
				TaskProperties1100.OnLocked = TaskProperties1000.OnLocked;

				TaskProperties1100.UseLogonDefault = TaskProperties1000.UseLogonDefault;
				TaskProperties1100.LogonUsername = TaskProperties1000.LogonUsername;
				// LogonPassword is copied in whatever form it is stored. Unlike constant values
				// and user passwords, it is not passed through StringManager here.
				TaskProperties1100.LogonPassword = TaskProperties1000.LogonPassword;
				TaskProperties1100.LogonDomain = TaskProperties1000.LogonDomain;
				TaskProperties1100.LogonPropertiesSpecified = TaskProperties1000.LogonPropertiesSpecified;
				TaskProperties1100.LogonPropertiesInheritancePath = TaskProperties1000.LogonPropertiesInheritancePath;

				TaskProperties1100.ConcurrencyType = TaskProperties1000.ConcurrencyType;
				TaskProperties1100.PriorityAction = TaskProperties1000.PriorityAction;
				TaskProperties1100.PriorityWaitTimeOut = TaskProperties1000.PriorityWaitTimeOut;
				TaskProperties1100.TaskFailureAction = TaskProperties1000.TaskFailureAction;
				TaskProperties1100.TaskExecutionSpeed = TaskProperties1000.TaskExecutionSpeed;
				TaskProperties1100.CanStopTask = TaskProperties1000.CanStopTask;
				TaskProperties1100.PriorityPropertiesSpecified = TaskProperties1000.PriorityPropertiesSpecified;
				TaskProperties1100.PriorityPropertiesInheritancePath = TaskProperties1000.PriorityPropertiesInheritancePath;

				TaskProperties1100.ErrorNotifyEmailToAddress = TaskProperties1000.ErrorNotifyEmailToAddress;
				TaskProperties1100.ErrorNotifyEmailFromAddress = TaskProperties1000.ErrorNotifyEmailFromAddress;
				TaskProperties1100.ErrorRunTaskName = TaskProperties1000.ErrorRunTaskName;
				TaskProperties1100.ErrorNotificationPropertiesSpecified = TaskProperties1000.ErrorNotificationPropertiesSpecified;
				TaskProperties1100.ErrorNotificationPropertiesInheritancePath = TaskProperties1000.ErrorNotificationPropertiesInheritancePath;

				// Task constants go through the same conversion as workflow constants, so each
				// value is decrypted. The v10 collection must be non-null, and the original order
				// is kept.
				foreach (AutoMate.Constructs.v10.ConstantConstruct constant1000 in TaskProperties1000.Constants)
				{
					AutoMate.Constructs.v11.ConstantConstruct constant1100 = ConvertConstant1000ToConstant1100(constant1000);
					TaskProperties1100.Constants.Add(constant1100);
				}
				// The execution, isolation and instance-limit settings are assigned after the
				// constants. They still sit inside the exact-type block, so a subclass instance
				// gets none of them.
				TaskProperties1100.ExecutionPropertiesSpecified = TaskProperties1000.ExecutionPropertiesSpecified;
				TaskProperties1100.ExecutionPropertiesInheritancePath = TaskProperties1000.ExecutionPropertiesInheritancePath;
				TaskProperties1100.RunAsElevated = TaskProperties1000.RunAsElevated;
				TaskProperties1100.IsolationOverride = TaskProperties1000.IsolationOverride;
				TaskProperties1100.IsolationPropertiesSpecified = TaskProperties1000.IsolationPropertiesSpecified;
				TaskProperties1100.IsolationPropertiesInheritancePath = TaskProperties1000.IsolationPropertiesInheritancePath;
				TaskProperties1100.MaxTaskInstances = TaskProperties1000.MaxTaskInstances;
			}

			return TaskProperties1100;
		}

		/// <summary>
		/// Converts a task in two parts: the automation base fields with the AML text unchanged,
		/// then its properties through ConvertTaskProperties1000ToTaskProperties1100. A task with
		/// null TaskProperties gets null in v11.
		/// </summary>
		public static AutoMate.Constructs.v11.TaskConstruct ConvertTask1000ToTask1100(AutoMate.Constructs.v10.TaskConstruct Task1000)
		{
			if (Task1000 == null)
				return null;

			AutoMate.Constructs.v11.TaskConstruct Task1100 = new AutoMate.Constructs.v11.TaskConstruct();

			CopyAutomationConstruct1000ToAutomationConstruct1100(Task1000, Task1100);

			Task1100.AML = Task1000.AML;
			Task1100.TaskProperties = ConvertTaskProperties1000ToTaskProperties1100(Task1000.TaskProperties);

			return Task1100;
		}

		/// <summary>
		/// Converts a user. When the stored cipher text is not already in the newest encryption
		/// format, the method also recovers the plain password so the v11 user carries it in
		/// Password.
		/// </summary>
		public static AutoMate.Constructs.v11.UserConstruct ConvertUser1000ToUser1100(AutoMate.Constructs.v10.UserConstruct User1000)
		{
			if (User1000 == null)
				return null;

			AutoMate.Constructs.v11.UserConstruct User1100 = new AutoMate.Constructs.v11.UserConstruct();

			CopyAutomationConstruct1000ToAutomationConstruct1100(User1000, User1100);

			// CipherPassword is copied first because the check below reads it from the v11 object.
			User1100.CipherPassword = User1000.CipherPassword;
			User1100.Role = User1000.Role;
			User1100.Username = User1000.Username;
			User1100.WorkflowFolderID = User1000.WorkflowFolderID;
			User1100.TaskFolderID = User1000.TaskFolderID;
			User1100.ConditionFolderID = User1000.ConditionFolderID;
			User1100.ProcessFolderID = User1000.ProcessFolderID;

			// Compares the stored text's prefix with the header that StringManager reports for its
			// most advanced scheme. When the prefix matches, no decryption is attempted and
			// Password is left as the constructor set it.
			if (!User1100.CipherPassword.StartsWith(StringManager.GetEncryptionHeaderOfMostAdvanced()))
			{
				try
				{
					// Attempt to decrypt the password, and obtain a plain text password.
					String CypherPassword = User1100.CipherPassword;
					// Decryption is handed to StringManager, and whatever it returns becomes
					// Password. CipherPassword still holds the original stored text afterwards.
					String Password = AutoMate.Utilities.v11.StringManager.DecryptWithMostAdvanced(CypherPassword);

					// Set the plain text password on the user.
					User1100.Password = Password;
				}
				catch (System.InvalidOperationException)
				{
					// Password encryption / decryption failed likely due to FIPS. Notify that the server cannot convert the data.
					StringBuilder buffer = new StringBuilder();

					// Each appended line ends with a newline, and the empty line before the
					// reference line adds a blank separator, so the event log entry reads as
					// separate paragraphs.
					buffer.Append("The Federal Information Processing Standard (FIPS) is enforced on this machine. The current data conversion cannot continue.\n");
					buffer.Append("Please disable FIPS on this machine and restart Automate Enterprise. Once the server has completed the required data migration, FIPS can be re-enabled.\n");
					buffer.Append("\n");
					buffer.Append("For information regarding FIPS and how to manage its configuration visit: http://support.microsoft.com/kb/811833\n");

					// The failure is written to the event log before rethrowing, so the cause is
					// recorded even if the caller only reports the exception. The source name and
					// Error entry type are passed straight to
					// StringManager.GuardedWriteToEventLog.
					AutoMate.Utilities.v11.StringManager.GuardedWriteToEventLog("Automate Enterprise Data Migration", buffer.ToString(), System.Diagnostics.EventLogEntryType.Error);
					// A bare throw rethrows the same InvalidOperationException with its original
					// stack trace, which stops the conversion of this user. Other exception types
					// are not caught and propagate without an event log entry.
					throw;
				}
			}

			return User1100;
		}

		/// <summary>
		/// User groups carry only the automation base fields plus UserIDs. UserIDs is assigned
		/// directly instead of being rebuilt element by element.
		/// </summary>
		public static AutoMate.Constructs.v11.UserGroupConstruct ConvertUserGroup1000ToUserGroup1100(AutoMate.Constructs.v10.UserGroupConstruct UserGroup1000)
		{
			if (UserGroup1000 == null)
				return null;

			AutoMate.Constructs.v11.UserGroupConstruct UserGroup1100 = new AutoMate.Constructs.v11.UserGroupConstruct();

			CopyAutomationConstruct1000ToAutomationConstruct1100(UserGroup1000, UserGroup1100);

			UserGroup1100.UserIDs = UserGroup1000.UserIDs;

			return UserGroup1100;
		}

		/// <summary>
		/// Agents copy the automation base fields and three connection identity fields. Their
		/// properties are converted separately by ConvertAgentProperties1000ToAgentProperties1100.
		/// </summary>
		public static AutoMate.Constructs.v11.AgentConstruct ConvertAgent1000ToAgent1100(AutoMate.Constructs.v10.AgentConstruct Agent1000)
		{
			if (Agent1000 == null)
				return null;

			AutoMate.Constructs.v11.AgentConstruct Agent1100 = new AutoMate.Constructs.v11.AgentConstruct();

			CopyAutomationConstruct1000ToAutomationConstruct1100(Agent1000, Agent1100);

			Agent1100.IDWhenLastConnected = Agent1000.IDWhenLastConnected;
			Agent1100.AgentType = Agent1000.AgentType;
			Agent1100.MachineNameWhenLastConnected = Agent1000.MachineNameWhenLastConnected;

			return Agent1100;
		}

		/// <summary>
		/// Converts agent properties. Most fields copy straight across, but two are rewritten for
		/// v11: the task cache path and the default port. Constants, SQL connection constants and
		/// the configuration are converted through their own methods.
		/// </summary>
		public static AutoMate.Constructs.v11.AgentPropertiesConstruct ConvertAgentProperties1000ToAgentProperties1100(AutoMate.Constructs.v10.AgentPropertiesConstruct AgentProperties1000)
		{
			if (AgentProperties1000 == null)
				return null;

			AutoMate.Constructs.v11.AgentPropertiesConstruct AgentProperties1100 = new AutoMate.Constructs.v11.AgentPropertiesConstruct();
			
			CopyAutomationConstruct1000ToAutomationConstruct1100(AgentProperties1000, AgentProperties1100);
			
			AgentProperties1100.DefaultRunAsUserName = AgentProperties1000.DefaultRunAsUserName;
			// The run-as, SMTP and proxy passwords in this method are copied in stored form; only
			// the constants below are decrypted.
			AgentProperties1100.DefaultRunAsPassword = AgentProperties1000.DefaultRunAsPassword;
			AgentProperties1100.DefaultRunAsDomain = AgentProperties1000.DefaultRunAsDomain;

			AgentProperties1100.LogonScript = AgentProperties1000.LogonScript;
			AgentProperties1100.UnlockScript = AgentProperties1000.UnlockScript;

			AgentProperties1100.LogonScriptKeystrokeDelay = AgentProperties1000.LogonScriptKeystrokeDelay;
			AgentProperties1100.DefaultUserPropertiesSpecified = AgentProperties1000.DefaultUserPropertiesSpecified;
			AgentProperties1100.DefaultUserPropertiesInheritancePath = AgentProperties1000.DefaultUserPropertiesInheritancePath;
			
			AgentProperties1100.ShowTrayIcon = AgentProperties1000.ShowTrayIcon;
			AgentProperties1100.ShowTrayIconMenu = AgentProperties1000.ShowTrayIconMenu;

			AgentProperties1100.ShowRunningTaskWindow = AgentProperties1000.ShowRunningTaskWindow;
			AgentProperties1100.RunningTaskWindowWithTitleBar = AgentProperties1000.RunningTaskWindowWithTitleBar;
			AgentProperties1100.RunningTaskOnTop = AgentProperties1000.RunningTaskOnTop;
			AgentProperties1100.RunningTaskWindowTransparent = AgentProperties1000.RunningTaskWindowTransparent;

			AgentProperties1100.UseInterruptHotkey = AgentProperties1000.UseInterruptHotkey;
			AgentProperties1100.InterruptHotkey = AgentProperties1000.InterruptHotkey;
			
			AgentProperties1100.IndicatorsPropertiesSpecified = AgentProperties1000.IndicatorsPropertiesSpecified;
			AgentProperties1100.IndicatorsPropertiesInheritancePath = AgentProperties1000.IndicatorsPropertiesInheritancePath;
			
			AgentProperties1100.MIBLocation = AgentProperties1000.MIBLocation;
			AgentProperties1100.SNMPTrapPort = AgentProperties1000.SNMPTrapPort;

			AgentProperties1100.SNMPPropertiesSpecified = AgentProperties1000.SNMPPropertiesSpecified;
			AgentProperties1100.SNMPPropertiesInheritancePath = AgentProperties1000.SNMPPropertiesInheritancePath;
			
			AgentProperties1100.UseLowestCompletionState = AgentProperties1000.UseLowestCompletionState;
			AgentProperties1100.LowestCompletionState = AgentProperties1000.LowestCompletionState;
			
			// Copied as-is here. The port check further down may replace this value, so that check
			// must stay after this assignment.
			AgentProperties1100.AgentPort = AgentProperties1000.AgentPort;

			AgentProperties1100.TaskCacheFilePath = AgentProperties1000.TaskCacheFilePath;

			// Since the file name for the task cache has changed, update accordingly.
			AgentProperties1100.TaskCacheFilePath = AgentProperties1100.TaskCacheFilePath.Replace("AutoMate BPA Agent 10", "Automate Agent 11");

			AgentProperties1100.DisableForegroundTimeout = AgentProperties1000.DisableForegroundTimeout;
			
			AgentProperties1100.SystemPropertiesSpecified = AgentProperties1000.SystemPropertiesSpecified;
			AgentProperties1100.SystemPropertiesInheritancePath = AgentProperties1000.SystemPropertiesInheritancePath;
			
			AgentProperties1100.SMTPServer = AgentProperties1000.SMTPServer;
			AgentProperties1100.SMTPPort = AgentProperties1000.SMTPPort;
			AgentProperties1100.SMTPUser = AgentProperties1000.SMTPUser;
			AgentProperties1100.SMTPPassword = AgentProperties1000.SMTPPassword;
			
			AgentProperties1100.SMTPPropertiesSpecified = AgentProperties1000.SMTPPropertiesSpecified;
			AgentProperties1100.SMTPPropertiesInheritancePath = AgentProperties1000.SMTPPropertiesInheritancePath;
			
			AgentProperties1100.SocksType = AgentProperties1000.SocksType;
			AgentProperties1100.ProxyHost = AgentProperties1000.ProxyHost;
			AgentProperties1100.ProxyPort = AgentProperties1000.ProxyPort;
			AgentProperties1100.ProxyUserID = AgentProperties1000.ProxyUserID;
			AgentProperties1100.ProxyPassword = AgentProperties1000.ProxyPassword;

			AgentProperties1100.ProxyPropertiesSpecified = AgentProperties1000.ProxyPropertiesSpecified;
			AgentProperties1100.ProxyPropertiesInheritancePath = AgentProperties1000.ProxyPropertiesInheritancePath;
			
			AgentProperties1100.StagingPropertiesSpecified = AgentProperties1000.StagingPropertiesSpecified;
			AgentProperties1100.StagingPropertiesInheritancePath = AgentProperties1000.StagingPropertiesInheritancePath;
			
			AgentProperties1100.MaxRunningTasks = AgentProperties1000.MaxRunningTasks;
			
			AgentProperties1100.LoadManagementPropertiesSpecified = AgentProperties1000.LoadManagementPropertiesSpecified;
			AgentProperties1100.LoadManagementPropertiesInheritancePath = AgentProperties1000.LoadManagementPropertiesInheritancePath;
			
			AgentProperties1100.TaskIsolation = AgentProperties1000.TaskIsolation;
			
			AgentProperties1100.TaskIsolationPropertiesSpecified = AgentProperties1000.TaskIsolationPropertiesSpecified;
			AgentProperties1100.TaskIsolationPropertiesInheritancePath = AgentProperties1000.TaskIsolationPropertiesInheritancePath;
			
			AgentProperties1100.EnableSAS = AgentProperties1000.EnableSAS;

			// To ensure the new agent can check itself back in, update the agent port to reflect that of v11's default port.
			if (AgentProperties1000.AgentPort == 9600)
				AgentProperties1100.AgentPort = 9700;
						
			// Constants and SQL connection constants are kept in separate lists, and each goes
			// through ConvertConstant1000ToConstant1100, so every value in both lists is
			// decrypted. Both v10 collections must be non-null.
			foreach (AutoMate.Constructs.v10.ConstantConstruct constant1000 in AgentProperties1000.Constants)
			{
				AutoMate.Constructs.v11.ConstantConstruct constant1100 = ConvertConstant1000ToConstant1100(constant1000);
				AgentProperties1100.Constants.Add(constant1100);
			}

			foreach (AutoMate.Constructs.v10.ConstantConstruct constant1000 in AgentProperties1000.SqlConnectionConstants)
			{
				AutoMate.Constructs.v11.ConstantConstruct constant1100 = ConvertConstant1000ToConstant1100(constant1000);
				AgentProperties1100.SqlConnectionConstants.Add(constant1100);
			}

			// When the agent has no configuration, the v11 properties get null, because
			// ConvertConfiguration1000ToConfiguration1100 returns null for null.
			AutoMate.Constructs.v10.ConfigurationConstruct Configuration1000 = AgentProperties1000.ConfigurationConstruct;
			AutoMate.Constructs.v11.ConfigurationConstruct Configuration1100 = ConvertConfiguration1000ToConfiguration1100(Configuration1000);
			AgentProperties1100.ConfigurationConstruct = Configuration1100;

			return AgentProperties1100;
		}

		/// <summary>
		/// Agent groups mirror user groups: the automation base fields plus AgentIDs, which is
		/// assigned directly.
		/// </summary>
		public static AutoMate.Constructs.v11.AgentGroupConstruct ConvertAgentGroup1000ToAgentGroup1100(AutoMate.Constructs.v10.AgentGroupConstruct AgentGroup1000)
		{
			if (AgentGroup1000 == null)
				return null;

			AutoMate.Constructs.v11.AgentGroupConstruct AgentGroup1100 = new AutoMate.Constructs.v11.AgentGroupConstruct();

			CopyAutomationConstruct1000ToAutomationConstruct1100(AgentGroup1000, AgentGroup1100);

			AgentGroup1100.AgentIDs = AgentGroup1000.AgentIDs;

			return AgentGroup1100;
		}

		/// <summary>
		/// Events take only the base object fields, not the automation ones, followed by their own
		/// values. EventType and StatusType are assigned without a cast, so their v10 and v11 types
		/// must be assignment-compatible for this to compile.
		/// </summary>
		public static AutoMate.Constructs.v11.GeneralEventConstruct ConvertGeneralEvent1000ToGeneralEvent1100(AutoMate.Constructs.v10.GeneralEventConstruct GeneralEvent1000)
		{
			if (GeneralEvent1000 == null)
				return null;

			AutoMate.Constructs.v11.GeneralEventConstruct GeneralEvent1100 = new AutoMate.Constructs.v11.GeneralEventConstruct();

			CopyObjectConstruct1000ToObjectConstruct1100(GeneralEvent1000, GeneralEvent1100);

			GeneralEvent1100.Data = GeneralEvent1000.Data;
			GeneralEvent1100.EventDateTime = GeneralEvent1000.EventDateTime;
			GeneralEvent1100.EventText = GeneralEvent1000.EventText;
			GeneralEvent1100.EventType = GeneralEvent1000.EventType;
			GeneralEvent1100.PrimaryConstructID = GeneralEvent1000.PrimaryConstructID;
			GeneralEvent1100.StatusType = GeneralEvent1000.StatusType;
			GeneralEvent1100.UserID = GeneralEvent1000.UserID;

			return GeneralEvent1100;
		}

		/// <summary>
		/// Copies the agent, construct and instance IDs unchanged, along with the timing and result
		/// fields, after the base object fields.
		/// </summary>
		public static AutoMate.Constructs.v11.ExecutionEventConstruct ConvertExecutionEvent1000ToExecutionEvent1100(AutoMate.Constructs.v10.ExecutionEventConstruct ExecutionEvent1000)
		{
			if (ExecutionEvent1000 == null)
				return null;

			AutoMate.Constructs.v11.ExecutionEventConstruct ExecutionEvent1100 = new AutoMate.Constructs.v11.ExecutionEventConstruct();

			CopyObjectConstruct1000ToObjectConstruct1100(ExecutionEvent1000, ExecutionEvent1100);

			ExecutionEvent1100.AgentID = ExecutionEvent1000.AgentID;
			ExecutionEvent1100.ConstructID = ExecutionEvent1000.ConstructID;
			ExecutionEvent1100.EndDateTime = ExecutionEvent1000.EndDateTime;
			ExecutionEvent1100.InstanceID = ExecutionEvent1000.InstanceID;
			ExecutionEvent1100.StartDateTime = ExecutionEvent1000.StartDateTime;
			ExecutionEvent1100.ResultCode = ExecutionEvent1000.ResultCode;
			ExecutionEvent1100.ResultText = ExecutionEvent1000.ResultText;

			return ExecutionEvent1100;
		}

		/// <summary>
		/// Follows the item-permission pattern: base object fields, then GroupID and each
		/// system-level flag copied one for one.
		/// </summary>
		public static AutoMate.Constructs.v11.SystemPermissionsConstruct ConvertSystemPermissions1000ToSystemPermissions1100(AutoMate.Constructs.v10.SystemPermissionsConstruct SystemPermissions1000)
		{
			if (SystemPermissions1000 == null)
				return null;

			AutoMate.Constructs.v11.SystemPermissionsConstruct SystemPermissions1100 = new AutoMate.Constructs.v11.SystemPermissionsConstruct();

			CopyObjectConstruct1000ToObjectConstruct1100(SystemPermissions1000, SystemPermissions1100);

			SystemPermissions1100.DeployPermission = SystemPermissions1000.DeployPermission;
			SystemPermissions1100.EditDefaultPropertiesPermission = SystemPermissions1000.EditDefaultPropertiesPermission;
			SystemPermissions1100.EditLicensingPermission = SystemPermissions1000.EditLicensingPermission;
			SystemPermissions1100.EditPreferencesPermission = SystemPermissions1000.EditPreferencesPermission;
			SystemPermissions1100.EditServerSettingsPermission = SystemPermissions1000.EditServerSettingsPermission;
			SystemPermissions1100.GroupID = SystemPermissions1000.GroupID;
			SystemPermissions1100.ViewDefaultPropertiesPermission = SystemPermissions1000.ViewDefaultPropertiesPermission;
			SystemPermissions1100.ViewLicensingPermission = SystemPermissions1000.ViewLicensingPermission;
			SystemPermissions1100.ViewPreferencesPermission = SystemPermissions1000.ViewPreferencesPermission;
			SystemPermissions1100.ViewReportsPermission = SystemPermissions1000.ViewReportsPermission;
			SystemPermissions1100.ViewServerSettingsPermission = SystemPermissions1000.ViewServerSettingsPermission;

			return SystemPermissions1100;
		}

		/// <summary>
		/// A folder adds nothing beyond the automation base fields, so its conversion consists of
		/// the shared copy alone.
		/// </summary>
		public static AutoMate.Constructs.v11.FolderConstruct ConvertFolder1000ToFolder1100(AutoMate.Constructs.v10.FolderConstruct Folder1000)
		{
			if (Folder1000 == null)
				return null;

			AutoMate.Constructs.v11.FolderConstruct Folder1100 = new AutoMate.Constructs.v11.FolderConstruct();

			CopyAutomationConstruct1000ToAutomationConstruct1100(Folder1000, Folder1100);

			return Folder1100;
		}

		/// <summary>
		/// Processes copy four execution settings after the automation base fields.
		/// EnvironmentVariables is assigned directly instead of being rebuilt.
		/// </summary>
		public static AutoMate.Constructs.v11.ProcessConstruct ConvertProcess1000ToProcess1100(AutoMate.Constructs.v10.ProcessConstruct Process1000)
		{
			if (Process1000 == null)
				return null;

			AutoMate.Constructs.v11.ProcessConstruct Process1100 = new AutoMate.Constructs.v11.ProcessConstruct();

			CopyAutomationConstruct1000ToAutomationConstruct1100(Process1000, Process1100);

			Process1100.CommandLine = Process1000.CommandLine;
			Process1100.EnvironmentVariables = Process1000.EnvironmentVariables;
			Process1100.RunProcessAs = Process1000.RunProcessAs;
			Process1100.WorkingDirectory = Process1000.WorkingDirectory;

			return Process1100;
		}

		/// <summary>
		/// Shared by the plain item, trigger item, wait and condition converters. It copies the
		/// base fields, workflow membership, agent, label, position and size. Type is then forced
		/// to WorkFlowItem whatever subclass the target is, while ConstructType keeps the converted
		/// v10 value.
		/// </summary>
		public static void CopyWorkflowItem1000ToWorkflowItem1100(AutoMate.Constructs.v10.WorkFlowItemConstruct WorkflowItem1000, AutoMate.Constructs.v11.WorkFlowItemConstruct WorkflowItem1100)
		{
			CopyObjectConstruct1000ToObjectConstruct1100(WorkflowItem1000, WorkflowItem1100);

			WorkflowItem1100.WorkflowID = WorkflowItem1000.WorkflowID;
			WorkflowItem1100.ConstructID = WorkflowItem1000.ConstructID;
			// ConstructType is cast by numeric value between the version enums. It is separate
			// from Type, which is set at the end of this method.
			WorkflowItem1100.ConstructType = (AutoMate.Constructs.v11.ConstructType)WorkflowItem1000.ConstructType;

			WorkflowItem1100.AgentID = WorkflowItem1000.AgentID;
			WorkflowItem1100.Enabled = WorkflowItem1000.Enabled;

			WorkflowItem1100.UseLabel = WorkflowItem1000.UseLabel;
			WorkflowItem1100.Label = WorkflowItem1000.Label;

			WorkflowItem1100.X = WorkflowItem1000.X;
			WorkflowItem1100.Y = WorkflowItem1000.Y;
			WorkflowItem1100.Width = WorkflowItem1000.Width;
			WorkflowItem1100.Height = WorkflowItem1000.Height;

			WorkflowItem1100.AgentID = WorkflowItem1000.AgentID;
			WorkflowItem1100.Type = AutoMate.Constructs.v11.ConstructType.WorkFlowItem;
		}

		/// <summary>
		/// Plain items get only the shared item fields. Item kinds with extra data use their own
		/// converters.
		/// </summary>
		public static AutoMate.Constructs.v11.WorkFlowItemConstruct ConvertWorkflowItem1000ToWorkflowItem1100(AutoMate.Constructs.v10.WorkFlowItemConstruct WorkflowItem1000)
		{
			if (WorkflowItem1000 == null)
				return null;

			AutoMate.Constructs.v11.WorkFlowItemConstruct WorkflowItem1100 = new AutoMate.Constructs.v11.WorkFlowItemConstruct();

			CopyWorkflowItem1000ToWorkflowItem1100(WorkflowItem1000, WorkflowItem1100);

			return WorkflowItem1100;
		}

		/// <summary>
		/// Links copy the base fields and their endpoints exactly as given. Any ID remapping must
		/// already have been applied by the caller, as ConvertWorkflow1000ToWorkflow1100 does
		/// before calling this method.
		/// </summary>
		public static AutoMate.Constructs.v11.WorkFlowLinkConstruct ConvertWorkflowLink1000ToWorkflowLink1100(AutoMate.Constructs.v10.WorkFlowLinkConstruct WorkflowLink1000)
		{
			if (WorkflowLink1000 == null)
				return null;

			AutoMate.Constructs.v11.WorkFlowLinkConstruct WorkflowLink1100 = new AutoMate.Constructs.v11.WorkFlowLinkConstruct();

			CopyObjectConstruct1000ToObjectConstruct1100(WorkflowLink1000, WorkflowLink1100);

			// Type is fixed to WorkFlowLink instead of being taken from the source.
			WorkflowLink1100.Type = AutoMate.Constructs.v11.ConstructType.WorkFlowLink;
			WorkflowLink1100.WorkflowID = WorkflowLink1000.WorkflowID;

			WorkflowLink1100.SourceID = WorkflowLink1000.SourceID;
			WorkflowLink1100.DestinationID = WorkflowLink1000.DestinationID;
			WorkflowLink1100.SourcePoint = WorkflowLink1000.SourcePoint;
			WorkflowLink1100.DestinationPoint = WorkflowLink1000.DestinationPoint;

			WorkflowLink1100.LinkType = WorkflowLink1000.LinkType;
			WorkflowLink1100.ResultType = WorkflowLink1000.ResultType;
			WorkflowLink1100.Value = WorkflowLink1000.Value;

			return WorkflowLink1100;
		}

		/// <summary>
		/// A workflow trigger item is a shared workflow item plus its TriggerType, which is cast by
		/// numeric value into the v11 enum.
		/// </summary>
		public static AutoMate.Constructs.v11.WorkFlowTriggerConstruct ConvertWorkflowTrigger1000ToWorkflowTrigger1100(AutoMate.Constructs.v10.WorkFlowTriggerConstruct WorkflowTrigger1000)
		{
			if (WorkflowTrigger1000 == null)
				return null;

			AutoMate.Constructs.v11.WorkFlowTriggerConstruct WorkflowTrigger1100 = new AutoMate.Constructs.v11.WorkFlowTriggerConstruct();

			CopyWorkflowItem1000ToWorkflowItem1100(WorkflowTrigger1000, WorkflowTrigger1100);

			WorkflowTrigger1100.TriggerType = (AutoMate.Constructs.v11.TriggerType)WorkflowTrigger1000.TriggerType;

			return WorkflowTrigger1100;
		}

		/// <summary>
		/// A wait item has no fields beyond the shared workflow item ones.
		/// </summary>
		public static AutoMate.Constructs.v11.WorkFlowWaitConstruct ConvertWorkflowWait1000ToWorkflowWait1100(AutoMate.Constructs.v10.WorkFlowWaitConstruct WorkflowWait1000)
		{
			if (WorkflowWait1000 == null)
				return null;

			AutoMate.Constructs.v11.WorkFlowWaitConstruct WorkflowWait1100 = new AutoMate.Constructs.v11.WorkFlowWaitConstruct();

			CopyWorkflowItem1000ToWorkflowItem1100(WorkflowWait1000, WorkflowWait1100);

			return WorkflowWait1100;
		}

		/// <summary>
		/// A condition item adds only its Expression, copied unchanged.
		/// </summary>
		public static AutoMate.Constructs.v11.WorkFlowConditionConstruct ConvertWorkflowCondition1000ToWorkflowCondition1100(AutoMate.Constructs.v10.WorkFlowConditionConstruct WorkflowCondition1000)
		{
			if (WorkflowCondition1000 == null)
				return null;

			AutoMate.Constructs.v11.WorkFlowConditionConstruct WorkflowCondition1100 = new AutoMate.Constructs.v11.WorkFlowConditionConstruct();

			CopyWorkflowItem1000ToWorkflowItem1100(WorkflowCondition1000, WorkflowCondition1100);

			WorkflowCondition1100.Expression = WorkflowCondition1000.Expression;

			return WorkflowCondition1100;
		}

		/// <summary>
		/// Variables are copied field for field without the base copy helper, so only these eight
		/// values reach the v11 object and no ID or ParentID is set.
		/// </summary>
		public static AutoMate.Constructs.v11.VariableConstruct ConvertVariable1000ToVariable1100(AutoMate.Constructs.v10.VariableConstruct Variable1000)
		{
			if (Variable1000 == null)
				return null;

			AutoMate.Constructs.v11.VariableConstruct Variable1100 = new AutoMate.Constructs.v11.VariableConstruct();

			Variable1100.Name = Variable1000.Name;
			Variable1100.DataType = Variable1000.DataType;
			Variable1100.VariableType = Variable1000.VariableType;
			Variable1100.InitalValue = Variable1000.InitalValue;
			Variable1100.CurrentValue = Variable1000.CurrentValue;
			Variable1100.Description = Variable1000.Description;
			Variable1100.Private = Variable1000.Private;
			Variable1100.Parameter = Variable1000.Parameter;

			return Variable1100;
		}

		/// <summary>
		/// Converts a whole workflow. Every trigger and item gets a new ID, recorded in an
		/// old-to-new map, and links are then rewritten through that map so they connect the
		/// renamed endpoints. Variables are converted last. The workflow itself keeps the ID copied
		/// by the base helper.
		/// </summary>
		public static AutoMate.Constructs.v11.WorkFlowConstruct ConvertWorkflow1000ToWorkflow1100(AutoMate.Constructs.v10.WorkFlowConstruct Workflow1000)
		{
			if (Workflow1000 == null)
				return null;

			AutoMate.Constructs.v11.WorkFlowConstruct Workflow1100 = new AutoMate.Constructs.v11.WorkFlowConstruct();

			// Maps each trigger's and each item's pre-conversion ID to the ID it receives from
			// NewID. Triggers and items share this one map, so an ID that appears twice across
			// both lists makes Dictionary.Add throw ArgumentException.
			Dictionary<string, string> SwapOldIDwithNewID = new Dictionary<string, string>();

			CopyAutomationConstruct1000ToAutomationConstruct1100(Workflow1000, Workflow1100);

			Workflow1100.ZoomFactor = Workflow1000.ZoomFactor;
			// The link layout is set to StraightLines for every converted workflow; no layout
			// value is read from the v10 workflow.
			Workflow1100.LinkType = AutoMate.Constructs.v11.LinkLayouts.StraightLines;

			// This transverses the workflow children, gets a new GUID for them, and also stores it as Dictionary<string, string> for transferring the connectivy.
			foreach (AutoMate.Constructs.v10.WorkFlowTriggerConstruct Trigger1000 in Workflow1000.Triggers)
			{
				// The old ID must be read before NewID replaces it; reading it afterwards would
				// pair the new ID with itself in the map.
				string oldID = Trigger1000.ID;
				// NewID changes the v10 object in place, which is why the next line reads the new
				// value from Trigger1000.ID. The caller's source workflow ends up holding the new
				// IDs as well.
				Trigger1000.NewID();
				SwapOldIDwithNewID.Add(oldID, Trigger1000.ID);
				// WorkflowID is set from the parent workflow before conversion, so each converted
				// trigger points at the workflow that contains it, whatever it held before.
				Trigger1000.WorkflowID = Workflow1000.ID;

				AutoMate.Constructs.v11.WorkFlowTriggerConstruct Trigger1100 = ConvertWorkflowTrigger1000ToWorkflowTrigger1100(Trigger1000);
				if (Trigger1100 != null)
					Workflow1100.Triggers.Add(Trigger1100);
			}

			// Items go through the same ID renewal as triggers. They are then dispatched on
			// ConstructType, so wait and condition items reach the converter for their kind.
			foreach (AutoMate.Constructs.v10.WorkFlowItemConstruct Item1000 in Workflow1000.Items)
			{
				string oldID = Item1000.ID;
				Item1000.NewID();
				SwapOldIDwithNewID.Add(oldID, Item1000.ID);
				Item1000.WorkflowID = Workflow1000.ID;

				switch(Item1000.ConstructType)
				{
					// A direct cast of the item to WorkFlowWaitConstruct would throw
					// InvalidCastException if it were stored as a plain WorkFlowItemConstruct.
					// Instead, a new v10 wait object is built and filled from the base fields, so
					// this case works whatever concrete item type was stored.
					case AutoMate.Constructs.v10.ConstructType.WorkFlowWait :
						AutoMate.Constructs.v10.WorkFlowItemConstruct Item1000WorkflowItem = null;
						AutoMate.Constructs.v10.WorkFlowWaitConstruct WFWaitConstruct = null;
						AutoMate.Constructs.v11.WorkFlowWaitConstruct WaitConstruct = null;

						// Item1000 is already typed as WorkFlowItemConstruct, so this cast only
						// restates its type.
						Item1000WorkflowItem = (AutoMate.Constructs.v10.WorkFlowItemConstruct)Item1000;

						// Upgrade just the workflow item.
						// - Upgrade to new version.
						WFWaitConstruct = new AutoMate.Constructs.v10.WorkFlowWaitConstruct();

						// - Copy the old information over to the new object.
						//   - Copy the object construct information.
						WFWaitConstruct.AgentID = Item1000WorkflowItem.AgentID;
						WFWaitConstruct.ConstructID = Item1000WorkflowItem.ConstructID;
						WFWaitConstruct.ConstructType = Item1000WorkflowItem.ConstructType;
						WFWaitConstruct.Enabled = Item1000WorkflowItem.Enabled;
						WFWaitConstruct.Height = Item1000WorkflowItem.Height;
						// The ID copied here is the new one assigned above, so the converted wait
						// and the map entry agree.
						WFWaitConstruct.ID = Item1000WorkflowItem.ID;
						WFWaitConstruct.Label = Item1000WorkflowItem.Label;
						WFWaitConstruct.Name = Item1000WorkflowItem.Name;
						WFWaitConstruct.ParentID = Item1000WorkflowItem.ParentID;
						WFWaitConstruct.Type = Item1000WorkflowItem.Type;
						WFWaitConstruct.UseLabel = Item1000WorkflowItem.UseLabel;
						WFWaitConstruct.Width = Item1000WorkflowItem.Width;
						// WorkflowID was set to the parent workflow's ID above, and that value
						// carries over into the wait as well.
						WFWaitConstruct.WorkflowID = Item1000WorkflowItem.WorkflowID;
						WFWaitConstruct.X = Item1000WorkflowItem.X;
						WFWaitConstruct.Y = Item1000WorkflowItem.Y;

						// The temporary v10 wait is converted like any other wait, and only its
						// v11 result is kept.
						WaitConstruct = ConvertWorkflowWait1000ToWorkflowWait1100(WFWaitConstruct);
						if (WaitConstruct != null)
							Workflow1100.Items.Add(WaitConstruct);

						break;

					case AutoMate.Constructs.v10.ConstructType.WorkFlowCondition :
						AutoMate.Constructs.v10.WorkFlowConditionConstruct Item1000WorkFlowConditionConstruct = null;

						// The as-operator yields null when the item is not actually a
						// WorkFlowConditionConstruct. The converter then returns null, and the
						// check below leaves that item out of the v11 workflow, although its ID is
						// still in the map.
						Item1000WorkFlowConditionConstruct = Item1000 as AutoMate.Constructs.v10.WorkFlowConditionConstruct;

						AutoMate.Constructs.v11.WorkFlowConditionConstruct Condition = null;
						Condition = ConvertWorkflowCondition1000ToWorkflowCondition1100(Item1000WorkFlowConditionConstruct);

						if (Condition != null)
							Workflow1100.Items.Add(Condition);

						break;

					default :
						AutoMate.Constructs.v11.WorkFlowItemConstruct Item = null;
						// Any other construct type converts as a plain workflow item carrying only
						// the shared fields.
						Item = ConvertWorkflowItem1000ToWorkflowItem1100(Item1000);

						if (Item != null)
							Workflow1100.Items.Add(Item);

						break;
				}
			}

			// Links are handled after triggers and items because they read the map filled by those
			// two loops. Links receive new IDs too, but their IDs are not added to the map.
			foreach (AutoMate.Constructs.v10.WorkFlowLinkConstruct Link1000 in Workflow1000.Links)
			{
				string oldID = Link1000.ID;
				Link1000.NewID();

				// Only update SourceIDs and DestinationIDs if they aren't null.
				if (Link1000.SourceID == null || Link1000.DestinationID == null)
				{
					// It's either a trigger or an item, so don't update.
				}
				else
				{
					// Endpoints missing from the map keep their old value. For example, with a map
					// entry T1 → T9, a link from T1 to an ID absent from the map becomes a link
					// from T9 to that unchanged ID.
					if (SwapOldIDwithNewID.ContainsKey(Link1000.SourceID))
						Link1000.SourceID = SwapOldIDwithNewID[Link1000.SourceID];
					if (SwapOldIDwithNewID.ContainsKey(Link1000.DestinationID))
						Link1000.DestinationID = SwapOldIDwithNewID[Link1000.DestinationID];
				}

				// Like triggers and items, each link is pointed at the parent workflow before
				// conversion.
				Link1000.WorkflowID = Workflow1000.ID;

				AutoMate.Constructs.v11.WorkFlowLinkConstruct Link = ConvertWorkflowLink1000ToWorkflowLink1100(Link1000);
				if (Link != null)
					Workflow1100.Links.Add(Link);
			}

			// Variables take no part in the ID remapping; each one is converted and appended in
			// order.
			foreach (AutoMate.Constructs.v10.VariableConstruct Variable1000 in Workflow1000.Variables)
			{
				AutoMate.Constructs.v11.VariableConstruct Variable1100 = ConvertVariable1000ToVariable1100(Variable1000);
				if (Variable1100 != null)
					Workflow1100.Variables.Add(Variable1100);
			}

			return Workflow1100;
		}
		
		/// <summary>
		/// Converts a trigger in two stages. The switch on TriggerType creates the matching v11
		/// subtype and fills its specific fields, and the shared automation and trigger fields are
		/// then written onto that same object.
		/// </summary>
		public static AutoMate.Constructs.v11.TriggerConstruct ConvertTrigger1000ToTrigger1100(AutoMate.Constructs.v10.TriggerConstruct Trigger1000)
		{
			if (Trigger1000 == null)
				return null;

			AutoMate.Constructs.v11.TriggerConstruct Trigger1100 = null;

			// Each case casts with as to the subtype named by TriggerType. The private converters
			// have no null guard, so the object's runtime type must agree with its TriggerType.
			switch (Trigger1000.TriggerType)
			{
				case AutoMate.Constructs.v10.TriggerType.EventLog :
					Trigger1100 = ConvertEventLogTrigger1000ToEventLogTrigger1100(Trigger1000 as AutoMate.Constructs.v10.EventLogTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.File :
					Trigger1100 = ConvertFileTrigger1000ToFileTrigger1100(Trigger1000 as AutoMate.Constructs.v10.FileTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.Idle :
					Trigger1100 = ConvertIdleTrigger1000ToIdleTrigger1100(Trigger1000 as AutoMate.Constructs.v10.IdleTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.Key :
					Trigger1100 = ConvertKeyTrigger1000ToKeyTrigger1100(Trigger1000 as AutoMate.Constructs.v10.KeyTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.Performance :
					Trigger1100 = ConvertPerformanceTrigger1000ToPerformanceTrigger1100(Trigger1000 as AutoMate.Constructs.v10.PerformanceTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.Process :
					Trigger1100 = ConvertProcessTrigger1000ToProcessTrigger1100(Trigger1000 as AutoMate.Constructs.v10.ProcessTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.Schedule :
					Trigger1100 = ConvertScheduleTrigger1000ToScheduleTrigger1100(Trigger1000 as AutoMate.Constructs.v10.ScheduleTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.Service :
					Trigger1100 = ConvertServiceTrigger1000ToServiceTrigger1100(Trigger1000 as AutoMate.Constructs.v10.ServiceTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.SNMP :
					Trigger1100 = ConvertSNMPTrigger1000ToSNMPTrigger1100(Trigger1000 as AutoMate.Constructs.v10.SNMPTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.Startup :
					Trigger1100 = ConvertStartupTrigger1000ToStartupTrigger1100(Trigger1000 as AutoMate.Constructs.v10.StartupTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.Window :
					Trigger1100 = ConvertWindowTrigger1000ToWindowTrigger1100(Trigger1000 as AutoMate.Constructs.v10.WindowTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.WMI :
					Trigger1100 = ConvertWMITrigger1000ToWMITrigger1100(Trigger1000 as AutoMate.Constructs.v10.WMITriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.SharePoint :
					Trigger1100 = ConvertSharePointTrigger1000ToSharePointTrigger1100(Trigger1000 as AutoMate.Constructs.v10.SharePointTriggerConstruct);
					break;
				case AutoMate.Constructs.v10.TriggerType.Database :
					Trigger1100 = ConvertDatabaseTrigger1000ToDatabaseTrigger1100(Trigger1000 as AutoMate.Constructs.v10.DatabaseTriggerConstruct);
					break;
			}

			// The base fields can only be applied after the switch, because the switch is what
			// creates the target object.
			CopyAutomationConstruct1000ToAutomationConstruct1100(Trigger1000, Trigger1100);

			Trigger1100.AssociatedTaskID = Trigger1000.AssociatedTaskID;
			// TriggerType is cast by numeric value, so the v11 enum member with the same number as
			// the v10 one is stored.
			Trigger1100.TriggerType = (AutoMate.Constructs.v11.TriggerType)Trigger1000.TriggerType;
			Trigger1100.TriggerAfter = Trigger1000.TriggerAfter;
			Trigger1100.InstanceID = Trigger1000.InstanceID;
			Trigger1100.Wait = Trigger1000.Wait;
			Trigger1100.IgnoreExistingCondition = Trigger1000.IgnoreExistingCondition;
			Trigger1100.Timeout = Trigger1000.Timeout;
			Trigger1100.TimeoutUnit = Trigger1000.TimeoutUnit;
			
			return Trigger1100;
		}

		/// <summary>
		/// Converts server properties. The automation base fields come first, then settings copied
		/// one for one, then constants, SQL connection constants and the configuration through
		/// their own converters.
		/// </summary>
		public static AutoMate.Constructs.v11.ServerPropertiesConstruct ConvertServerProperties1000ToServerProperties1100(AutoMate.Constructs.v10.ServerPropertiesConstruct ServerProperties1000)
		{
			if (ServerProperties1000 == null)
				return null;

			AutoMate.Constructs.v11.ServerPropertiesConstruct ServerProperties1100 = new AutoMate.Constructs.v11.ServerPropertiesConstruct();

			CopyAutomationConstruct1000ToAutomationConstruct1100(ServerProperties1000, ServerProperties1100);

			ServerProperties1100.BlockListType = ServerProperties1000.BlockListType;
			ServerProperties1100.CertSearchType = ServerProperties1000.CertSearchType;
			ServerProperties1100.CertSearchValue = ServerProperties1000.CertSearchValue;
			ServerProperties1100.CertStoreLocation = ServerProperties1000.CertStoreLocation;
			ServerProperties1100.CertStoreName = ServerProperties1000.CertStoreName;
			ServerProperties1100.ConnectionString = ServerProperties1000.ConnectionString;
			ServerProperties1100.DataStore = ServerProperties1000.DataStore;
			ServerProperties1100.DefaultIPFiltersAllow = ServerProperties1000.DefaultIPFiltersAllow;
			ServerProperties1100.DefaultStaging = ServerProperties1000.DefaultStaging;
			ServerProperties1100.ErrorNotifyEmailFromAddress = ServerProperties1000.ErrorNotifyEmailFromAddress;
			ServerProperties1100.ErrorNotifyEmailToAddress = ServerProperties1000.ErrorNotifyEmailToAddress;
			ServerProperties1100.ErrorRunTaskName = ServerProperties1000.ErrorRunTaskName;
			ServerProperties1100.LowestCompletionState = ServerProperties1000.LowestCompletionState;
			ServerProperties1100.MaximumRunningWorkflows = ServerProperties1000.MaximumRunningWorkflows;
			ServerProperties1100.ServerPort = ServerProperties1000.ServerPort;
			// SMTPPassword is copied in stored form, unlike constant values, which are decrypted.
			ServerProperties1100.SMTPPassword = ServerProperties1000.SMTPPassword;
			ServerProperties1100.SMTPPort = ServerProperties1000.SMTPPort;
			ServerProperties1100.SMTPServer = ServerProperties1000.SMTPServer;
			ServerProperties1100.SMTPUser = ServerProperties1000.SMTPUser;
			ServerProperties1100.TrimCount = ServerProperties1000.TrimCount;
			ServerProperties1100.TrimTimeFrame = ServerProperties1000.TrimTimeFrame;
			ServerProperties1100.UseIPFilters = ServerProperties1000.UseIPFilters;
			ServerProperties1100.UseLowestCompletionState = ServerProperties1000.UseLowestCompletionState;
			ServerProperties1100.UseSSL = ServerProperties1000.UseSSL;
			ServerProperties1100.WorkflowDelayAfterStartup = ServerProperties1000.WorkflowDelayAfterStartup;
			ServerProperties1100.EnableAPI = ServerProperties1000.EnableAPI;

			ServerProperties1100.GlobalTriggering = ServerProperties1000.GlobalTriggering;

			ServerProperties1100.AttemptCount = ServerProperties1000.AttemptCount;
			ServerProperties1100.AttemptPeriod = ServerProperties1000.AttemptPeriod;
			ServerProperties1100.DisableConcurrentLogin = ServerProperties1000.DisableConcurrentLogin;
			ServerProperties1100.EnableLockout = ServerProperties1000.EnableLockout;
			ServerProperties1100.EnableTimeout = ServerProperties1000.EnableTimeout;
			ServerProperties1100.LockoutPeriod = ServerProperties1000.LockoutPeriod;
			ServerProperties1100.TimeoutPeriod = ServerProperties1000.TimeoutPeriod;
			ServerProperties1100.TimeoutUserIDs = ServerProperties1000.TimeoutUserIDs;

			ServerProperties1100.ServerID = ServerProperties1000.ServerID;
			ServerProperties1100.ServerPort = ServerProperties1000.ServerPort;

			ServerProperties1100.VersionBehavior = ServerProperties1000.VersionBehavior;
			ServerProperties1100.VersionTrimValue = ServerProperties1000.VersionTrimValue;

			// As with agent properties, both constant lists are converted element by element,
			// which decrypts every value. Both v10 collections must be non-null.
			foreach (AutoMate.Constructs.v10.ConstantConstruct constant1000 in ServerProperties1000.Constants)
			{
				AutoMate.Constructs.v11.ConstantConstruct constant1100 = ConvertConstant1000ToConstant1100(constant1000);
				ServerProperties1100.Constants.Add(constant1100);
			}

			foreach (AutoMate.Constructs.v10.ConstantConstruct constant1000 in ServerProperties1000.SqlConnectionConstants)
			{
				AutoMate.Constructs.v11.ConstantConstruct constant1100 = ConvertConstant1000ToConstant1100(constant1000);
				ServerProperties1100.SqlConnectionConstants.Add(constant1100);
			}

			// A null configuration produces a null v11 configuration.
			AutoMate.Constructs.v10.ConfigurationConstruct Configuration1000 = ServerProperties1000.ConfigurationConstruct;
			AutoMate.Constructs.v11.ConfigurationConstruct Configuration1100 = ConvertConfiguration1000ToConfiguration1100(Configuration1000);
			ServerProperties1100.ConfigurationConstruct = Configuration1100;

			return ServerProperties1100;
		}

		/// <summary>
		/// Sets ID and ParentID by hand instead of calling
		/// CopyObjectConstruct1000ToObjectConstruct1100, then converts the nested email server. A
		/// null email server stays null.
		/// </summary>
		public static AutoMate.Constructs.v11.ConfigurationConstruct ConvertConfiguration1000ToConfiguration1100(AutoMate.Constructs.v10.ConfigurationConstruct Configuration1000)
		{
			if (Configuration1000 == null)
				return null;

			AutoMate.Constructs.v11.ConfigurationConstruct Configuration1100 = new AutoMate.Constructs.v11.ConfigurationConstruct();

			Configuration1100.ID = Configuration1000.ID;
			Configuration1100.ParentID = Configuration1000.ParentID;
			Configuration1100.NotificationType = Configuration1000.NotificationType;

			AutoMate.Constructs.v10.EmailServerConstruct EmailServer1000 = Configuration1000.EmailServer;
			AutoMate.Constructs.v11.EmailServerConstruct EmailServer1100 = ConvertEmailServer1000ToEmailServer1100(EmailServer1000);
			Configuration1100.EmailServer = EmailServer1100;

			return Configuration1100;
		}

		/// <summary>
		/// Copies every email server setting one for one with no nested conversion. The passwords
		/// and the passphrase are carried in whatever form they are stored.
		/// </summary>
		public static AutoMate.Constructs.v11.EmailServerConstruct ConvertEmailServer1000ToEmailServer1100(AutoMate.Constructs.v10.EmailServerConstruct EmailServer1000)
		{
			if (EmailServer1000 == null)
				return null;

			AutoMate.Constructs.v11.EmailServerConstruct EmailServer1100 = new AutoMate.Constructs.v11.EmailServerConstruct();

			EmailServer1100.AuthenticationType = EmailServer1000.AuthenticationType;
			EmailServer1100.Certificate = EmailServer1000.Certificate;
			EmailServer1100.DisableChunkingandPipelining = EmailServer1000.DisableChunkingandPipelining;
			EmailServer1100.DomainName = EmailServer1000.DomainName;
			EmailServer1100.EmailAddress = EmailServer1000.EmailAddress;
			EmailServer1100.EmailProtocol = EmailServer1000.EmailProtocol;
			EmailServer1100.IgnoreServerCertificate = EmailServer1000.IgnoreServerCertificate;
			EmailServer1100.Impersonate = EmailServer1000.Impersonate;
			EmailServer1100.Passphrase = EmailServer1000.Passphrase;
			EmailServer1100.Password = EmailServer1000.Password;
			EmailServer1100.Port = EmailServer1000.Port;
			EmailServer1100.Protocol = EmailServer1000.Protocol;
			EmailServer1100.ProxyPassword = EmailServer1000.ProxyPassword;
			EmailServer1100.ProxyPort = EmailServer1000.ProxyPort;
			EmailServer1100.ProxyServer = EmailServer1000.ProxyServer;
			EmailServer1100.ProxyType = EmailServer1000.ProxyType;
			EmailServer1100.ProxyUsername = EmailServer1000.ProxyUsername;
			EmailServer1100.Security = EmailServer1000.Security;
			EmailServer1100.Server = EmailServer1000.Server;
			EmailServer1100.Timeout = EmailServer1000.Timeout;
			EmailServer1100.Url = EmailServer1000.Url;
			EmailServer1100.UseAutoDiscovery = EmailServer1000.UseAutoDiscovery;
			EmailServer1100.UserAgent = EmailServer1000.UserAgent;
			EmailServer1100.UserName = EmailServer1000.UserName;
			EmailServer1100.Version = EmailServer1000.Version;

			return EmailServer1100;
		}

		/// <summary>
		/// Converts a run-instance record: base object fields, then identifiers, names, paths, step
		/// progress, timing and trigger details. ConstructType and TriggerType are cast by numeric
		/// value, and everything else is assigned directly.
		/// </summary>
		public static AutoMate.Constructs.v11.InstanceConstruct ConvertInstance1000ToInstance1100(AutoMate.Constructs.v10.InstanceConstruct Instance1000)
		{
			if (Instance1000 == null)
			{
				return null;
			}

			AutoMate.Constructs.v11.InstanceConstruct Instance1100 = new AutoMate.Constructs.v11.InstanceConstruct();

			CopyObjectConstruct1000ToObjectConstruct1100(Instance1000, Instance1100);

			Instance1100.InstanceID = Instance1000.InstanceID;
			Instance1100.WorkflowInstanceID = Instance1000.WorkflowInstanceID;
			Instance1100.TransactionID = Instance1000.TransactionID;
			Instance1100.AgentID = Instance1000.AgentID;
			Instance1100.AgentName = Instance1000.AgentName;
			Instance1100.AgentPath = Instance1000.AgentPath;
			Instance1100.ConstructEnabled = Instance1000.ConstructEnabled;
			Instance1100.ConstructID = Instance1000.ConstructID;
			Instance1100.ConstructName = Instance1000.ConstructName;
			Instance1100.ConstructPath = Instance1000.ConstructPath;
			Instance1100.ConstructType = (AutoMate.Constructs.v11.ConstructType)Instance1000.ConstructType;
			Instance1100.CurrentFunctionName = Instance1000.CurrentFunctionName;
			Instance1100.CurrentStepDescription = Instance1000.CurrentStepDescription;
			Instance1100.CurrentStepNumber = Instance1000.CurrentStepNumber;
			Instance1100.StartDateTime = Instance1000.StartDateTime;
			Instance1100.EndDateTime = Instance1000.EndDateTime;
			// DurationInSeconds is copied, not recomputed from StartDateTime and EndDateTime, so
			// it keeps whatever the v10 record held.
			Instance1100.DurationInSeconds = Instance1000.DurationInSeconds;
			Instance1100.LastChanged = Instance1000.LastChanged;
			Instance1100.Status = Instance1000.Status;
			Instance1100.ManuallyRun = Instance1000.ManuallyRun;
			Instance1100.Scheduled = Instance1000.Scheduled;
			Instance1100.Reactive = Instance1000.Reactive;
			Instance1100.Triggered = Instance1000.Triggered;
			Instance1100.TriggerID = Instance1000.TriggerID;
			Instance1100.TriggerName = Instance1000.TriggerName;
			Instance1100.TriggerPath = Instance1000.TriggerPath;
			Instance1100.TriggerType = (AutoMate.Constructs.v11.TriggerType)Instance1000.TriggerType;
			Instance1100.UserID = Instance1000.UserID;
			Instance1100.UserName = Instance1000.UserName;
			Instance1100.UserPath = Instance1000.UserPath;

			return Instance1100;
		}

		/// <summary>
		/// Follows the item-permission pattern: base object fields, then ConstructID and GroupID,
		/// then the nine list permission flags.
		/// </summary>
		public static AutoMate.Constructs.v11.ApiPermissionsConstruct ConvertApiPermissions1000ToApiPermissions1100(AutoMate.Constructs.v10.ApiPermissionsConstruct ApiPermissions1000)
		{
			if (ApiPermissions1000 == null)
				return null;

			AutoMate.Constructs.v11.ApiPermissionsConstruct ApiPermissions1100 = new AutoMate.Constructs.v11.ApiPermissionsConstruct();

			CopyObjectConstruct1000ToObjectConstruct1100(ApiPermissions1000, ApiPermissions1100);

			ApiPermissions1100.ConstructID = ApiPermissions1000.ConstructID;
			ApiPermissions1100.GroupID = ApiPermissions1000.GroupID;

			ApiPermissions1100.FoldersListPermission = ApiPermissions1000.FoldersListPermission;
			ApiPermissions1100.WorkflowsListPermission = ApiPermissions1000.WorkflowsListPermission;
			ApiPermissions1100.TasksListPermission = ApiPermissions1000.TasksListPermission;
			ApiPermissions1100.ProcessesListPermission = ApiPermissions1000.ProcessesListPermission;
			ApiPermissions1100.TriggersListPermission = ApiPermissions1000.TriggersListPermission;
			ApiPermissions1100.UsersListPermission = ApiPermissions1000.UsersListPermission;
			ApiPermissions1100.UserGroupsListPermission = ApiPermissions1000.UserGroupsListPermission;
			ApiPermissions1100.AgentsListPermission = ApiPermissions1000.AgentsListPermission;
			ApiPermissions1100.AgentGroupsListPermission = ApiPermissions1000.AgentGroupsListPermission;

			return ApiPermissions1100;
		}

		// Trigger Conversions (Start)
		private static AutoMate.Constructs.v11.EventLogTriggerConstruct ConvertEventLogTrigger1000ToEventLogTrigger1100(AutoMate.Constructs.v10.EventLogTriggerConstruct EventLogTrigger1000)
		{
			// Creates the subtype object and fills only its event log fields. The base and shared
			// trigger fields are added afterwards by ConvertTrigger1000ToTrigger1100, the only
			// caller.
			AutoMate.Constructs.v11.EventLogTriggerConstruct EventLogTrigger1100 = new AutoMate.Constructs.v11.EventLogTriggerConstruct();

			EventLogTrigger1100.LogType = EventLogTrigger1000.LogType;
			EventLogTrigger1100.EventSource = EventLogTrigger1000.EventSource;
			EventLogTrigger1100.EventType = EventLogTrigger1000.EventType;
			EventLogTrigger1100.EventCategory = EventLogTrigger1000.EventCategory;
			EventLogTrigger1100.EventDescription = EventLogTrigger1000.EventDescription;

			return EventLogTrigger1100;
		}

		private static AutoMate.Constructs.v11.FileTriggerConstruct ConvertFileTrigger1000ToFileTrigger1100(AutoMate.Constructs.v10.FileTriggerConstruct FileTrigger1000)
		{
			// Copies the folder watch settings, include and exclude filters, and run-as
			// credentials; Password is carried in stored form. The shared trigger fields are left
			// to the caller.
			AutoMate.Constructs.v11.FileTriggerConstruct FileTrigger1100 = new AutoMate.Constructs.v11.FileTriggerConstruct();

			FileTrigger1100.Folder = FileTrigger1000.Folder;
			FileTrigger1100.SubFolders = FileTrigger1000.SubFolders;
			FileTrigger1100.WaitForAccess = FileTrigger1000.WaitForAccess;
			FileTrigger1100.PollingInterval = FileTrigger1000.PollingInterval;
			FileTrigger1100.FileAdded = FileTrigger1000.FileAdded;
			FileTrigger1100.FileRemoved = FileTrigger1000.FileRemoved;
			FileTrigger1100.FileModified = FileTrigger1000.FileModified;
			FileTrigger1100.FileCount = FileTrigger1000.FileCount;
			FileTrigger1100.FileSize = FileTrigger1000.FileSize;
			FileTrigger1100.FolderSize = FileTrigger1000.FolderSize;
			FileTrigger1100.Include = FileTrigger1000.Include;
			FileTrigger1100.Exclude = FileTrigger1000.Exclude;
			FileTrigger1100.UserMode = FileTrigger1000.UserMode;
			FileTrigger1100.UserName = FileTrigger1000.UserName;
			FileTrigger1100.Password = FileTrigger1000.Password;
			FileTrigger1100.Domain = FileTrigger1000.Domain;

			return FileTrigger1100;
		}

		private static AutoMate.Constructs.v11.IdleTriggerConstruct ConvertIdleTrigger1000ToIdleTrigger1100(AutoMate.Constructs.v10.IdleTriggerConstruct IdleTrigger1000)
		{
			// Only Delay and Measure carry over here; the rest of the trigger is filled in by the
			// caller.
			AutoMate.Constructs.v11.IdleTriggerConstruct IdleTrigger1100 = new AutoMate.Constructs.v11.IdleTriggerConstruct();

			IdleTrigger1100.Delay = IdleTrigger1000.Delay;
			IdleTrigger1100.Measure = IdleTrigger1000.Measure;

			return IdleTrigger1100;
		}

		private static AutoMate.Constructs.v11.KeyTriggerConstruct ConvertKeyTrigger1000ToKeyTrigger1100(AutoMate.Constructs.v10.KeyTriggerConstruct KeyTrigger1000)
		{
			// Copies the six key trigger fields unchanged; shared fields come later from the
			// caller.
			AutoMate.Constructs.v11.KeyTriggerConstruct KeyTrigger1100 = new AutoMate.Constructs.v11.KeyTriggerConstruct();

			KeyTrigger1100.KeyType = KeyTrigger1000.KeyType;
			KeyTrigger1100.Keys = KeyTrigger1000.Keys;
			KeyTrigger1100.EraseText = KeyTrigger1000.EraseText;
			KeyTrigger1100.PassThrough = KeyTrigger1000.PassThrough;
			KeyTrigger1100.Process = KeyTrigger1000.Process;
			KeyTrigger1100.Foreground = KeyTrigger1000.Foreground;

			return KeyTrigger1100;
		}

		private static AutoMate.Constructs.v11.PerformanceTriggerConstruct ConvertPerformanceTrigger1000ToPerformanceTrigger1100(AutoMate.Constructs.v10.PerformanceTriggerConstruct PerformanceTrigger1000)
		{
			// Copies the counter selection, comparison and time window fields. TimePeriodString is
			// copied alongside TimePeriod and TimePeriodUnit, and neither form is derived from the
			// other here.
			AutoMate.Constructs.v11.PerformanceTriggerConstruct PerformanceTrigger1100 = new AutoMate.Constructs.v11.PerformanceTriggerConstruct();

			PerformanceTrigger1100.CategoryName = PerformanceTrigger1000.CategoryName;
			PerformanceTrigger1100.CounterName = PerformanceTrigger1000.CounterName;
			PerformanceTrigger1100.InstanceName = PerformanceTrigger1000.InstanceName;
			PerformanceTrigger1100.MachineName = PerformanceTrigger1000.MachineName;
			PerformanceTrigger1100.Operator = PerformanceTrigger1000.Operator;
			PerformanceTrigger1100.Amount = PerformanceTrigger1000.Amount;
			PerformanceTrigger1100.TimePeriod = PerformanceTrigger1000.TimePeriod;
			PerformanceTrigger1100.TimePeriodUnit = PerformanceTrigger1000.TimePeriodUnit;
			PerformanceTrigger1100.AnyProcessInApplication = PerformanceTrigger1000.AnyProcessInApplication;
			PerformanceTrigger1100.AnyThreadInProcess = PerformanceTrigger1000.AnyThreadInProcess;
			PerformanceTrigger1100.AnyThreadInstanceInApplication = PerformanceTrigger1000.AnyThreadInstanceInApplication;
			PerformanceTrigger1100.TimePeriodString = PerformanceTrigger1000.TimePeriodString;

			return PerformanceTrigger1100;
		}

		private static AutoMate.Constructs.v11.ProcessTriggerConstruct ConvertProcessTrigger1000ToProcessTrigger1100(AutoMate.Constructs.v10.ProcessTriggerConstruct ProcessTrigger1000)
		{
			// Copies the five process-watch fields unchanged; shared fields come later from the
			// caller.
			AutoMate.Constructs.v11.ProcessTriggerConstruct ProcessTrigger1100 = new AutoMate.Constructs.v11.ProcessTriggerConstruct();

			ProcessTrigger1100.Action = ProcessTrigger1000.Action;
			ProcessTrigger1100.ProcessName = ProcessTrigger1000.ProcessName;
			ProcessTrigger1100.Exclude = ProcessTrigger1000.Exclude;
			ProcessTrigger1100.TriggerOnce = ProcessTrigger1000.TriggerOnce;
			ProcessTrigger1100.Started = ProcessTrigger1000.Started;

			return ProcessTrigger1100;
		}

		private static AutoMate.Constructs.v11.ScheduleTriggerConstruct ConvertScheduleTrigger1000ToScheduleTrigger1100(AutoMate.Constructs.v10.ScheduleTriggerConstruct ScheduleTrigger1000)
		{
			// Copies the timing and recurrence fields, then converts each exclusion with the same
			// two-branch logic used in CopyAutomationConstruct1000ToAutomationConstruct1100,
			// appending to the v11 Exclude list in order.
			AutoMate.Constructs.v11.ScheduleTriggerConstruct ScheduleTrigger1100 = new AutoMate.Constructs.v11.ScheduleTriggerConstruct();

			ScheduleTrigger1100.ScheduleType = ScheduleTrigger1000.ScheduleType;
			ScheduleTrigger1100.Possible = ScheduleTrigger1000.Possible;
			ScheduleTrigger1100.NextLaunchDate = ScheduleTrigger1000.NextLaunchDate;
			ScheduleTrigger1100.Frequency = ScheduleTrigger1000.Frequency;
			ScheduleTrigger1100.MonthInterval = ScheduleTrigger1000.MonthInterval;
			ScheduleTrigger1100.Measure = ScheduleTrigger1000.Measure;
			ScheduleTrigger1100.StartTime = ScheduleTrigger1000.StartTime;
			ScheduleTrigger1100.OnTaskLate = ScheduleTrigger1000.OnTaskLate;
			ScheduleTrigger1100.Reschedule = ScheduleTrigger1000.Reschedule;
			ScheduleTrigger1100.End = ScheduleTrigger1000.End;
			ScheduleTrigger1100.LastLaunchDate = ScheduleTrigger1000.LastLaunchDate;
			ScheduleTrigger1100.Day = ScheduleTrigger1000.Day;
			ScheduleTrigger1100.Month = ScheduleTrigger1000.Month;
			ScheduleTrigger1100.HolidayList = ScheduleTrigger1000.HolidayList;

			// Exclude is read without a null check, so the v10 trigger must have a list; an empty
			// one adds nothing.
			for (int i = 0; i < ScheduleTrigger1000.Exclude.Count; i++)
			{
				object schedule1000 = ScheduleTrigger1000.Exclude[i];
				AutoMate.Constructs.v11.ExclusionPeriod schedule1100 = null;
				// The exact GetType match works as in the automation copy: only the two named v10
				// classes enter a branch.
				if (schedule1000.GetType() == typeof(AutoMate.Constructs.v10.ExcludeSchedule))
				{
					schedule1100 = ConvertExcludeSchedule1000ToExclusionPeriod1100((AutoMate.Constructs.v10.ExcludeSchedule)schedule1000);
					// The owner ID comes from the v10 trigger because Trigger1100.ID has not been
					// set yet. ConvertTrigger1000ToTrigger1100 copies the same ID onto the trigger
					// afterwards, so the two end up equal.
					schedule1100.ConstructID = ScheduleTrigger1000.ID;
				}
				else if (schedule1000.GetType() == typeof(AutoMate.Constructs.v10.ExclusionPeriod))
				{
					schedule1100 = ConvertExclusionPeriod1000ToExclusionPeriod1100((AutoMate.Constructs.v10.ExclusionPeriod)schedule1000);
				}
				ScheduleTrigger1100.Exclude.Add(schedule1100);
			}

			return ScheduleTrigger1100;
		}

		private static AutoMate.Constructs.v11.ServiceTriggerConstruct ConvertServiceTrigger1000ToServiceTrigger1100(AutoMate.Constructs.v10.ServiceTriggerConstruct ServiceTrigger1000)
		{
			// Copies the service-watch fields unchanged; shared fields come later from the caller.
			AutoMate.Constructs.v11.ServiceTriggerConstruct ServiceTrigger1100 = new AutoMate.Constructs.v11.ServiceTriggerConstruct();

			ServiceTrigger1100.Action = ServiceTrigger1000.Action;
			ServiceTrigger1100.ServiceName = ServiceTrigger1000.ServiceName;
			ServiceTrigger1100.Exclude = ServiceTrigger1000.Exclude;
			ServiceTrigger1100.Started = ServiceTrigger1000.Started;

			return ServiceTrigger1100;
		}

		private static AutoMate.Constructs.v11.SNMPTriggerConstruct ConvertSNMPTrigger1000ToSNMPTrigger1100(AutoMate.Constructs.v10.SNMPTriggerConstruct SNMPTrigger1000)
		{
			// Copies the SNMP filter fields, then converts each credential in order. Credentials
			// on the v10 trigger must be non-null.
			AutoMate.Constructs.v11.SNMPTriggerConstruct SNMPTrigger1100 = new AutoMate.Constructs.v11.SNMPTriggerConstruct();

			SNMPTrigger1100.IPStart = SNMPTrigger1000.IPStart;
			SNMPTrigger1100.IPEnd = SNMPTrigger1000.IPEnd;
			SNMPTrigger1100.Community = SNMPTrigger1000.Community;
			SNMPTrigger1100.Enterprise = SNMPTrigger1000.Enterprise;
			SNMPTrigger1100.GenericType = SNMPTrigger1000.GenericType;
			SNMPTrigger1100.SpecificType = SNMPTrigger1000.SpecificType;
			SNMPTrigger1100.OIDStringNotation = SNMPTrigger1000.OIDStringNotation;
			SNMPTrigger1100.TimetickStringNotation = SNMPTrigger1000.TimetickStringNotation;

			foreach (AutoMate.Constructs.v10.SNMPCredential snmpCred1000 in SNMPTrigger1000.Credentials)
			{
				AutoMate.Constructs.v11.SNMPCredential snmpCred1100 = ConvertSNMPCredential1000ToSNMPCredential1100(snmpCred1000);
				SNMPTrigger1100.Credentials.Add(snmpCred1100);
			}

			return SNMPTrigger1100;
		}

		private static AutoMate.Constructs.v11.SNMPCredential ConvertSNMPCredential1000ToSNMPCredential1100(AutoMate.Constructs.v10.SNMPCredential SNMPCredential1000)
		{
			// Keeps the credential's ID and both passwords in stored form. It is called only from
			// the SNMP trigger loop, which supplies no null check.
			AutoMate.Constructs.v11.SNMPCredential SNMPCredential1100 = new AutoMate.Constructs.v11.SNMPCredential();

			SNMPCredential1100.AuthenticationPassword = SNMPCredential1000.AuthenticationPassword;
			SNMPCredential1100.EncryptionAlgorithm = SNMPCredential1000.EncryptionAlgorithm;
			SNMPCredential1100.ID = SNMPCredential1000.ID;
			SNMPCredential1100.PrivacyPassword = SNMPCredential1000.PrivacyPassword;
			SNMPCredential1100.User = SNMPCredential1000.User;

			return SNMPCredential1100;
		}

		private static AutoMate.Constructs.v11.StartupTriggerConstruct ConvertStartupTrigger1000ToStartupTrigger1100(AutoMate.Constructs.v10.StartupTriggerConstruct StartupTrigger1000)
		{
			// Startup triggers carry only ServiceStarts and User beyond the shared fields.
			AutoMate.Constructs.v11.StartupTriggerConstruct StartupTrigger1100 = new AutoMate.Constructs.v11.StartupTriggerConstruct();

			StartupTrigger1100.ServiceStarts = StartupTrigger1000.ServiceStarts;
			StartupTrigger1100.User = StartupTrigger1000.User;

			return StartupTrigger1100;
		}

		private static AutoMate.Constructs.v11.WindowTriggerConstruct ConvertWindowTrigger1000ToWindowTrigger1100(AutoMate.Constructs.v10.WindowTriggerConstruct WindowTrigger1000)
		{
			// Copies the window matching fields and WindowParams, then converts each WindowControl
			// entry into the v11 list in order.
			AutoMate.Constructs.v11.WindowTriggerConstruct WindowTrigger1100 = new AutoMate.Constructs.v11.WindowTriggerConstruct();

			WindowTrigger1100.Action = WindowTrigger1000.Action;
			WindowTrigger1100.Delay = WindowTrigger1000.Delay;
			WindowTrigger1100.Title = WindowTrigger1000.Title;
			WindowTrigger1100.Class = WindowTrigger1000.Class;
			WindowTrigger1100.Handle = WindowTrigger1000.Handle;
			WindowTrigger1100.HoldFocus = WindowTrigger1000.HoldFocus;
			WindowTrigger1100.TriggerOnce = WindowTrigger1000.TriggerOnce;
			WindowTrigger1100.ChildWindow = WindowTrigger1000.ChildWindow;
			WindowTrigger1100.ContainsControls = WindowTrigger1000.ContainsControls;
			WindowTrigger1100.CheckTitle = WindowTrigger1000.CheckTitle;
			WindowTrigger1100.CheckClass = WindowTrigger1000.CheckClass;
			WindowTrigger1100.CheckHandle = WindowTrigger1000.CheckHandle;
			WindowTrigger1100.WindowParams = WindowTrigger1000.WindowParams;

			foreach (AutoMate.Constructs.v10.WindowControl windowControl1000 in WindowTrigger1000.WindowControl)
			{
				AutoMate.Constructs.v11.WindowControl windowControl1100 = ConvertWindowControl1000ToWindowControl1100(windowControl1000);
				WindowTrigger1100.WindowControl.Add(windowControl1100);
			}

			return WindowTrigger1100;
		}

		private static AutoMate.Constructs.v11.WindowControl ConvertWindowControl1000ToWindowControl1100(AutoMate.Constructs.v10.WindowControl WindowControl1000)
		{
			// Copies each control value together with its matching Check flag, field for field.
			AutoMate.Constructs.v11.WindowControl WindowControl1100 = new AutoMate.Constructs.v11.WindowControl();

			WindowControl1100.Name = WindowControl1000.Name;
			WindowControl1100.Class = WindowControl1000.Class;
			WindowControl1100.Value = WindowControl1000.Value;
			WindowControl1100.Type = WindowControl1000.Type;
			WindowControl1100.Xpos = WindowControl1000.Xpos;
			WindowControl1100.Ypos = WindowControl1000.Ypos;
			WindowControl1100.CheckName = WindowControl1000.CheckName;
			WindowControl1100.CheckClass = WindowControl1000.CheckClass;
			WindowControl1100.CheckValue = WindowControl1000.CheckValue;
			WindowControl1100.CheckType = WindowControl1000.CheckType;
			WindowControl1100.CheckPosition = WindowControl1000.CheckPosition;

			return WindowControl1100;
		}

		private static AutoMate.Constructs.v11.WMITriggerConstruct ConvertWMITrigger1000ToWMITrigger1100(AutoMate.Constructs.v10.WMITriggerConstruct WMITrigger1000)
		{
			// Copies the WMI connection, query, credentials and polling interval unchanged; the
			// password is kept in stored form.
			AutoMate.Constructs.v11.WMITriggerConstruct WMITrigger1100 = new AutoMate.Constructs.v11.WMITriggerConstruct();

			WMITrigger1100.MachineName = WMITrigger1000.MachineName;
			WMITrigger1100.Namespace = WMITrigger1000.Namespace;
			WMITrigger1100.WQLQuery = WMITrigger1000.WQLQuery;
			WMITrigger1100.Username = WMITrigger1000.Username;
			WMITrigger1100.Password = WMITrigger1000.Password;
			WMITrigger1100.IntervalInSeconds = WMITrigger1000.IntervalInSeconds;

			return WMITrigger1100;
		}

		private static AutoMate.Constructs.v11.SharePointTriggerConstruct ConvertSharePointTrigger1000ToSharePointTrigger1100(AutoMate.Constructs.v10.SharePointTriggerConstruct SharePointTrigger1000)
		{
			// Copies the site, scope and list, then every event flag for items, fields, lists,
			// groups and roles, then the run-as credentials.
			AutoMate.Constructs.v11.SharePointTriggerConstruct SharePointTrigger1100 = new AutoMate.Constructs.v11.SharePointTriggerConstruct();

			SharePointTrigger1100.SiteURL = SharePointTrigger1000.SiteURL;
			SharePointTrigger1100.Scope = SharePointTrigger1000.Scope;
			SharePointTrigger1100.List = SharePointTrigger1000.List;
			SharePointTrigger1100.ItemAdded = SharePointTrigger1000.ItemAdded;
			SharePointTrigger1100.ItemUpdated = SharePointTrigger1000.ItemUpdated;
			SharePointTrigger1100.ItemCheckedIn = SharePointTrigger1000.ItemCheckedIn;
			SharePointTrigger1100.ItemCheckedOut = SharePointTrigger1000.ItemCheckedOut;
			SharePointTrigger1100.ItemUncheckedOut = SharePointTrigger1000.ItemUncheckedOut;
			SharePointTrigger1100.ItemFileMoved = SharePointTrigger1000.ItemFileMoved;
			SharePointTrigger1100.ItemAttachmentAdded = SharePointTrigger1000.ItemAttachmentAdded;
			SharePointTrigger1100.ItemAttachmentDeleted = SharePointTrigger1000.ItemAttachmentDeleted;
			SharePointTrigger1100.FieldAdded = SharePointTrigger1000.FieldAdded;
			SharePointTrigger1100.FieldUpdated = SharePointTrigger1000.FieldUpdated;
			SharePointTrigger1100.FieldDeleted = SharePointTrigger1000.FieldDeleted;
			SharePointTrigger1100.EmailReceived = SharePointTrigger1000.EmailReceived;
			SharePointTrigger1100.WorkflowStarted = SharePointTrigger1000.WorkflowStarted;
			SharePointTrigger1100.WorkflowPostponed = SharePointTrigger1000.WorkflowPostponed;
			SharePointTrigger1100.WorkflowCompleted = SharePointTrigger1000.WorkflowCompleted;
			SharePointTrigger1100.ListAdded = SharePointTrigger1000.ListAdded;
			SharePointTrigger1100.ListDeleted = SharePointTrigger1000.ListDeleted;
			SharePointTrigger1100.GroupAdded = SharePointTrigger1000.GroupAdded;
			SharePointTrigger1100.GroupUpdated = SharePointTrigger1000.GroupUpdated;
			SharePointTrigger1100.GroupDeleted = SharePointTrigger1000.GroupDeleted;
			SharePointTrigger1100.GroupUserAdded = SharePointTrigger1000.GroupUserAdded;
			SharePointTrigger1100.GroupUserDeleted = SharePointTrigger1000.GroupUserDeleted;
			SharePointTrigger1100.RoleDefinitionAdded = SharePointTrigger1000.RoleDefinitionAdded;
			SharePointTrigger1100.RoleDefinitionUpdated = SharePointTrigger1000.RoleDefinitionUpdated;
			SharePointTrigger1100.RoleDefinitionDeleted = SharePointTrigger1000.RoleDefinitionDeleted;
			SharePointTrigger1100.RoleAssignmentAdded = SharePointTrigger1000.RoleAssignmentAdded;
			SharePointTrigger1100.RoleAssignmentDeleted = SharePointTrigger1000.RoleAssignmentDeleted;
			SharePointTrigger1100.UserMode = SharePointTrigger1000.UserMode;
			SharePointTrigger1100.Domain = SharePointTrigger1000.Domain;
			SharePointTrigger1100.Password = SharePointTrigger1000.Password;
			SharePointTrigger1100.UserName = SharePointTrigger1000.UserName;

			return SharePointTrigger1100;
		}

		private static AutoMate.Constructs.v11.DatabaseTriggerConstruct ConvertDatabaseTrigger1000ToDatabaseTrigger1100(AutoMate.Constructs.v10.DatabaseTriggerConstruct DatabaseTrigger1000)
		{
			// Copies the connection settings, credentials and each watched operation flag; the
			// password is kept in stored form.
			AutoMate.Constructs.v11.DatabaseTriggerConstruct DatabaseTrigger1100 = new AutoMate.Constructs.v11.DatabaseTriggerConstruct();

			DatabaseTrigger1100.Alter = DatabaseTrigger1000.Alter;
			DatabaseTrigger1100.Create = DatabaseTrigger1000.Create;
			DatabaseTrigger1100.Database = DatabaseTrigger1000.Database;
			DatabaseTrigger1100.DatabaseType = DatabaseTrigger1000.DatabaseType;
			DatabaseTrigger1100.Delete = DatabaseTrigger1000.Delete;
			DatabaseTrigger1100.Drop = DatabaseTrigger1000.Drop;
			DatabaseTrigger1100.Insert = DatabaseTrigger1000.Insert;
			DatabaseTrigger1100.NotificationPort = DatabaseTrigger1000.NotificationPort;
			DatabaseTrigger1100.Password = DatabaseTrigger1000.Password;
			DatabaseTrigger1100.Server = DatabaseTrigger1000.Server;
			DatabaseTrigger1100.Table = DatabaseTrigger1000.Table;
			DatabaseTrigger1100.Update = DatabaseTrigger1000.Update;
			DatabaseTrigger1100.Username = DatabaseTrigger1000.Username;
			DatabaseTrigger1100.UseWindowsAuthentication = DatabaseTrigger1000.UseWindowsAuthentication;

			return DatabaseTrigger1100;
		}
		// Trigger Conversions (Stop)
	}
}
