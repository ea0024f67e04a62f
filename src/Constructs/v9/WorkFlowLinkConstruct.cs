/*
 * Serializable link record holding a workflow ID plus a source ID and a destination ID, derived
 * from ObjectConstruct; the constructor sets all three to empty strings rather than null.
 */
using System;

namespace AutoMate.Constructs.v9
{
	[Serializable]
	public class WorkFlowLinkConstruct : ObjectConstruct
	{
		public string WorkflowID { get; set; }
		public string SourceID { get; set; }
		public string DestinationID { get; set; }

		public WorkFlowLinkConstruct()
		{
			Type = ConstructType.WorkFlowLink;
			WorkflowID = string.Empty;
			SourceID = string.Empty;
			DestinationID = string.Empty;
		}
	}
}
