/*
 * A stored snapshot of a construct: its ID, version number, recycle-bin flag and snapshot text.
 * The strings start empty.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class SnapshotConstruct : ObjectConstruct
	{
		public string ConstructID { get; set; }
		public bool RecycleBin { get; set; }
		public int Version { get; set; }
		public string Snapshot { get; set; }

		public SnapshotConstruct()
		{
			Type = ConstructType.Snapshot;
			ConstructID = string.Empty;
			Snapshot = string.Empty;
		}
	}
}
