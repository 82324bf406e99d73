using DataAccessBase;

namespace LISDataAccess.Entities.TestEntities
{
	/// <summary>
	/// Test record.
	/// </summary>
	public interface ITest : IBasicEntity<long>
	{
	}
}
