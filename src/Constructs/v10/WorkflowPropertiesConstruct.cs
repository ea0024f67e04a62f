/*
 * Workflow-level properties: a default agent and error notification settings, each group paired
 * with a Specified flag and an inheritance path string, plus a list of constants. All strings
 * start empty and Constants starts as an empty list.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class WorkflowPropertiesConstruct : AutomationConstruct
	{
		public string DefaultAgentID { get; set; }
		public bool DefaultAgentPropertiesSpecified { get; set; }
		public string DefaultAgentPropertiesInheritancePath { get; set; }
		public string ErrorNotifyEmailToAddress { get; set; }
		public string ErrorNotifyEmailFromAddress { get; set; }
		public string ErrorRunTaskName { get; set; }
		public bool ErrorNotificationPropertiesSpecified { get; set; }
		public string ErrorNotificationPropertiesInheritancePath { get; set; }
		public List<ConstantConstruct> Constants { get; set; }

		public WorkflowPropertiesConstruct()
		{
			Type = ConstructType.WorkflowProperties;
			DefaultAgentID = string.Empty;
			DefaultAgentPropertiesInheritancePath = string.Empty;
			ErrorNotifyEmailToAddress = string.Empty;
			ErrorNotifyEmailFromAddress = string.Empty;
			ErrorRunTaskName = string.Empty;
			ErrorNotificationPropertiesInheritancePath = string.Empty;
			Constants = new List<ConstantConstruct>();
		}
	}
}
