/*
 * Serializable record of eighteen boolean permissions tied to one ConstructID and one GroupID,
 * derived from ObjectConstruct. The constructor empties both ID strings and sets no flag, so every
 * permission starts false. ConversionManager copies each flag on a line of its own, so a flag
 * added here also needs a matching assignment there, or the converted record keeps its default.
 */
using System;

namespace AutoMate.Constructs.v9
{
	[Serializable]
	public class ItemPermissionsConstruct : ObjectConstruct
	{
		public string ConstructID { get; set; }
		public string GroupID { get; set; }
		public bool CreatePermission { get; set; }
		public bool ReadPermission { get; set; }
		public bool EditPermission { get; set; }
		public bool DeletePermission { get; set; }
		public bool MovePermission { get; set; }
		public bool EnablePermission { get; set; }
		public bool RunPermission { get; set; }
		public bool StopPermission { get; set; }
		public bool ImportPermission { get; set; }
		public bool ExportPermission { get; set; }
		public bool StagingPermission { get; set; }
		public bool AssignPermission { get; set; }
		public bool LockPermission { get; set; }
		public bool ResumePermission { get; set; }
		public bool ResurrectPermission { get; set; }
		public bool RunFromHerePermission { get; set; }
		public bool SecurityPermission { get; set; }
		public bool UpgradePermission { get; set; }

		public ItemPermissionsConstruct()
		{
			Type = ConstructType.ItemPermissions;
			ConstructID = string.Empty;
			GroupID = string.Empty;
		}
	}
}
