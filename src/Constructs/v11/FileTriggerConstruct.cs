/*
 * Holds the settings for a trigger on a folder: subfolder and access options, a polling interval,
 * add, remove and modify flags, count and size values, include and exclude patterns, and a user
 * mode with credentials. The constructor sets the File kind and sets all six strings to empty.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class FileTriggerConstruct : TriggerConstruct
	{
		public string Folder { get; set; }
		public bool SubFolders { get; set; }
		public bool WaitForAccess { get; set; }
		public int PollingInterval { get; set; }
		public bool FileAdded { get; set; }
		public bool FileRemoved { get; set; }
		public bool FileModified { get; set; }
		public int FileCount { get; set; }
		public int FileSize { get; set; }
		public int FolderSize { get; set; }
		public string Include { get; set; }
		public string Exclude { get; set; }
		public int UserMode { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
		public string Domain { get; set; }

		public FileTriggerConstruct()
		{
			TriggerType = TriggerType.File;
			Folder = string.Empty;
			Include = string.Empty;
			Exclude = string.Empty;
			UserName = string.Empty;
			Password = string.Empty;
			Domain = string.Empty;
		}
	}
}
