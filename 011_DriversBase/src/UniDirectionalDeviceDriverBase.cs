using DriverUtils;
using DriverUtils.PresentationLayer;

namespace DriversBase
{
    /// <summary>
    /// Base implementation for IDeviceDriver, that supports only results handling
    /// </summary>
    /// <typeparam name="THostDriver">Host driver implementation, that gets access to physics layer (FTDI via LibFT, COM port, file, socket).</typeparam>
    /// <typeparam name="THostSettings">Settings class for host driver</typeparam>
    public abstract class UniDirectionalDeviceDriverBase<THostDriver, THostSettings> : DeviceDriverBase<THostDriver, THostSettings>, IUniDirectionalDeviceDriver
        where THostDriver : class, IHostDriver<THostSettings>, new()
        where THostSettings : DriverSettingsBase
    {
    }

    /// <summary>
    /// Base implementation for IDeviceDriver, that supports only results handling
    /// </summary>
    /// <typeparam name="THostDriver">Host driver implementation, that gets access to physics layer (FTDI via LibFT, COM port, file, socket).</typeparam>
    /// <typeparam name="THostSettings">Settings class for host driver</typeparam>
    /// <typeparam name="TDriverSettings">Settings for device driver</typeparam>
    public abstract class UniDirectionalDeviceDriverBase<THostDriver, THostSettings, TDriverSettings> : DeviceDriverBase<THostDriver, THostSettings, TDriverSettings>, IUniDirectionalDeviceDriver
        where THostDriver : class, IHostDriver<THostSettings>, new()
        where THostSettings : DriverSettingsBase
    {
    }

    /// <summary>
    /// Base implementation for IDeviceDriver, that supports only results handling
    /// </summary>
    /// <typeparam name="THostDriver">Host driver implementation, that gets access to physics layer (FTDI via LibFT, COM port, file, socket).</typeparam>
    /// <typeparam name="THostSettings">Settings class for host driver</typeparam>
    /// <typeparam name="TDriverSettings">Settings for device driver</typeparam>
    public abstract class UniDirectionalDeviceDriverBaseEx<THostDriver, THostSettings, TDriverSettings> : DeviceDriverBaseEx<THostDriver, THostSettings, TDriverSettings>, IUniDirectionalDeviceDriver
        where THostDriver : class, IHostDriver<THostSettings>, new()
        where THostSettings : DriverSettingsBase
        where TDriverSettings : IDriverSettings<THostSettings>
    {
    }

    /// <summary>
    /// Base driver implementation for uni-directional device
    /// </summary>
    /// <typeparam name="T">Driver implementation type</typeparam>
    public abstract class UniDirectionalDeviceDriverRegistrationBase<T> : DeviceDriverRegistrationBase<T>
        where T : DeviceDriverBase, IUniDirectionalDeviceDriver, new()
    {
        /// <summary>
        /// Only one mode is offered; AvailableWorkingModes adds Disabled, giving {OnlySendResults,
        /// Disabled}.
        /// </summary>
        protected override DeviceWorkMode[] getAviailableWorkingModes()
        {
            return new DeviceWorkMode[] { DeviceWorkMode.OnlySendResults };
        }

        /// <summary>
        /// Only send results
        /// </summary>
        public override DeviceWorkMode DefaultWorkMode
        {
            // Must be one of the available modes, and it is.
            get { return DeviceWorkMode.OnlySendResults; }
        }
    }
}
