/*
 * Holds the settings for a database trigger: server, database and table, login or Windows
 * authentication, a notification port, and flags named after table operations. The constructor
 * sets the trigger kind to Database and sets all five strings to empty, leaving the flags false
 * and the numbers zero.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class DatabaseTriggerConstruct : TriggerConstruct
	{
		public bool Alter { get; set; }
		public bool Create { get; set; }
		public string Database { get; set; }
		public int DatabaseType { get; set; }
		public bool Delete { get; set; }
		public bool Drop { get; set; }
		public bool Insert { get; set; }
		public int NotificationPort { get; set; }
		public string Password { get; set; }
		public string Server { get; set; }
		public string Table { get; set; }
		public bool Update { get; set; }
		public string Username { get; set; }
		public bool UseWindowsAuthentication { get; set; }

		public DatabaseTriggerConstruct()
		{
			TriggerType = TriggerType.Database;
			Database = string.Empty;
			Password = string.Empty;
			Server = string.Empty;
			Table = string.Empty;
			Username = string.Empty;
		}
	}
}
