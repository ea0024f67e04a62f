/*
 * Serializable record linking a group to a construct, with one boolean per object kind whose list
 * it covers through the API.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class ApiPermissionsConstruct : ObjectConstruct
	{
		public string ConstructID { get; set; }
		public string GroupID { get; set; }
		public bool FoldersListPermission { get; set; }
		public bool WorkflowsListPermission { get; set; }
		public bool TasksListPermission { get; set; }
		public bool ProcessesListPermission { get; set; }
		public bool TriggersListPermission { get; set; }
		public bool UsersListPermission { get; set; }
		public bool UserGroupsListPermission { get; set; }
		public bool AgentsListPermission { get; set; }
		public bool AgentGroupsListPermission { get; set; }

		/// <summary>
		/// Both ID strings start empty rather than null, and every flag starts false.
		/// </summary>
		public ApiPermissionsConstruct()
		{
			Type = ConstructType.ApiPermissions;
			ConstructID = string.Empty;
			GroupID = string.Empty;
		}
	}
}
