/*
 * Agent properties construct; its constructor sets the type to ProcessProperties.
 */
using System;

namespace AutoMate.Constructs.v7
{
	[Serializable]
	public class AgentPropertiesConstruct : AutomationConstruct
	{
		public AgentPropertiesConstruct()
		{
			Type = ConstructType.ProcessProperties;
		}
	}
}
