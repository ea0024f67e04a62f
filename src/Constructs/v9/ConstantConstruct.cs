/*
 * Serializable named value with a comment and with Enabled and Encrypted flags, derived from
 * ObjectConstruct. A new instance starts enabled and unencrypted, with an empty Value and Comment.
 */
using System;

namespace AutoMate.Constructs.v9
{
	[Serializable]
	public class ConstantConstruct : ObjectConstruct
	{
		public string Value { get; set; }
		public string Comment { get; set; }
		public bool Enabled { get; set; }
		public bool Encrypted { get; set; }

		public ConstantConstruct()
		{
			Type = ConstructType.Constant;
			Value = string.Empty;
			Comment = string.Empty;
			Enabled = true;
		}
	}
}
