/*
 * Base class for trigger constructs: the associated task ID, a trigger kind, a delay, an instance
 * ID, wait and existing-condition flags, and a timeout with its unit. The XmlInclude list names
 * fifteen subclasses, so XmlSerializer accepts them where a TriggerConstruct is expected and
 * rebuilds the right type.
 */
using System;
using System.Xml.Serialization;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	[XmlInclude(typeof(EventLogTriggerConstruct))]
	[XmlInclude(typeof(FileTriggerConstruct))]
	[XmlInclude(typeof(IdleTriggerConstruct))]
	[XmlInclude(typeof(KeyTriggerConstruct))]
	[XmlInclude(typeof(PerformanceTriggerConstruct))]
	[XmlInclude(typeof(ProcessTriggerConstruct))]
	[XmlInclude(typeof(ScheduleTriggerConstruct))]
	[XmlInclude(typeof(ServiceTriggerConstruct))]
	[XmlInclude(typeof(SNMPTriggerConstruct))]
	[XmlInclude(typeof(StartupTriggerConstruct))]
	[XmlInclude(typeof(WindowTriggerConstruct))]
	[XmlInclude(typeof(WMITriggerConstruct))]
	[XmlInclude(typeof(SharePointTriggerConstruct))]
	[XmlInclude(typeof(DatabaseTriggerConstruct))]
	[XmlInclude(typeof(EmailTriggerConstruct))]
	public class TriggerConstruct : AutomationConstruct
	{
		public string AssociatedTaskID { get; set; }
		public TriggerType TriggerType { get; set; }
		public int TriggerAfter { get; set; }
		public string InstanceID { get; set; }
		public bool Wait { get; set; }
		public bool IgnoreExistingCondition { get; set; }
		public int Timeout { get; set; }
		public int TimeoutUnit { get; set; }

		public TriggerConstruct()
		{
			Type = ConstructType.Trigger;
			// Subclass constructors run after this one and overwrite Undefined with their own
			// kind, so only a plain TriggerConstruct keeps Undefined.
			TriggerType = TriggerType.Undefined;
			AssociatedTaskID = string.Empty;
			InstanceID = string.Empty;
		}
	}
}
