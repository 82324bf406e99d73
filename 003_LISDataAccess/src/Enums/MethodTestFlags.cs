/*
 * Bit flags for a method test; only Computational, with value 0x0001, is defined.
 */
using System;

namespace LISDataAccess.Enums
{
	[Flags]
	public enum MethodTestFlags
	{
		Computational = 0x0001
	}
}
