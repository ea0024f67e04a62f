/*
 * Describes one control in a window by name, class, value, type and position, with a Check flag
 * paired with each attribute. CheckPosition covers both Xpos and Ypos. The strings start empty and
 * the flags false.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class WindowControl
	{
		public string Name { get; set; }
		public string Class { get; set; }
		public string Value { get; set; }
		public string Type { get; set; }
		public int Xpos { get; set; }
		public int Ypos { get; set; }
		public bool CheckName { get; set; }
		public bool CheckClass { get; set; }
		public bool CheckValue { get; set; }
		public bool CheckType { get; set; }
		public bool CheckPosition { get; set; }

		public WindowControl()
		{
			Name = string.Empty;
			Class = string.Empty;
			Value = string.Empty;
			Type = string.Empty;
		}
	}
}
