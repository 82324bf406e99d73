/*
 * Reject reason entity: keyed by long, named, and carrying a settable integer Order.
 */
using DataAccessBase;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.AnaliticEntities
{
	/// <summary>
	/// Базовий інтерфейс
	/// </summary>
	public interface IRejectReason : IBasicEntity<long>, INameEntity
	{
		int Order { get; set; }
	}
}
