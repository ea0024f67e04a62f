/*
 * Per-item workflow settings for distribution, error action and the agent, subset, task and
 * trigger states that count as errors. Nearly every field is a boolean that starts false.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class WorkflowItemPropertiesConstruct : AutomationConstruct
	{
		public bool AgentDisabled { get; set; }
		public bool AgentGroupDisabled { get; set; }
		public bool AgentGroupEmpty { get; set; }
		public bool AgentGroupSubsetErrors { get; set; }
		public bool AgentIncompatible { get; set; }
		public bool AgentStaging { get; set; }
		public bool AgentUnavailable { get; set; }
		public string ConditionID { get; set; }
		/// <summary>
		/// Distribution, error causes and error action each have a Specified flag of their own.
		/// </summary>
		public bool DistributionPropertiesSpecified { get; set; }
		public int DistributionType { get; set; }
		public bool ErrorCausesPropertiesSpecified { get; set; }
		public int ErrorsCount { get; set; }
		public int ErrorsPercentage { get; set; }
		public bool FailWorkflow { get; set; }
		public string LastRoundRobinAgentID { get; set; }
		public int OnErrorAction { get; set; }
		public bool OnErrorPropertiesSpecified { get; set; }
		public bool SubsetAgentDisabled { get; set; }
		public bool SubsetAgentIncompatible { get; set; }
		public bool SubsetAgentStaging { get; set; }
		public bool SubsetAgentUnavailable { get; set; }
		public bool TaskAborted { get; set; }
		public bool TaskDisabled { get; set; }
		public bool TaskRuntimeFailure { get; set; }
		public bool TaskStopped { get; set; }
		public bool TaskTimedOut { get; set; }
		public bool TaskUnbuilt { get; set; }
		public bool TriggerDisabled { get; set; }
		public bool TriggerEvaluationFailure { get; set; }
		public bool TriggerStopped { get; set; }
		public bool TriggerTimedOut { get; set; }
		public bool TriggerUnbuilt { get; set; }

		/// <summary>
		/// Only ConditionID and LastRoundRobinAgentID need setting here; every other field declared
		/// in this class is a value type.
		/// </summary>
		public WorkflowItemPropertiesConstruct()
		{
			Type = ConstructType.WorkflowItemProperties;
			ConditionID = string.Empty;
			LastRoundRobinAgentID = string.Empty;
		}
	}
}
