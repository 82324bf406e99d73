using DataAccessBase;

namespace LISDataAccess.Entities.TestEntities
{
	/// <summary>
	/// Test with a code.
	/// </summary>
	public interface ITestCode : ICodedEntity
	{
	}
}
