/*
 * Process construct holding a command line, environment variables, a run-as account and a working
 * directory, all four empty at first.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class ProcessConstruct : AutomationConstruct
	{
		public string CommandLine { get; set; }
		public string EnvironmentVariables { get; set; }
		public string RunProcessAs { get; set; }
		public string WorkingDirectory { get; set; }

		public ProcessConstruct()
		{
			Type = ConstructType.Process;
			CommandLine = string.Empty;
			EnvironmentVariables = string.Empty;
			RunProcessAs = string.Empty;
			WorkingDirectory = string.Empty;
		}
	}
}
