using DataAccessBase;

namespace LISDataAccess.Entities.PreanaliticEntities
{
	/// <summary>
	/// Directive (order) record.
	/// </summary>
	public interface IDirectiveEntity : IBasicEntity<long>
	{
	}
}
