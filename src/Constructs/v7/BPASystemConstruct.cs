/*
 * Holds only a schema version number, which is zero until set.
 */
using System;

namespace AutoMate.Constructs.v7
{
	[Serializable]
	public class BPASystemConstruct
	{
		public int SchemaVersion { get; set; }
	}
}
