using DataAccessBase;

namespace LISDataAccess.Entities.PersonEntities
{
	/// <summary>
	/// Full person record.
	/// </summary>
	public interface IPerson : IBasicEntity<long>
	{
	}
}
