/*
 * Serializable process record with a command line and a working directory; the constructor tags it
 * ConstructType.Process and starts both strings empty rather than null.
 */
using System;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class ProcessConstruct : AutomationConstruct
	{
		public string CommandLine { get; set; }
		public string WorkingDirectory { get; set; }

		public ProcessConstruct()
		{
			Type = ConstructType.Process;
			CommandLine = string.Empty;
			WorkingDirectory = string.Empty;
		}
	}
}
