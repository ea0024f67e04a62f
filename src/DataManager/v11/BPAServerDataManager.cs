/*
 * Gives the v11 server its reads and writes of constructs, all going through the m_Constructs
 * store of its base class, keyed by ID, Type, ParentID or ConstructID, with types passed as
 * integers. DeleteRecord, GetSnapshot and FromRecycleBinToRevision work together: a delete that is
 * not permanent stores a recycle-bin snapshot, and FromRecycleBinToRevision later clears that
 * snapshot's RecycleBin flag, leaving it in place as a revision.
 */
using System.Collections.Generic;
using System.Data.Common;

using AutoMate.Constructs.v11;
using AutoMate.Utilities.Database;

namespace AutoMate.BPAServer.DataManager.v11
{
	public class BPAServerDataManager : ConstructDataManager<ConstructCollection, ConstructType>, IBPAServerDataManager
	{
		private ServerType m_ServerType;

		public BPAServerDataManager(ServerType theServerType) : base(typeof(ObjectConstruct).Namespace)
		{
			m_ServerType = theServerType;
		}

		/// <summary>
		/// Static, so a connection can be made for any data store type without a manager instance;
		/// DatabaseManager picks the provider from the type.
		/// </summary>
		public static DbConnection GetConnectionByType(DataStoreType theDataStoreType, string ConnectionString)
		{
			return DatabaseManager.CreateConnection(theDataStoreType, ConnectionString);
		}

		/// <summary>
		/// Looks up by ID alone; a record that is not an AutomationConstruct comes back as null
		/// through the as cast.
		/// </summary>
		public AutomationConstruct GetRecord(string ID)
		{
			return m_Constructs.SelectOne("ID", ID) as AutomationConstruct;
		}

		/// <summary>
		/// Adds a Type match, so asking for a task by a workflow's ID finds nothing.
		/// </summary>
		public AutomationConstruct GetRecord(string ID, ConstructType Type)
		{
			return m_Constructs.SelectOne("ID", ID, "Type", (int)Type) as AutomationConstruct;
		}

		/// <summary>
		/// Children of one kind under one parent: GetConstructsByParentID(ConstructType.Task,
		/// folderID) gives that folder's tasks, not its subfolders.
		/// </summary>
		public ConstructCollection GetConstructsByParentID(ConstructType Type, string ParentID)
		{
			return Collect(m_Constructs.Select("Type", (int)Type, "ParentID", ParentID));
		}

		public ConstructCollection GetAllWorkflows(bool IncludeItems)
		{
			return GetAllConstructs(ConstructType.Workflow);
		}

		public ConstructCollection GetAllApiPermissions()
		{
			return GetAllConstructs(ConstructType.ApiPermissions);
		}

		public ConstructCollection GetAllCredentialConstructs()
		{
			return GetAllConstructs(ConstructType.Credential);
		}

		public ConstructCollection GetAllVaultConnectionConstructs()
		{
			return GetAllConstructs(ConstructType.VaultConnection);
		}

		public ServerPropertiesConstruct GetServerProperties(string ID)
		{
			return (ServerPropertiesConstruct)m_Constructs.SelectOne("ID", ID, "Type", (int)ConstructType.ServerProperties);
		}

		public List<ItemPermissionsConstruct> GetAllItemPermissionsForItem(string ConstructID)
		{
			// Each row is cast to ItemPermissionsConstruct; the Type filter is what makes that
			// cast hold.
			return m_Constructs.Select("Type", (int)ConstructType.ItemPermissions, "ConstructID", ConstructID).ConvertAll(x => (ItemPermissionsConstruct)x);
		}

		public List<ExclusionPeriod> GetAllItemExclusionsForItem(string ConstructID, ConstructType SourceType)
		{
			// Undefined means no filter on source type; any other SourceType drops, after the
			// query, the exclusions that came from other sources.
			List<ExclusionPeriod> Exclusions = m_Constructs.Select("Type", (int)ConstructType.ExclusionPeriod, "ConstructID LIKE", ConstructID).ConvertAll(x => (ExclusionPeriod)x);
			if (SourceType != ConstructType.Undefined)
				Exclusions.RemoveAll(x => x.SourceType != SourceType);
			return Exclusions;
		}

