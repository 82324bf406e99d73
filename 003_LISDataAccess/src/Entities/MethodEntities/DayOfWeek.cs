/*
 * Day bit flags with Sunday as the lowest bit; for example, Monday|Friday gives 0x22.
 */
using System;

namespace LISDataAccess.Entities.MethodEntities
{
	[Flags]
	public enum DayOfWeek
	{
		Sunday = 0x0001,
		Monday = 0x0002,
		Tuesday = 0x0004,
		Wednesday = 0x0008,
		Thursday = 0x0010,
		Friday = 0x0020,
		Saturday = 0x0040
	}
}
