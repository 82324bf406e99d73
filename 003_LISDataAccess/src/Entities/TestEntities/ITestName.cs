using DataAccessBase;

namespace LISDataAccess.Entities.TestEntities
{
	/// <summary>
	/// Test with a name.
	/// </summary>
	public interface ITestName : INameEntity
	{
	}
}
