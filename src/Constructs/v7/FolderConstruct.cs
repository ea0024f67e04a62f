/*
 * Folder construct whose constructor only sets the type to Folder.
 */
using System;

namespace AutoMate.Constructs.v7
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
