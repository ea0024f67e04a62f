/*
 * Serializable construct with no members of its own; construction only tags it
 * ConstructType.Agent.
 */
using System;

namespace AutoMate.Constructs.v9
{
	[Serializable]
	public class AgentConstruct : AutomationConstruct
	{
		public AgentConstruct()
		{
			Type = ConstructType.Agent;
		}
	}
}
