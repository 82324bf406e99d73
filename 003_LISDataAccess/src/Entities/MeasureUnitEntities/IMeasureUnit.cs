using DataAccessBase;

namespace LISDataAccess.Entities.MeasureUnitEntities
{
	/// <summary>
	/// Unit of measure, known by its Id; MeasureUnitId is its minimal form.
	/// </summary>
	public interface IMeasureUnit : IBasicEntity<long>
	{
	}
}
