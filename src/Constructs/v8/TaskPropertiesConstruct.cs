/*
 * Serializable construct with no members of its own; construction only tags it
 * ConstructType.TaskProperties.
 */
using System;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class TaskPropertiesConstruct : AutomationConstruct
	{
		public TaskPropertiesConstruct()
		{
			Type = ConstructType.TaskProperties;
		}
	}
}
