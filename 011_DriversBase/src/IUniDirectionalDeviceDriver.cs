namespace DriversBase
{
    /// <summary>
    /// Device driver contract with only output from device
    /// </summary>
    public interface IUniDirectionalDeviceDriver : IDeviceDriver
    {
    }
}
