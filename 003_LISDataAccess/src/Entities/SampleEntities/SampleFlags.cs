/*
 * Sample bit flags; None is 0 and IsDifferentSamplingTime is the lowest bit.
 */
using System;

namespace LISDataAccess.Entities.SampleEntities
{
	[Flags]
	public enum SampleFlags
	{
		None = 0x0000,
		IsDifferentSamplingTime = 0x0001
	}
}
