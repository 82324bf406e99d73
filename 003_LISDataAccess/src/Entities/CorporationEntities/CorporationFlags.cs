/*
 * Bit flags for a corporation; None is 0 and IsDealer is the lowest bit.
 */
using System;
namespace LISDataAccess.Entities.CorporationEntities
{
	[Flags]
	public enum CorporationFlags
	{
		None = 0,
		IsDealer = 0x0001
	}
}
