using DataAccessBase;

namespace LISDataAccess.Entities.BiomaterialTypeEntities
{
	/// <summary>
	/// Biomaterial type keyed by long.
	/// </summary>
	public interface IBiomaterialTypeEx : IBiomaterialType, IBasicEntity<long>
	{
	}
}
