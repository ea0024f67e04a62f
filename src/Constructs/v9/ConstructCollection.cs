/*
 * Empty serializable subclass of ArrayList, so it holds untyped objects that callers cast back to
 * construct types.
 */
using System;
using System.Collections;

namespace AutoMate.Constructs.v9
{
	[Serializable]
	public class ConstructCollection : ArrayList
	{
	}
}
