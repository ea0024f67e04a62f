/*
 * Serializable record that joins a workflow ID, a construct ID with its ConstructType, and an
 * agent ID, plus X and Y. It derives only from ObjectConstruct. The constructor empties the three
 * ID strings, and the enum and the ints keep their zero defaults.
 */
using System;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class WorkFlowItemConstruct : ObjectConstruct
	{
		public string WorkflowID { get; set; }
		public string ConstructID { get; set; }
		public ConstructType ConstructType { get; set; }
		public string AgentID { get; set; }
		public int X { get; set; }
		public int Y { get; set; }

		public WorkFlowItemConstruct()
		{
			Type = ConstructType.WorkFlowItem;
			WorkflowID = string.Empty;
			ConstructID = string.Empty;
			AgentID = string.Empty;
		}
	}
}
