/*
 * Records one group's system-wide permissions as ten flags: view and edit of default properties,
 * licensing, preferences and server settings, plus view reports and deploy. GroupID starts empty
 * and every flag starts false.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class SystemPermissionsConstruct : ObjectConstruct
	{
		public string GroupID { get; set; }
		public bool DeployPermission { get; set; }
		public bool EditDefaultPropertiesPermission { get; set; }
		public bool EditLicensingPermission { get; set; }
		public bool EditPreferencesPermission { get; set; }
		public bool EditServerSettingsPermission { get; set; }
		public bool ViewDefaultPropertiesPermission { get; set; }
		public bool ViewLicensingPermission { get; set; }
		public bool ViewPreferencesPermission { get; set; }
		public bool ViewReportsPermission { get; set; }
		public bool ViewServerSettingsPermission { get; set; }

		public SystemPermissionsConstruct()
		{
			Type = ConstructType.SystemPermissions;
			GroupID = string.Empty;
		}
	}
}
