/*
 * Workflow item whose only change is setting ConstructType to WorkFlowWait.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class WorkFlowWaitConstruct : WorkFlowItemConstruct
	{
		public WorkFlowWaitConstruct()
		{
			ConstructType = ConstructType.WorkFlowWait;
		}
	}
}
