/*
 * Serializable server-wide settings: data store and connection string, certificate search, IP
 * filters, SMTP and error notification, login lockout and timeout, version trimming, constants and
 * a nested configuration. Strings and lists start empty rather than null. Integer fields such as
 * DataStore, BlockListType and VersionBehavior hold plain codes with no meaning defined in this
 * type.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class ServerPropertiesConstruct : AutomationConstruct
	{
		public int BlockListType { get; set; }
		public int CertSearchType { get; set; }
		public string CertSearchValue { get; set; }
		public string CertStoreLocation { get; set; }
		public string CertStoreName { get; set; }
		public string ConnectionString { get; set; }
		public int DataStore { get; set; }
		public bool DefaultIPFiltersAllow { get; set; }
		public bool DefaultStaging { get; set; }
		public string ErrorNotifyEmailFromAddress { get; set; }
		public string ErrorNotifyEmailToAddress { get; set; }
		public string ErrorRunTaskName { get; set; }
		public int LowestCompletionState { get; set; }
		public int MaximumRunningWorkflows { get; set; }
		public int ServerPort { get; set; }
		public string SMTPPassword { get; set; }
		public int SMTPPort { get; set; }
		public string SMTPServer { get; set; }
		public string SMTPUser { get; set; }
		public int TrimCount { get; set; }
		public int TrimTimeFrame { get; set; }
		public bool UseIPFilters { get; set; }
		public bool UseLowestCompletionState { get; set; }
		public bool UseSSL { get; set; }
		public int WorkflowDelayAfterStartup { get; set; }
		public bool EnableAPI { get; set; }
		public bool GlobalTriggering { get; set; }
		public int AttemptCount { get; set; }
		public int AttemptPeriod { get; set; }
		public bool DisableConcurrentLogin { get; set; }
		public bool EnableLockout { get; set; }
		public bool EnableTimeout { get; set; }
		public int LockoutPeriod { get; set; }
		public int TimeoutPeriod { get; set; }
		/// <summary>
		/// Created empty by the constructor, as are both constant lists.
		/// </summary>
		public List<string> TimeoutUserIDs { get; set; }
		public string ServerID { get; set; }
		public int VersionBehavior { get; set; }
		public int VersionTrimValue { get; set; }
		/// <summary>
		/// Kept apart from SqlConnectionConstants; ConstantUsageType has a member for each of the
		/// two kinds.
		/// </summary>
		public List<ConstantConstruct> Constants { get; set; }
		public List<ConstantConstruct> SqlConnectionConstants { get; set; }
		/// <summary>
		/// The constructor does not create it, so it is null until assigned.
		/// </summary>
		public ConfigurationConstruct ConfigurationConstruct { get; set; }

		public ServerPropertiesConstruct()
		{
			Type = ConstructType.ServerProperties;
			CertSearchValue = string.Empty;
			CertStoreLocation = string.Empty;
			CertStoreName = string.Empty;
			ConnectionString = string.Empty;
			ErrorNotifyEmailFromAddress = string.Empty;
			ErrorNotifyEmailToAddress = string.Empty;
			ErrorRunTaskName = string.Empty;
			SMTPPassword = string.Empty;
			SMTPServer = string.Empty;
			SMTPUser = string.Empty;
			TimeoutUserIDs = new List<string>();
			ServerID = string.Empty;
			Constants = new List<ConstantConstruct>();
			SqlConnectionConstants = new List<ConstantConstruct>();
		}
	}
}
