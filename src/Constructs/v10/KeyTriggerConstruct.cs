/*
 * Key trigger construct holding the key string, a process name and flags for erasing, passing
 * through and foreground; TriggerType is fixed to Key.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class KeyTriggerConstruct : TriggerConstruct
	{
		public int KeyType { get; set; }
		public string Keys { get; set; }
		public bool EraseText { get; set; }
		public bool PassThrough { get; set; }
		public string Process { get; set; }
		public bool Foreground { get; set; }

		public KeyTriggerConstruct()
		{
			TriggerType = TriggerType.Key;
			Keys = string.Empty;
			Process = string.Empty;
		}
	}
}
