/*
 * Serializable construct with no members of its own; construction only tags it
 * ConstructType.WorkflowProperties.
 */
using System;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class WorkflowPropertiesConstruct : AutomationConstruct
	{
		public WorkflowPropertiesConstruct()
		{
			Type = ConstructType.WorkflowProperties;
		}
	}
}
