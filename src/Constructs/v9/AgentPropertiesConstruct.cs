/*
 * Serializable construct that adds no members to what it inherits; its constructor only assigns
 * the inherited Type tag.
 */
using System;

namespace AutoMate.Constructs.v9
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
