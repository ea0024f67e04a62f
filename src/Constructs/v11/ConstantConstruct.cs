/*
 * Describes a named constant with its value, comment, usage kind and flags. A new instance is
 * enabled and unencrypted, with an empty comment and value.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class ConstantConstruct : ObjectConstruct
	{
		public string Comment { get; set; }
		public ConstantUsageType ConstantUsage { get; set; }
		public bool Enabled { get; set; }
		public bool Encrypted { get; set; }
		public string Value { get; set; }

		public ConstantConstruct()
		{
			Type = ConstructType.Constant;
			Comment = string.Empty;
			Value = string.Empty;
			Enabled = true;
		}
	}
}
