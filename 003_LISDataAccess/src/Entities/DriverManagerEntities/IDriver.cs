using DataAccessBase;

namespace LISDataAccess.Entities.DriverManagerEntities
{
	/// <summary>
	/// Instrument driver.
	/// </summary>
	public interface IDriver : IBasicEntity<long>
	{
	}
}
