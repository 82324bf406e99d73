/*
 * Date grouping choice, not bit flags: ByYear is 3, which equals ByDay|ByMonth, so compare values
 * with ==.
 */
using System.ComponentModel;
using LISDataAccess.Converters;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
	[TypeConverter(typeof(GroupByDateKindEnumConverter))]
	public enum GroupByDateKind
	{
		None = 0x0000_0000,
		ByDay = 0x0000_0001,
		ByMonth = 0x0000_0002,
		ByYear = 0x0000_0003
	}
}
