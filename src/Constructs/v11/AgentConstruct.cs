/*
 * Agent construct recording an agent type code and the ID and machine name seen at its last
 * connection, both empty at first.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class AgentConstruct : AutomationConstruct
	{
		public int AgentType { get; set; }
		public string IDWhenLastConnected { get; set; }
		public string MachineNameWhenLastConnected { get; set; }

		public AgentConstruct()
		{
			Type = ConstructType.Agent;
			IDWhenLastConnected = string.Empty;
			MachineNameWhenLastConnected = string.Empty;
		}
	}
}
