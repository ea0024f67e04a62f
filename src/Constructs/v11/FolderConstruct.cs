/*
 * Folder construct: an automation construct whose type is set to Folder.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class FolderConstruct : AutomationConstruct
	{
		public FolderConstruct()
		{
			Type = ConstructType.Folder;
		}
	}
}
