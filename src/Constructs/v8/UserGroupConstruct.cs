/*
 * Serializable group record; the constructor tags it ConstructType.UserGroup and creates UserIDs
 * empty, so a new instance never holds a null list.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class UserGroupConstruct : AutomationConstruct
	{
		public List<string> UserIDs { get; set; }

		public UserGroupConstruct()
		{
			Type = ConstructType.UserGroup;
			UserIDs = new List<string>();
		}
	}
}
