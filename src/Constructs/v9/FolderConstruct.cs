/*
 * Serializable construct with no members of its own; construction only tags it
 * ConstructType.Folder.
 */
using System;

namespace AutoMate.Constructs.v9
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
