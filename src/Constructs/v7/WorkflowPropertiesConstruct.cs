/*
 * Workflow properties construct whose constructor only sets its type.
 */
using System;

namespace AutoMate.Constructs.v7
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
