/*
 * Stored exclusion period with the same schedule fields as ExcludeSchedule plus the ID and type of
 * the construct it belongs to. SourceType starts Undefined and the ID strings start empty until it
 * is linked.
 */
using System;

namespace AutoMate.Constructs.v10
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
	}
}
