/*
 * Link between two items in a workflow: the workflow, source and destination IDs, point numbers,
 * link and result type codes, and a value. All four strings start empty.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class WorkFlowLinkConstruct : ObjectConstruct
	{
		public string WorkflowID { get; set; }
		public string SourceID { get; set; }
		public string DestinationID { get; set; }
		public int SourcePoint { get; set; }
		public int DestinationPoint { get; set; }
		public int LinkType { get; set; }
		public int ResultType { get; set; }
		public string Value { get; set; }

		public WorkFlowLinkConstruct()
		{
			Type = ConstructType.WorkFlowLink;
			WorkflowID = string.Empty;
			SourceID = string.Empty;
			DestinationID = string.Empty;
			Value = string.Empty;
		}
	}
}
