/*
 * Server properties construct that adds nothing beyond setting its type.
 */
using System;

namespace AutoMate.Constructs.v7
{
	[Serializable]
	public class ServerPropertiesConstructEx4 : AutomationConstruct
	{
		public ServerPropertiesConstructEx4()
		{
			Type = ConstructType.ServerProperties;
		}
	}
}
