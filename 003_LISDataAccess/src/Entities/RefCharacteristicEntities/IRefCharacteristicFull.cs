namespace LISDataAccess.Entities.RefCharacteristicEntities
{
	/// <summary>
	/// Reference characteristic with all its data.
	/// </summary>
	public interface IRefCharacteristicFull : IRefCharacteristic
	{
	}
}
