using DataAccessBase;

namespace LISDataAccess.Entities.MeasureUnitEntities
{
	/// <summary>
	/// Unit of measure with names and a description.
	/// </summary>
	public interface IMeasureUnitDescription : IMeasureUnitName, IDescriptionEntity
	{
	}
}
