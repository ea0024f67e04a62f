/*
 * Startup trigger with ServiceStarts and User flags, both false by default.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class StartupTriggerConstruct : TriggerConstruct
	{
		public bool ServiceStarts { get; set; }
		public bool User { get; set; }

		public StartupTriggerConstruct()
		{
			TriggerType = TriggerType.Startup;
		}
	}
}
