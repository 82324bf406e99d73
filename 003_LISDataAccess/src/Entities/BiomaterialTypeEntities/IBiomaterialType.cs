/*
 * Basic entity with a settable flag telling whether it has children.
 */
using DataAccessBase;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.BiomaterialTypeEntities
{
	public interface IBiomaterialType : IBasicEntity
	{
		bool HasChildren { get; set; }
	}
}
