/*
 * SharePoint trigger construct for a site URL and list, with one flag per kind of change across
 * items, fields, lists, groups, role definitions and assignments, email and workflows. Scope and
 * UserMode are plain integer codes, and Domain, UserName and Password hold an account.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class SharePointTriggerConstruct : TriggerConstruct
	{
		public string SiteURL { get; set; }
		public int Scope { get; set; }
		public string List { get; set; }
		public bool ItemAdded { get; set; }
		public bool ItemUpdated { get; set; }
		public bool ItemCheckedIn { get; set; }
		public bool ItemCheckedOut { get; set; }
		public bool ItemUncheckedOut { get; set; }
		public bool ItemFileMoved { get; set; }
		public bool ItemAttachmentAdded { get; set; }
		public bool ItemAttachmentDeleted { get; set; }
		public bool FieldAdded { get; set; }
		public bool FieldUpdated { get; set; }
		public bool FieldDeleted { get; set; }
		public bool EmailReceived { get; set; }
		public bool WorkflowStarted { get; set; }
		public bool WorkflowPostponed { get; set; }
		public bool WorkflowCompleted { get; set; }
		public bool ListAdded { get; set; }
		public bool ListDeleted { get; set; }
		public bool GroupAdded { get; set; }
		public bool GroupUpdated { get; set; }
		public bool GroupDeleted { get; set; }
		public bool GroupUserAdded { get; set; }
		public bool GroupUserDeleted { get; set; }
		public bool RoleDefinitionAdded { get; set; }
		public bool RoleDefinitionUpdated { get; set; }
		public bool RoleDefinitionDeleted { get; set; }
		public bool RoleAssignmentAdded { get; set; }
		public bool RoleAssignmentDeleted { get; set; }
		public int UserMode { get; set; }
		public string Domain { get; set; }
		public string Password { get; set; }
		public string UserName { get; set; }

		/// <summary>
		/// Every event flag starts false, so a new trigger has no event selected; its strings start
		/// empty.
		/// </summary>
		public SharePointTriggerConstruct()
		{
			TriggerType = TriggerType.SharePoint;
			SiteURL = string.Empty;
			List = string.Empty;
			Domain = string.Empty;
			Password = string.Empty;
			UserName = string.Empty;
		}
	}
}
