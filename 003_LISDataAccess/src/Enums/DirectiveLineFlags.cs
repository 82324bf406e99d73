using System;

namespace LISDataAccess.Enums
{
	/// <summary>
	/// Combinable line bits; there is no None member, so an empty set is 0.
	/// </summary>
	[Flags]
	public enum DirectiveLineFlags
	{
		WasApproved = 0x0001,
		IsHighlighted =  0x0002,
		IsExportedForCustom = 0x0004
	}
}
