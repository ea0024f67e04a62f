/*
 * The same record as SnapshotConstruct without the Snapshot text. The second constructor copies
 * every other field from a full snapshot and throws NullReferenceException if the snapshot passed
 * in is null.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class SnapshotInfoConstruct : ObjectConstruct
	{
		public string ConstructID { get; set; }
		public bool RecycleBin { get; set; }
		public int Version { get; set; }

		public SnapshotInfoConstruct()
		{
			Type = ConstructType.Snapshot;
			ConstructID = string.Empty;
		}

		public SnapshotInfoConstruct(SnapshotConstruct Snapshot)
		{
			Type = ConstructType.Snapshot;
			ID = Snapshot.ID;
			ParentID = Snapshot.ParentID;
			Name = Snapshot.Name;
			ConstructID = Snapshot.ConstructID;
			RecycleBin = Snapshot.RecycleBin;
			Version = Snapshot.Version;
		}
	}
}
