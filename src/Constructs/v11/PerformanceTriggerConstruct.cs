/*
 * Holds the settings for a performance counter trigger: category, counter, instance and machine
 * names, a numeric operator and amount, a time period with its unit and string form, and flags for
 * matching any process or thread. All five strings start empty.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class PerformanceTriggerConstruct : TriggerConstruct
	{
		public string CategoryName { get; set; }
		public string CounterName { get; set; }
		public string InstanceName { get; set; }
		public string MachineName { get; set; }
		public int Operator { get; set; }
		public int Amount { get; set; }
		public int TimePeriod { get; set; }
		public int TimePeriodUnit { get; set; }
		public bool AnyProcessInApplication { get; set; }
		public bool AnyThreadInProcess { get; set; }
		public bool AnyThreadInstanceInApplication { get; set; }
		public string TimePeriodString { get; set; }

		public PerformanceTriggerConstruct()
		{
			TriggerType = TriggerType.Performance;
			CategoryName = string.Empty;
			CounterName = string.Empty;
			InstanceName = string.Empty;
			MachineName = string.Empty;
			TimePeriodString = string.Empty;
		}
	}
}
