/*
 * Serializable exclusion entry with day, time window, holiday country and recurrence fields; one
 * of the two item kinds AutomationConstruct.ExclusionSchedules names for XML.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class ExcludeSchedule
	{
		public int Type { get; set; }
		public int Day { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
		public string HolidayCountry { get; set; }
		public int Frequency { get; set; }
		public int Scalar { get; set; }
		public int Weeks { get; set; }
		public int Months { get; set; }

		public ExcludeSchedule()
		{
			HolidayCountry = string.Empty;
		}
	}
}
