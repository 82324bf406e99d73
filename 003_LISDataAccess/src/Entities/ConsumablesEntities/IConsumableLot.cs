using DataAccessBase;

namespace LISDataAccess.Entities.ConsumablesEntities
{
	/// <summary>
	/// Lot of consumables.
	/// </summary>
	public interface IConsumableLot : IBasicEntity<long>
	{
	}
}
