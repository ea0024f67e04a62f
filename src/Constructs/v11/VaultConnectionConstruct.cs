/*
 * Vault connection construct that adds no fields; only its type is set.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class VaultConnectionConstruct : ObjectConstruct
	{
		public VaultConnectionConstruct()
		{
			Type = ConstructType.VaultConnection;
		}
	}
}
