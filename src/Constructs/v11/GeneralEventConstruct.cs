/*
 * Records one general event: the construct and user it concerns, numeric event and status codes, a
 * timestamp, text and extra data. The four strings start empty, and the timestamp keeps DateTime's
 * default.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class GeneralEventConstruct : ObjectConstruct
	{
		public string PrimaryConstructID { get; set; }
		public string UserID { get; set; }
		public int EventType { get; set; }
		public int StatusType { get; set; }
		public DateTime EventDateTime { get; set; }
		public string EventText { get; set; }
		public string Data { get; set; }

		public GeneralEventConstruct()
		{
			Type = ConstructType.GeneralEvent;
			PrimaryConstructID = string.Empty;
			UserID = string.Empty;
			EventText = string.Empty;
			Data = string.Empty;
		}
	}
}
