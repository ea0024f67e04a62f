/*
 * Workflow wait item that only sets its ConstructType to WorkFlowWait.
 */
using System;

namespace AutoMate.Constructs.v11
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
