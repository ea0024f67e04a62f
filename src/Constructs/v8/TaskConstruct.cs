/*
 * Serializable task record; the constructor tags it ConstructType.Task and starts AML as an empty
 * string.
 */
using System;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class TaskConstruct : AutomationConstruct
	{
		public string AML { get; set; }

		public TaskConstruct()
		{
			Type = ConstructType.Task;
			AML = string.Empty;
		}
	}
}
