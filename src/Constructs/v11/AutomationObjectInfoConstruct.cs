/*
 * Copies only the identity fields (ID, ParentID, Name, Type) of any ObjectConstruct into a small
 * standalone object, dropping everything else.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class AutomationObjectInfoConstruct : ObjectConstruct
	{
		public AutomationObjectInfoConstruct()
		{
		}

		public AutomationObjectInfoConstruct(ObjectConstruct Construct)
		{
			ID = Construct.ID;
			ParentID = Construct.ParentID;
			Name = Construct.Name;
			Type = Construct.Type;
		}
	}
}
