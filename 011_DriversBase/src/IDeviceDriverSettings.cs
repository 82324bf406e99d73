namespace DriversBase
{
    /// <summary>
    /// Base interface to device driver configuration
    /// </summary>
    public interface IDeviceDriverSettings
    {
        /// <summary>
        /// Gets TEST test usages, imported from devices
        /// </summary>
        void Initialize(DriverTestsConfiguration testsConfiguration);
    }
}
