/*
 * Serializable configuration linking a notification type and mail server settings to a parent;
 * EmailServer stays null until assigned.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class ConfigurationConstruct
	{
		public string ID { get; set; }
		public string ParentID { get; set; }
		public int NotificationType { get; set; }
		public EmailServerConstruct EmailServer { get; set; }

		public ConfigurationConstruct()
		{
			ID = string.Empty;
			ParentID = string.Empty;
		}
	}
}
