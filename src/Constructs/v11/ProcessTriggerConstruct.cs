/*
 * Holds the settings for a process trigger: an action code, a process name, exclusion text, and
 * once and started flags. The constructor sets the Process kind and empty strings.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class ProcessTriggerConstruct : TriggerConstruct
	{
		public int Action { get; set; }
		public string ProcessName { get; set; }
		public string Exclude { get; set; }
		public bool TriggerOnce { get; set; }
		public bool Started { get; set; }

		public ProcessTriggerConstruct()
		{
			TriggerType = TriggerType.Process;
			ProcessName = string.Empty;
			Exclude = string.Empty;
		}
	}
}
