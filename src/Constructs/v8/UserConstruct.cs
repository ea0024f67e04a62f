/*
 * Serializable user record; the constructor tags it ConstructType.User and starts Username and
 * CipherPassword as empty strings, not null.
 */
using System;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class UserConstruct : AutomationConstruct
	{
		public string Username { get; set; }
		public string CipherPassword { get; set; }

		public UserConstruct()
		{
			Type = ConstructType.User;
			Username = string.Empty;
			CipherPassword = string.Empty;
		}
	}
}
