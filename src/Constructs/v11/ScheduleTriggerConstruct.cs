/*
 * Holds the settings for a schedule trigger: schedule kind, frequency and interval codes, start,
 * end, and last and next launch dates, late and reschedule codes, day and month, a holiday list,
 * and an untyped exclusion list that starts empty.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class ScheduleTriggerConstruct : TriggerConstruct
	{
		public int ScheduleType { get; set; }
		public bool Possible { get; set; }
		public DateTime NextLaunchDate { get; set; }
		public int Frequency { get; set; }
		public int MonthInterval { get; set; }
		public int Measure { get; set; }
		public DateTime StartTime { get; set; }
		public int OnTaskLate { get; set; }
		public int Reschedule { get; set; }
		public DateTime End { get; set; }
		public DateTime LastLaunchDate { get; set; }
		public int Day { get; set; }
		public int Month { get; set; }
		public string HolidayList { get; set; }

		/// <summary>
		/// These two XmlArrayItem entries let Exclude hold both ExclusionPeriod and ExcludeSchedule
		/// entries and restore each one as its own type.
		/// </summary>
		[XmlArrayItem(typeof(ExclusionPeriod)), XmlArrayItem(typeof(ExcludeSchedule))]
		public ArrayList Exclude { get; set; }

		public ScheduleTriggerConstruct()
		{
			TriggerType = TriggerType.Schedule;
			HolidayList = string.Empty;
			Exclude = new ArrayList();
		}
	}
}
