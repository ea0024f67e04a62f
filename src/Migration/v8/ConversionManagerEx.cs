/*
 * Adds two v7-to-v8 converters, for agent properties and for server properties (read from
 * ServerPropertiesConstructEx4). Both return null for null input and otherwise carry only the
 * shared automation fields, using ConversionManager's copy helper.
 */
using System;

namespace AutoMate.BPAServer.Migration.v8
{
	public class ConversionManagerEx
	{
		public static AutoMate.Constructs.v8.AgentPropertiesConstruct ConvertAgentProperties7ToAgentProperties8(AutoMate.Constructs.v7.AgentPropertiesConstruct AgentProperties7)
		{
			if (AgentProperties7 == null)
				return null;

			AutoMate.Constructs.v8.AgentPropertiesConstruct AgentProperties8 = new AutoMate.Constructs.v8.AgentPropertiesConstruct();

			ConversionManager.CopyAutomationConstruct7ToAutomationConstruct8(AgentProperties7, AgentProperties8);

			return AgentProperties8;
		}

		/// <summary>
		/// The source is the Ex4 variant of the v7 server properties, but only its automation
		/// fields reach the v8 object.
		/// </summary>
		public static AutoMate.Constructs.v8.ServerPropertiesConstruct ConvertServerProperties7ToServerProperties8(AutoMate.Constructs.v7.ServerPropertiesConstructEx4 ServerProperties7)
		{
			if (ServerProperties7 == null)
				return null;

			AutoMate.Constructs.v8.ServerPropertiesConstruct ServerProperties8 = new AutoMate.Constructs.v8.ServerPropertiesConstruct();

			ConversionManager.CopyAutomationConstruct7ToAutomationConstruct8(ServerProperties7, ServerProperties8);

			return ServerProperties8;
		}
	}
}
