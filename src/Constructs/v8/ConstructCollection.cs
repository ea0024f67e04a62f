/*
 * Untyped serializable ArrayList of constructs with no added members.
 */
using System;
using System.Collections;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class ConstructCollection : ArrayList
	{
	}
}
