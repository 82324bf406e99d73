/*
 * Bit flags for a method; only AutoCompletionIsActive, with value 0x0001, is defined.
 */
using System;

namespace LISDataAccess.Entities.MethodEntities
{
	[Flags]
	public enum MethodFlags
	{
		AutoCompletionIsActive = 0x0001
	}
}
