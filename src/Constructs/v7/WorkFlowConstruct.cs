/*
 * Workflow holding items, triggers and links in three untyped lists, each created empty by the
 * constructor.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace AutoMate.Constructs.v7
{
	[Serializable]
	public class WorkFlowConstruct : AutomationConstruct
	{
		/// <summary>
		/// XmlArrayItem tells XmlSerializer the element type of each ArrayList, since an ArrayList
		/// itself names none.
		/// </summary>
		[XmlArrayItem(typeof(WorkFlowItemConstruct))]
		public ArrayList Items { get; set; }
		[XmlArrayItem(typeof(WorkFlowItemConstruct))]
		public ArrayList Triggers { get; set; }
		[XmlArrayItem(typeof(WorkFlowLinkConstruct))]
		public ArrayList Links { get; set; }

		public WorkFlowConstruct()
		{
			Type = ConstructType.Workflow;
			Items = new ArrayList();
			Triggers = new ArrayList();
			Links = new ArrayList();
		}
	}
}
