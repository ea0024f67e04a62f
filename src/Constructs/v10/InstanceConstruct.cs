/*
 * Serializable record of one execution: which construct ran, on which agent, at which step, how it
 * was started and by which user. Each ID sits beside a name and a path, so a record carries the
 * text to show without a second lookup. Every string starts empty; times, status and counts keep
 * their defaults until filled.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class InstanceConstruct : ObjectConstruct
	{
		public string InstanceID { get; set; }
		public string WorkflowInstanceID { get; set; }
		public string TransactionID { get; set; }
		public string AgentID { get; set; }
		public string AgentName { get; set; }
		public string AgentPath { get; set; }
		public bool ConstructEnabled { get; set; }
		public string ConstructID { get; set; }
		public string ConstructName { get; set; }
		public string ConstructPath { get; set; }
		public ConstructType ConstructType { get; set; }
		public string CurrentFunctionName { get; set; }
		public string CurrentStepDescription { get; set; }
		public int CurrentStepNumber { get; set; }
		public DateTime StartDateTime { get; set; }
		public DateTime EndDateTime { get; set; }
		/// <summary>
		/// Stored as its own field next to the start and end times, not computed from them here.
		/// </summary>
		public int DurationInSeconds { get; set; }
		public DateTime LastChanged { get; set; }
		public int Status { get; set; }
		public bool ManuallyRun { get; set; }
		/// <summary>
		/// ManuallyRun, Scheduled, Reactive and Triggered are separate flags, none set by the
		/// constructor.
		/// </summary>
		public bool Scheduled { get; set; }
		public bool Reactive { get; set; }
		public bool Triggered { get; set; }
		public string TriggerID { get; set; }
		public string TriggerName { get; set; }
		public string TriggerPath { get; set; }
		public TriggerType TriggerType { get; set; }
		public string UserID { get; set; }
		public string UserName { get; set; }
		public string UserPath { get; set; }

		public InstanceConstruct()
		{
			Type = ConstructType.Instance;
			InstanceID = string.Empty;
			WorkflowInstanceID = string.Empty;
			TransactionID = string.Empty;
			AgentID = string.Empty;
			AgentName = string.Empty;
			AgentPath = string.Empty;
			ConstructID = string.Empty;
			ConstructName = string.Empty;
			ConstructPath = string.Empty;
			CurrentFunctionName = string.Empty;
			CurrentStepDescription = string.Empty;
			TriggerID = string.Empty;
			TriggerName = string.Empty;
			TriggerPath = string.Empty;
			UserID = string.Empty;
			UserName = string.Empty;
			UserPath = string.Empty;
		}
	}
}
