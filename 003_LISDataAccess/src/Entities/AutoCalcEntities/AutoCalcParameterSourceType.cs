/*
 * Bit flags naming where a parameter comes from; values combine with bitwise OR.
 */
using System;

namespace LISDataAccess.Entities.AutoCalcEntities
{
	[Flags]
	public enum AutoCalcParameterSourceType
	{
		TestResult = 0x0001,
		ReagentSeriesDependentVariable = 0x0002,
		Constant = 0x0004
	}
}
