/*
 * Describes a variable: numeric data and variable type codes, initial and current values, a
 * description, and private and parameter flags. The three strings start empty.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class VariableConstruct : ObjectConstruct
	{
		public int DataType { get; set; }
		public int VariableType { get; set; }
		public string InitalValue { get; set; }
		public string CurrentValue { get; set; }
		public string Description { get; set; }
		public bool Private { get; set; }
		public bool Parameter { get; set; }

		public VariableConstruct()
		{
			Type = ConstructType.Variable;
			InitalValue = string.Empty;
			CurrentValue = string.Empty;
			Description = string.Empty;
		}
	}
}
