/*
 * Idle trigger construct holding a delay and its measure; TriggerType is fixed to Idle.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class IdleTriggerConstruct : TriggerConstruct
	{
		public int Delay { get; set; }
		public int Measure { get; set; }

		public IdleTriggerConstruct()
		{
			TriggerType = TriggerType.Idle;
		}
	}
}
