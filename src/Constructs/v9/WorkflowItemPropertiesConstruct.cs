/*
 * Serializable construct with no members of its own; construction only tags it
 * ConstructType.WorkflowItemProperties.
 */
using System;

namespace AutoMate.Constructs.v9
{
	[Serializable]
	public class WorkflowItemPropertiesConstruct : AutomationConstruct
	{
		public WorkflowItemPropertiesConstruct()
		{
			Type = ConstructType.WorkflowItemProperties;
		}
	}
}
