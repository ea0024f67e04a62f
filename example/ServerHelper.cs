/*
 * Answers the lookups that ExportManager and ImportManager make through their helper, each by
 * querying the one BPAServerDataManager given to the constructor: walking folder parents, choosing
 * a name that is free in a folder, fetching stored task or workflow properties and listing a
 * folder's children.
 */
using System.Collections.Generic;

using AutoMate.BPAServer.DataManager.v11;
using AutoMate.BPAServer.Migration.v11;
using AutoMate.Constructs.v11;

namespace AutoMate.BPAServer.Migration.v11.Example
{
	/// <summary>
	/// The server's part of an import or export, over the datastore: folders, names, rights and properties.
	/// </summary>
	public class ServerHelper : IImportHelper, IExportHelper
	{
		/// <summary>
		/// Child types GetObjectInfosOfFolderContents collects, in this order.
		/// </summary>
		private static readonly ConstructType[] FolderContentTypes = { ConstructType.Folder, ConstructType.Workflow, ConstructType.Task, ConstructType.Trigger, ConstructType.Process };

		private readonly BPAServerDataManager m_DataManager;

		public ServerHelper(BPAServerDataManager DataManager)
		{
			m_DataManager = DataManager;
		}

		/// <summary>
		/// Grants every operation; a subclass can override this virtual method to check rights.
		/// </summary>
		public virtual bool ValidateOperation(ObjectConstruct Construct, string UserID, ItemPermissionType Operation)
		{
			return true;
		}

		/// <summary>
		/// Follows ParentID upward while each ID resolves to a folder and returns the last one that
		/// did. With folder C inside B inside A, and A's parent not a folder, passing C gives A; an
		/// ID that is no folder comes back unchanged.
		/// </summary>
		public string FindRootFolderID(string FolderParentID)
		{
			string RootID = FolderParentID;
			AutomationConstruct Folder = m_DataManager.GetRecord(FolderParentID, ConstructType.Folder);
			while (Folder != null)
			{
				RootID = Folder.ID;
				Folder = m_DataManager.GetRecord(Folder.ParentID, ConstructType.Folder);
			}
			return RootID;
		}

		/// <summary>
		/// Compares case-insensitively against siblings of the same type and appends a rising
		/// number to the original name: with "Report" and "report (2)" present the result is
		/// "Report (3)"; a free name is returned as given.
		/// </summary>
		public string FindLocallyUniqueName(string FolderID, string ConstructName, ConstructType ConstructType)
		{
			List<string> Names = new List<string>();
			foreach (ObjectConstruct Construct in m_DataManager.GetConstructsByParentID(ConstructType, FolderID))
				Names.Add(Construct.Name.ToLower());

			string UniqueName = ConstructName;
			for (int Number = 2; Names.Contains(UniqueName.ToLower()); Number++)
				UniqueName = string.Format("{0} ({1})", ConstructName, Number);
			return UniqueName;
		}

		public TaskPropertiesConstruct GetCompositeTaskProperties(string TaskID, string AgentID, string WorkflowID, string ServerID, TaskPropertiesConstruct Prototype)
		{
			// Returns the first stored properties record under the task, or null when there is
			// none.
			ConstructCollection Properties = m_DataManager.GetConstructsByParentID(ConstructType.TaskProperties, TaskID);
			return Properties.Count > 0 ? (TaskPropertiesConstruct)Properties[0] : null;
		}

		public WorkflowPropertiesConstruct GetCompositeWorkflowProperties(string WorkflowID, string ServerID, WorkflowPropertiesConstruct Prototype)
		{
			ConstructCollection Properties = m_DataManager.GetConstructsByParentID(ConstructType.WorkflowProperties, WorkflowID);
			return Properties.Count > 0 ? (WorkflowPropertiesConstruct)Properties[0] : null;
		}

		/// <summary>
		/// Wraps each direct child in an info construct, folders first, then workflows, tasks,
		/// triggers and processes.
		/// </summary>
		public List<AutomationObjectInfoConstruct> GetObjectInfosOfFolderContents(string FolderID)
		{
			List<AutomationObjectInfoConstruct> Infos = new List<AutomationObjectInfoConstruct>();
			foreach (ConstructType ContentType in FolderContentTypes)
			{
				foreach (ObjectConstruct Construct in m_DataManager.GetConstructsByParentID(ContentType, FolderID))
					Infos.Add(new AutomationObjectInfoConstruct(Construct));
			}
			return Infos;
		}
	}
}
