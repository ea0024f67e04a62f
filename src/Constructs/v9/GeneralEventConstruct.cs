/*
 * Serializable event record holding text, a timestamp and a user ID; the constructor empties both
 * strings and leaves EventDateTime at DateTime.MinValue.
 */
using System;

namespace AutoMate.Constructs.v9
{
	[Serializable]
	public class GeneralEventConstruct : ObjectConstruct
	{
		public string EventText { get; set; }
		public DateTime EventDateTime { get; set; }
		public string UserID { get; set; }

		public GeneralEventConstruct()
		{
			Type = ConstructType.GeneralEvent;
			EventText = string.Empty;
			UserID = string.Empty;
		}
	}
}
