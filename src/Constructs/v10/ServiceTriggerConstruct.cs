/*
 * Service trigger construct holding an action code, the service name, an exclusion string and a
 * started flag; TriggerType is Service.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class ServiceTriggerConstruct : TriggerConstruct
	{
		public int Action { get; set; }
		public string ServiceName { get; set; }
		public string Exclude { get; set; }
		public bool Started { get; set; }

		public ServiceTriggerConstruct()
		{
			TriggerType = TriggerType.Service;
			ServiceName = string.Empty;
			Exclude = string.Empty;
		}
	}
}
