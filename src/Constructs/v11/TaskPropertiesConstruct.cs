/*
 * Holds the run-time settings of a task. It has logon credentials, concurrency and priority codes,
 * failure and speed codes, error-notification addresses and a task name, elevation and isolation
 * flags, an instance limit, and a list of constants. Five blocks (logon, priority, error
 * notification, execution and isolation) each carry a Specified flag and an InheritancePath string
 * next to their values. The constructor sets all eleven strings to empty and creates the constants
 * list, leaving flags false and numeric codes zero.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class TaskPropertiesConstruct : AutomationConstruct
	{
		public int OnLogged { get; set; }
		public int OnLogoff { get; set; }
		public int OnLocked { get; set; }
		public bool UseLogonDefault { get; set; }
		public string LogonUsername { get; set; }
		public string LogonPassword { get; set; }
		public string LogonDomain { get; set; }
		public bool LogonPropertiesSpecified { get; set; }
		public string LogonPropertiesInheritancePath { get; set; }
		public int ConcurrencyType { get; set; }
		public int PriorityAction { get; set; }
		public int PriorityWaitTimeOut { get; set; }
		public int TaskFailureAction { get; set; }
		public int TaskExecutionSpeed { get; set; }
		public bool CanStopTask { get; set; }
		public bool PriorityPropertiesSpecified { get; set; }
		public string PriorityPropertiesInheritancePath { get; set; }
		public string ErrorNotifyEmailToAddress { get; set; }
		public string ErrorNotifyEmailFromAddress { get; set; }
		public string ErrorRunTaskName { get; set; }
		public bool ErrorNotificationPropertiesSpecified { get; set; }
		public string ErrorNotificationPropertiesInheritancePath { get; set; }
		/// <summary>
		/// Starts as an empty list rather than null, so constants can be added at once.
		/// </summary>
		public List<ConstantConstruct> Constants { get; set; }
		public bool ExecutionPropertiesSpecified { get; set; }
		public string ExecutionPropertiesInheritancePath { get; set; }
		public bool RunAsElevated { get; set; }
		public bool IsolationOverride { get; set; }
		public bool IsolationPropertiesSpecified { get; set; }
		public string IsolationPropertiesInheritancePath { get; set; }
		/// <summary>
		/// Zero after construction, like every other number in this class.
		/// </summary>
		public int MaxTaskInstances { get; set; }

		public TaskPropertiesConstruct()
		{
			Type = ConstructType.TaskProperties;
			LogonUsername = string.Empty;
			LogonPassword = string.Empty;
			LogonDomain = string.Empty;
			LogonPropertiesInheritancePath = string.Empty;
			PriorityPropertiesInheritancePath = string.Empty;
			ErrorNotifyEmailToAddress = string.Empty;
			ErrorNotifyEmailFromAddress = string.Empty;
			ErrorRunTaskName = string.Empty;
			ErrorNotificationPropertiesInheritancePath = string.Empty;
			Constants = new List<ConstantConstruct>();
			ExecutionPropertiesInheritancePath = string.Empty;
			IsolationPropertiesInheritancePath = string.Empty;
		}
	}
}
