/*
 * Trigger with an integer trigger kind; its construct type is set to Condition.
 */
using System;

namespace AutoMate.Constructs.v7
{
	[Serializable]
	public class TriggerConstruct : AutomationConstruct
	{
		public int TriggerType { get; set; }

		public TriggerConstruct()
		{
			Type = ConstructType.Condition;
		}
	}
}
