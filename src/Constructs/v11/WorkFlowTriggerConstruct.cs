/*
 * Workflow item standing for a trigger, with a trigger kind and ConstructType Trigger.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class WorkFlowTriggerConstruct : WorkFlowItemConstruct
	{
		public TriggerType TriggerType { get; set; }

		public WorkFlowTriggerConstruct()
		{
			ConstructType = ConstructType.Trigger;
		}
	}
}
