/*
 * Folder construct whose only addition is setting Type to Folder.
 */
using System;

namespace AutoMate.Constructs.v10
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
