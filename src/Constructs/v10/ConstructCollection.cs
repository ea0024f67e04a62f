/*
 * Untyped serializable list of constructs; items must be cast when read.
 */
using System;
using System.Collections;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class ConstructCollection : ArrayList
	{
	}
}
