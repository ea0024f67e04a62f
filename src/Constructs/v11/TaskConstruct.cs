/*
 * Task construct holding its AML text, which starts empty, and a properties object the constructor
 * leaves null.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class TaskConstruct : AutomationConstruct
	{
		public string AML { get; set; }
		public TaskPropertiesConstruct TaskProperties { get; set; }

		public TaskConstruct()
		{
			Type = ConstructType.Task;
			AML = string.Empty;
		}
	}
}
