/*
 * Agent construct whose constructor only sets the type to Agent.
 */
using System;

namespace AutoMate.Constructs.v8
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
