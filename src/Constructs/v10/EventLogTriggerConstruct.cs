/*
 * Trigger construct that matches event log entries by log, source, type, category and description;
 * the constructor fixes TriggerType to EventLog and empties every filter string.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class EventLogTriggerConstruct : TriggerConstruct
	{
		public string LogType { get; set; }
		public string EventSource { get; set; }
		public string EventType { get; set; }
		public string EventCategory { get; set; }
		public string EventDescription { get; set; }

		public EventLogTriggerConstruct()
		{
			TriggerType = TriggerType.EventLog;
			LogType = string.Empty;
			EventSource = string.Empty;
			EventType = string.Empty;
			EventCategory = string.Empty;
			EventDescription = string.Empty;
		}
	}
}
