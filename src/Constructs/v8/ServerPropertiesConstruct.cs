/*
 * Serializable construct with no members of its own; construction only tags it
 * ConstructType.ServerProperties.
 */
using System;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class ServerPropertiesConstruct : AutomationConstruct
	{
		public ServerPropertiesConstruct()
		{
			Type = ConstructType.ServerProperties;
		}
	}
}
