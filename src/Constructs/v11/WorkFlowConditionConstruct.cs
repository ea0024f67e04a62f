/*
 * Workflow condition item holding an expression, which starts empty; its ConstructType is
 * WorkFlowCondition.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class WorkFlowConditionConstruct : WorkFlowItemConstruct
	{
		public string Expression { get; set; }

		public WorkFlowConditionConstruct()
		{
			Expression = string.Empty;
			ConstructType = ConstructType.WorkFlowCondition;
		}
	}
}
