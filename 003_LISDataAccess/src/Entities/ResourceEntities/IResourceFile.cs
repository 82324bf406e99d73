/*
 * Basic entity that wraps one settable Resource as its file.
 */
using DataAccessBase;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ResourceEntities
{
	public interface IResourceFile : IBasicEntity
	{
		Resource ResourceFile{ get; set; }
	}
}
