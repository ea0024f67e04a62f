/*
 * Untyped list of constructs: a serializable ArrayList with no added members.
 */
using System;
using System.Collections;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class ConstructCollection : ArrayList
	{
	}
}
