using DataAccessBase;

namespace LISDataAccess.Entities.RefCharacteristicEntities
{
	/// <summary>
	/// Reference characteristic.
	/// </summary>
	public interface IRefCharacteristic : IBasicEntity<long>
	{
	}
}
