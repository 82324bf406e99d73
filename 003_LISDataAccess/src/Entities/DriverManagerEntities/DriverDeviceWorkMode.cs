/*
 * Work modes: DeviceOrder (0, the default), SystemOrder or Disabled.
 */
namespace LISDataAccess.Entities.DriverManagerEntities
{
	public enum DriverDeviceWorkMode
	{
		DeviceOrder,
		SystemOrder,
		Disabled
	}
}
