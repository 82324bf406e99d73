using DataAccessBase;

namespace LISDataAccess.Entities.SampleEntities
{
	/// <summary>
	/// Sample record.
	/// </summary>
	public interface ISample : IBasicEntity<long>
	{
	}
}
