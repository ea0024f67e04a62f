/*
 * Stores one schedule exclusion as a standalone construct: schedule kind, day, start and end
 * times, holiday country and recurrence counts, plus an owning construct ID and a removal ID.
 * FromExcludeSchedule builds one by copying an ExcludeSchedule field for field.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class ExclusionPeriod : ObjectConstruct
	{
		public string ConstructID { get; set; }
		public int ScheduleType { get; set; }
		public ConstructType SourceType { get; set; }
		public int Day { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
		public string HolidayCountry { get; set; }
		public int Frequency { get; set; }
		public int Scalar { get; set; }
		public int Weeks { get; set; }
		public int Months { get; set; }
		public string RemoveID { get; set; }

		public ExclusionPeriod()
		{
			Type = ConstructType.ExclusionPeriod;
			SourceType = ConstructType.Undefined;
			ConstructID = string.Empty;
			HolidayCountry = string.Empty;
			RemoveID = string.Empty;
		}

		/// <summary>
		/// Returns null for a null schedule. ConstructID and RemoveID stay empty, so the result is
		/// not yet tied to any construct.
		/// </summary>
		public static ExclusionPeriod FromExcludeSchedule(ExcludeSchedule Schedule)
		{
			if (Schedule == null)
				return null;

			ExclusionPeriod Period = new ExclusionPeriod();

			Period.ScheduleType = Schedule.Type;
			Period.Day = Schedule.Day;
			Period.StartTime = Schedule.StartTime;
			Period.EndTime = Schedule.EndTime;
			Period.HolidayCountry = Schedule.HolidayCountry;
			Period.Frequency = Schedule.Frequency;
			Period.Scalar = Schedule.Scalar;
			Period.Weeks = Schedule.Weeks;
			Period.Months = Schedule.Months;
			// Root replaces the Undefined source set by the constructor.
			Period.SourceType = ConstructType.Root;

			return Period;
		}
	}
}
