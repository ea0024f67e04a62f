/*
 * Startup trigger construct with two flags, ServiceStarts and User; TriggerType is Startup.
 */
using System;

namespace AutoMate.Constructs.v10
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
