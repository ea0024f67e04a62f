/*
 * Base for automation constructs: an enabled flag, notes, creator, and creation and modification
 * times. New ones start enabled, with empty strings.
 */
using System;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class AutomationConstruct : ObjectConstruct
	{
		public bool Enabled { get; set; }
		public string Notes { get; set; }
		public string CreatedBy { get; set; }
		public DateTime CreatedOn { get; set; }
		public DateTime ModifiedOn { get; set; }

		public AutomationConstruct()
		{
			Enabled = true;
			Notes = string.Empty;
			CreatedBy = string.Empty;
		}
	}
}
