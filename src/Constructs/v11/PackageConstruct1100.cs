/*
 * Gathers the contents of one package into separate lists: folders, tasks, triggers, processes,
 * workflows, and their property and permission records. The constructor creates all nine lists
 * empty, so callers can add items without null checks. Serialization goes through XmlSerializer,
 * using the attributes on the trigger list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class PackageConstruct1100 : ObjectConstruct
	{
		public List<FolderConstruct> Folders { get; set; }
		public List<TaskConstruct> Tasks { get; set; }
		/// <summary>
		/// Each concrete trigger type named here gets its own element name inside the Triggers
		/// array. XmlSerializer then writes subclasses held in the TriggerConstruct list with their
		/// own fields, and reads each one back as that type.
		/// </summary>
		[XmlArrayItem(typeof(TriggerConstruct)), XmlArrayItem(typeof(EventLogTriggerConstruct)), XmlArrayItem(typeof(FileTriggerConstruct)), XmlArrayItem(typeof(IdleTriggerConstruct)), XmlArrayItem(typeof(KeyTriggerConstruct)), XmlArrayItem(typeof(PerformanceTriggerConstruct)), XmlArrayItem(typeof(ProcessTriggerConstruct)), XmlArrayItem(typeof(ScheduleTriggerConstruct)), XmlArrayItem(typeof(ServiceTriggerConstruct)), XmlArrayItem(typeof(SNMPTriggerConstruct)), XmlArrayItem(typeof(StartupTriggerConstruct)), XmlArrayItem(typeof(WindowTriggerConstruct)), XmlArrayItem(typeof(WMITriggerConstruct)), XmlArrayItem(typeof(SharePointTriggerConstruct)), XmlArrayItem(typeof(DatabaseTriggerConstruct)), XmlArrayItem(typeof(EmailTriggerConstruct))]
		public List<TriggerConstruct> Triggers { get; set; }
		public List<ProcessConstruct> Processes { get; set; }
		public List<WorkFlowConstruct> WorkFlows { get; set; }
		public List<WorkflowPropertiesConstruct> WorkFlowProperties { get; set; }
		public List<TaskPropertiesConstruct> TaskProperties { get; set; }
		public List<WorkflowItemPropertiesConstruct> WorkflowItemProperties { get; set; }
		public List<ItemPermissionsConstruct> ItemPermissions { get; set; }

		public PackageConstruct1100()
		{
			Folders = new List<FolderConstruct>();
			Tasks = new List<TaskConstruct>();
			Triggers = new List<TriggerConstruct>();
			Processes = new List<ProcessConstruct>();
			WorkFlows = new List<WorkFlowConstruct>();
			WorkFlowProperties = new List<WorkflowPropertiesConstruct>();
			TaskProperties = new List<TaskPropertiesConstruct>();
			WorkflowItemProperties = new List<WorkflowItemPropertiesConstruct>();
			ItemPermissions = new List<ItemPermissionsConstruct>();
		}
	}
}
