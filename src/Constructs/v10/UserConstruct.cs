/*
 * User construct holding a user name, a CipherPassword string, a role code and the IDs of the
 * user's workflow, task, condition and process folders, all strings empty at first.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class UserConstruct : AutomationConstruct
	{
		public string Username { get; set; }
		public string CipherPassword { get; set; }
		public int Role { get; set; }
		public string WorkflowFolderID { get; set; }
		public string TaskFolderID { get; set; }
		public string ConditionFolderID { get; set; }
		public string ProcessFolderID { get; set; }

		public UserConstruct()
		{
			Type = ConstructType.User;
			Username = string.Empty;
			CipherPassword = string.Empty;
			WorkflowFolderID = string.Empty;
			TaskFolderID = string.Empty;
			ConditionFolderID = string.Empty;
			ProcessFolderID = string.Empty;
		}
	}
}
