/*
 * Serializable base for stored automation objects, adding creation, run result, version and
 * exclusion schedule fields to ObjectConstruct; subclasses such as FolderConstruct set Type in
 * their own constructors.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class AutomationConstruct : ObjectConstruct
	{
		public int CompletionState { get; set; }
		public string CreatedBy { get; set; }
		public DateTime CreatedOn { get; set; }
		public bool Empty { get; set; }
		public bool Enabled { get; set; }
		public DateTime EndedOn { get; set; }
		public DateTime ModifiedOn { get; set; }
		public string Notes { get; set; }
		public bool Removed { get; set; }
		public int ResultCode { get; set; }
		public string ResultText { get; set; }
		public DateTime StartedOn { get; set; }
		public int Version { get; set; }
		public DateTime VersionDate { get; set; }

		/// <summary>
		/// The two XmlArrayItem attributes let XmlSerializer write the untyped list's
		/// ExclusionPeriod and ExcludeSchedule items; an item of any other type fails
		/// serialisation.
		/// </summary>
		[XmlArrayItem(typeof(ExclusionPeriod)), XmlArrayItem(typeof(ExcludeSchedule))]
		public ArrayList ExclusionSchedules { get; set; }

		public AutomationConstruct()
		{
			CreatedBy = string.Empty;
			// New constructs start enabled.
			Enabled = true;
			Notes = string.Empty;
			ResultText = string.Empty;
			ExclusionSchedules = new ArrayList();
		}
	}
}
