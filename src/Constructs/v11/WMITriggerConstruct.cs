/*
 * Holds the settings for a WMI trigger: machine, namespace, WQL query, user name, password and an
 * interval in seconds. The constructor sets the WMI kind and empties all five strings.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class WMITriggerConstruct : TriggerConstruct
	{
		public string MachineName { get; set; }
		public string Namespace { get; set; }
		public string WQLQuery { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
		public int IntervalInSeconds { get; set; }

		public WMITriggerConstruct()
		{
			TriggerType = TriggerType.WMI;
			MachineName = string.Empty;
			Namespace = string.Empty;
			WQLQuery = string.Empty;
			Username = string.Empty;
			Password = string.Empty;
		}
	}
}
