/*
 * Declares the operations a data store offers over AutoMate.Constructs.v11 records. Records are
 * looked up by string ID, optionally narrowed by ConstructType, and are listed by type or by
 * parent ID. It also covers permission, exclusion and snapshot queries, reading and writing a
 * task's steps as an AML string, and creating, updating and deleting records, where a delete can
 * be permanent.
 */
using System.Collections.Generic;

using AutoMate.Constructs.v11;

namespace AutoMate.BPAServer.DataManager.v11
{
	public interface IBPAServerDataManager
	{
		AutomationConstruct GetRecord(string ID);
		AutomationConstruct GetRecord(string ID, ConstructType Type);
		ConstructCollection GetAllConstructs(ConstructType Type);
		ConstructCollection GetConstructsByParentID(ConstructType Type, string ParentID);
		ConstructCollection GetAllCredentialConstructs();
		List<ItemPermissionsConstruct> GetAllItemPermissionsForItem(string ConstructID);
		List<ExclusionPeriod> GetAllItemExclusionsForItem(string ConstructID, ConstructType SourceType);
		List<SnapshotInfoConstruct> GetConstructSnapshotInfos(string ConstructID, string UserID);
		SnapshotConstruct GetSnapshot(string SnapshotID);
		void FromRecycleBinToRevision(string SnapshotID);
		string GetSteps(string TaskID);
		void SetSteps(string TaskID, string AML);
		void CreateRecord(ObjectConstruct Construct);
		void CreateRecord(ObjectConstruct Construct, int Version);
		void UpdateRecord(ObjectConstruct Construct, string UserID);
		void DeleteRecord(string ID, ConstructType Type, string UserID, bool Permanently);
	}
}
