/*
 * Pairs an imported object with the existing one it clashes with, plus the clash kind, the chosen
 * resolution and a new name that starts empty. Both enums default to their zero members.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class ImportConflict
	{
		public ImportConflictType ConflictType { get; set; }
		public ConflictResolutionType ResolutionType { get; set; }
		public AutomationObjectInfoConstruct ImportedObjectInfo { get; set; }
		public AutomationObjectInfoConstruct ExistingObjectInfo { get; set; }
		public string NewName { get; set; }

		public ImportConflict()
		{
			NewName = string.Empty;
		}
	}
}
