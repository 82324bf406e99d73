using DataAccessBase;

namespace LISDataAccess.Entities.PersonEntities
{
	/// <summary>
	/// Person with the minimal description (name parts); PersonMini is its implementation.
	/// </summary>
	public interface IPersonMinimal : IBasicEntity<long>
	{
	}
}
