namespace LISDataAccess.Entities.DriverManagerEntities
{
	/// <summary>
	/// Device (instrument).
	/// </summary>
	public interface IDevice
	{
	}
}
