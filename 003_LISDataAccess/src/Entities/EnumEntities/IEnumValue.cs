/*
 * Basic entity that exposes a read-only system name string.
 */
using DataAccessBase;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.EnumEntities
{
	public interface IEnumValue : IBasicEntity
	{
		string SystemName { get; }
	}
}
