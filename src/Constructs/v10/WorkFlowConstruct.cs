/*
 * Workflow construct holding a zoom factor and four untyped lists for items, triggers, links and
 * variables, each created empty. Each list's XmlArrayItem attributes name the types XmlSerializer
 * accepts in it; Items alone takes three, plain items, waits and conditions.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class WorkFlowConstruct : AutomationConstruct
	{
		public int ZoomFactor { get; set; }
		[XmlArrayItem(typeof(WorkFlowItemConstruct)), XmlArrayItem(typeof(WorkFlowWaitConstruct)), XmlArrayItem(typeof(WorkFlowConditionConstruct))]
		public ArrayList Items { get; set; }
		[XmlArrayItem(typeof(WorkFlowTriggerConstruct))]
		public ArrayList Triggers { get; set; }
		[XmlArrayItem(typeof(WorkFlowLinkConstruct))]
		public ArrayList Links { get; set; }
		[XmlArrayItem(typeof(VariableConstruct))]
		public ArrayList Variables { get; set; }

		public WorkFlowConstruct()
		{
			Type = ConstructType.Workflow;
			Items = new ArrayList();
			Triggers = new ArrayList();
			Links = new ArrayList();
			Variables = new ArrayList();
		}
	}
}
