/*
 * Per-agent settings grouped by concern: run-as account, logon and unlock scripts, tray and
 * running-task indicators, SNMP, completion state, system, SMTP, proxy, staging, load management
 * and task isolation. Nine groups pair a ...PropertiesSpecified flag with a
 * ...PropertiesInheritancePath string beside their values, running from DefaultUser to
 * TaskIsolation. Two constant lists and a nested configuration close the type.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class AgentPropertiesConstruct : AutomationConstruct
	{
		public string DefaultRunAsUserName { get; set; }
		public string DefaultRunAsPassword { get; set; }
		public string DefaultRunAsDomain { get; set; }
		public string LogonScript { get; set; }
		public string UnlockScript { get; set; }
		public int LogonScriptKeystrokeDelay { get; set; }
		public bool DefaultUserPropertiesSpecified { get; set; }
		public string DefaultUserPropertiesInheritancePath { get; set; }
		public bool ShowTrayIcon { get; set; }
		public bool ShowTrayIconMenu { get; set; }
		public bool ShowRunningTaskWindow { get; set; }
		public bool RunningTaskWindowWithTitleBar { get; set; }
		public bool RunningTaskOnTop { get; set; }
		public bool RunningTaskWindowTransparent { get; set; }
		public bool UseInterruptHotkey { get; set; }
		public string InterruptHotkey { get; set; }
		public bool IndicatorsPropertiesSpecified { get; set; }
		public string IndicatorsPropertiesInheritancePath { get; set; }
		public string MIBLocation { get; set; }
		public int SNMPTrapPort { get; set; }
		public bool SNMPPropertiesSpecified { get; set; }
		public string SNMPPropertiesInheritancePath { get; set; }
		public bool UseLowestCompletionState { get; set; }
		public int LowestCompletionState { get; set; }
		public int AgentPort { get; set; }
		public string TaskCacheFilePath { get; set; }
		public bool DisableForegroundTimeout { get; set; }
		public bool SystemPropertiesSpecified { get; set; }
		public string SystemPropertiesInheritancePath { get; set; }
		public string SMTPServer { get; set; }
		public int SMTPPort { get; set; }
		public string SMTPUser { get; set; }
		public string SMTPPassword { get; set; }
		public bool SMTPPropertiesSpecified { get; set; }
		public string SMTPPropertiesInheritancePath { get; set; }
		public int SocksType { get; set; }
		public string ProxyHost { get; set; }
		public int ProxyPort { get; set; }
		public string ProxyUserID { get; set; }
		public string ProxyPassword { get; set; }
		public bool ProxyPropertiesSpecified { get; set; }
		public string ProxyPropertiesInheritancePath { get; set; }
		/// <summary>
		/// Staging has a flag and an inheritance path but no value field of its own here.
		/// </summary>
		public bool StagingPropertiesSpecified { get; set; }
		public string StagingPropertiesInheritancePath { get; set; }
		public int MaxRunningTasks { get; set; }
		public bool LoadManagementPropertiesSpecified { get; set; }
		public string LoadManagementPropertiesInheritancePath { get; set; }
		public bool TaskIsolation { get; set; }
		public bool TaskIsolationPropertiesSpecified { get; set; }
		public string TaskIsolationPropertiesInheritancePath { get; set; }
		public bool EnableSAS { get; set; }
		/// <summary>
		/// Plain and SQL connection constants are kept in separate lists, as in
		/// ServerPropertiesConstruct, and both are created empty.
		/// </summary>
		public List<ConstantConstruct> Constants { get; set; }
		public List<ConstantConstruct> SqlConnectionConstants { get; set; }
		/// <summary>
		/// The constructor does not create it, so it is null until assigned.
		/// </summary>
		public ConfigurationConstruct ConfigurationConstruct { get; set; }

		/// <summary>
		/// Sets all 23 string properties declared here to empty so none is null after construction;
		/// numbers and flags keep their zero and false defaults.
		/// </summary>
		public AgentPropertiesConstruct()
		{
			Type = ConstructType.ProcessProperties;
			DefaultRunAsUserName = string.Empty;
			DefaultRunAsPassword = string.Empty;
			DefaultRunAsDomain = string.Empty;
			LogonScript = string.Empty;
			UnlockScript = string.Empty;
			DefaultUserPropertiesInheritancePath = string.Empty;
			InterruptHotkey = string.Empty;
			IndicatorsPropertiesInheritancePath = string.Empty;
			MIBLocation = string.Empty;
			SNMPPropertiesInheritancePath = string.Empty;
			TaskCacheFilePath = string.Empty;
			SystemPropertiesInheritancePath = string.Empty;
			SMTPServer = string.Empty;
			SMTPUser = string.Empty;
			SMTPPassword = string.Empty;
			SMTPPropertiesInheritancePath = string.Empty;
			ProxyHost = string.Empty;
			ProxyUserID = string.Empty;
			ProxyPassword = string.Empty;
			ProxyPropertiesInheritancePath = string.Empty;
			StagingPropertiesInheritancePath = string.Empty;
			LoadManagementPropertiesInheritancePath = string.Empty;
			TaskIsolationPropertiesInheritancePath = string.Empty;
			Constants = new List<ConstantConstruct>();
			SqlConnectionConstants = new List<ConstantConstruct>();
		}
	}
}
