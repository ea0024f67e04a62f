/*
 * Task properties construct with no fields; the constructor sets its type.
 */
using System;

namespace AutoMate.Constructs.v7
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
