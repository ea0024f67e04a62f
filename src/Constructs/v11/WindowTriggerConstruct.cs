/*
 * Holds the settings for a window trigger: an action code and delay, a title, class and handle
 * with a Check flag for each, focus, once, child-window and controls flags, a parameter string,
 * and a WindowControl list. The constructor sets the Window kind, empties the three strings and
 * creates the list empty.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class WindowTriggerConstruct : TriggerConstruct
	{
		public int Action { get; set; }
		public int Delay { get; set; }
		public string Title { get; set; }
		public string Class { get; set; }
		public int Handle { get; set; }
		public bool HoldFocus { get; set; }
		public bool TriggerOnce { get; set; }
		public bool ChildWindow { get; set; }
		public bool ContainsControls { get; set; }
		public bool CheckTitle { get; set; }
		public bool CheckClass { get; set; }
		public bool CheckHandle { get; set; }
		public string WindowParams { get; set; }
		public List<WindowControl> WindowControl { get; set; }

		public WindowTriggerConstruct()
		{
			TriggerType = TriggerType.Window;
			Title = string.Empty;
			Class = string.Empty;
			WindowParams = string.Empty;
			WindowControl = new List<WindowControl>();
		}
	}
}