		public List<SnapshotInfoConstruct> GetConstructSnapshotInfos(string ConstructID, string UserID)
		{
			// Wraps each stored snapshot of the construct in a SnapshotInfoConstruct built from
			// the full snapshot.
			return m_Constructs.Select("Type", (int)ConstructType.Snapshot, "ConstructID", ConstructID).ConvertAll(x => new SnapshotInfoConstruct((SnapshotConstruct)x));
		}

		public SnapshotConstruct GetSnapshot(string SnapshotID)
		{
			return (SnapshotConstruct)m_Constructs.SelectOne("ID", SnapshotID, "Type", (int)ConstructType.Snapshot);
		}

		public void FromRecycleBinToRevision(string SnapshotID)
		{
			// The snapshot must exist, since its flag is set without a null check; only that flag
			// changes and is saved, and no construct is recreated here.
			SnapshotConstruct Snapshot = GetSnapshot(SnapshotID);
			Snapshot.RecycleBin = false;
			m_Constructs.Update(Snapshot);
		}

		public string GetSteps(string TaskID)
		{
			// When the lookup gives null, the result is an empty string rather than null.
			TaskConstruct Task = (TaskConstruct)GetRecord(TaskID, ConstructType.Task);
			return Task == null ? string.Empty : Task.AML;
		}

		public void SetSteps(string TaskID, string AML)
		{
			// Unlike GetSteps, the task must exist: the AML is assigned before any check.
			TaskConstruct Task = (TaskConstruct)GetRecord(TaskID, ConstructType.Task);
			Task.AML = AML;
			m_Constructs.Update(Task);
		}

		public void CreateRecord(ObjectConstruct Construct)
		{
			m_Constructs.Insert(Construct);
		}

		/// <summary>
		/// Stamps the version before inserting; the construct must be an AutomationConstruct or the
		/// cast throws InvalidCastException.
		/// </summary>
		public void CreateRecord(ObjectConstruct Construct, int Version)
		{
			((AutomationConstruct)Construct).Version = Version;
			m_Constructs.Insert(Construct);
		}

		public void UpdateRecord(ObjectConstruct Construct, string UserID)
		{
			// Acts as an upsert: when Update reports no rows changed, the construct is inserted as
			// new.
			if (m_Constructs.Update(Construct) == 0)
				m_Constructs.Insert(Construct);
		}

		// A delete that is not permanent keeps a task, workflow, process or condition in the recycle bin: a snapshot
		// of it, as a package, that the import can find and restore.
		public void DeleteRecord(string ID, ConstructType Type, string UserID, bool Permanently)
		{
			// A permanent delete skips the lookup, so Construct is null, reaches the final else
			// and no snapshot is written.
			AutomationConstruct Construct = Permanently ? null : GetRecord(ID, Type);
			PackageConstruct1100 Package = new PackageConstruct1100();
			// Only these four kinds go into the package; any other construct, such as a folder, is
			// set to null and deleted without a snapshot.
			if (Construct is TaskConstruct)
				Package.Tasks.Add((TaskConstruct)Construct);
			else if (Construct is WorkFlowConstruct)
				Package.WorkFlows.Add((WorkFlowConstruct)Construct);
			else if (Construct is ProcessConstruct)
				Package.Processes.Add((ProcessConstruct)Construct);
			else if (Construct is TriggerConstruct)
				Package.Triggers.Add((TriggerConstruct)Construct);
			else
				Construct = null;

			// The snapshot keeps the deleted construct's ID in ConstructID, which is how
			// GetConstructSnapshotInfos finds it later, along with its name and version.
			if (Construct != null)
				m_Constructs.Insert(new SnapshotConstruct { Name = Construct.Name, ConstructID = ID, RecycleBin = true, Version = Construct.Version, Snapshot = Package.SerializeToXml() });
			// Runs in every case, after any snapshot is written, so the snapshot exists before the
			// original row goes.
			m_Constructs.Delete(ID);
		}
	}
}
