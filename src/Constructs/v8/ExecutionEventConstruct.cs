/*
 * Records one run of a construct: construct and agent IDs, start and end times, and a result code
 * and text. The three strings start empty.
 */
using System;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class ExecutionEventConstruct : ObjectConstruct
	{
		public string ConstructID { get; set; }
		public string AgentID { get; set; }
		public DateTime StartDateTime { get; set; }
		public DateTime EndDateTime { get; set; }
		public int ResultCode { get; set; }
		public string ResultText { get; set; }

		public ExecutionEventConstruct()
		{
			Type = ConstructType.ExecutionEvent;
			ConstructID = string.Empty;
			AgentID = string.Empty;
			ResultText = string.Empty;
		}
	}
}
