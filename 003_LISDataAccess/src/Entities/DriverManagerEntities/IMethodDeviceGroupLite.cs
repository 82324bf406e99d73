namespace LISDataAccess.Entities.DriverManagerEntities
{
	/// <summary>
	/// Method group of a device, light form.
	/// </summary>
	public interface IMethodDeviceGroupLite
	{
	}
}
