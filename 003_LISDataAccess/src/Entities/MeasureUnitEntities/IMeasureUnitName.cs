/*
 * Named measure unit that also exposes a read-only system name.
 */
using DataAccessBase;

namespace LISDataAccess.Entities.MeasureUnitEntities
{
	public interface IMeasureUnitName : IMeasureUnit, INameEntity
	{
		string SystemName { get; }
	}
}
