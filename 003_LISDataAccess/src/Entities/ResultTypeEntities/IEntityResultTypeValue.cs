/*
 * Result type value tied to an entity through a read-only long IdEntity.
 */
using DataAccessBase;

namespace LISDataAccess.Entities.ResultTypeEntities
{
	public interface IEntityResultTypeValue : IResultTypeValue
	{
		 long IdEntity { get; }
	}
}
