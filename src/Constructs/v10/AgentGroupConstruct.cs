/*
 * Serializable agent group that holds the IDs of its member agents, starting with an empty list.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class AgentGroupConstruct : AutomationConstruct
	{
		public List<string> AgentIDs { get; set; }

		public AgentGroupConstruct()
		{
			Type = ConstructType.AgentGroup;
			AgentIDs = new List<string>();
		}
	}
}
