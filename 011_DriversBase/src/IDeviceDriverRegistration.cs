using System;
using System.Collections.Generic;

namespace DriversBase
{
    /// <summary>
    /// Device driver registration contract
    /// </summary>
    public interface IDeviceDriverRegistration
    {
        /// <summary>
        /// Default name of device driver
        /// </summary>
        string DefaultName { get; }

        /// <summary>
        /// Returns tests, that can be predefined by this driver. 
        /// Results recived by this driver will be linked with all test values, listed in this property.
        /// If driver want to register results for some tests it is not defined for itself, it should use generic tests.
        /// </summary>
        IEnumerable<DeviceDriverTest> DriverTests { get; }

        /// <summary>
        /// Returns MU, that can be predefined by this driver. 
        /// Results recived by this driver will be linked with all test values, listed in this property.
        /// If driver want to register results for some tests it is not defined for itself, it should use generic tests.
        /// </summary>
        IEnumerable<DeviceDriverMU> DriverMU { get; }

        /// <summary>
        /// Returns enumvalues, that can be predefined by this driver. 
        /// Results recived by this driver will be linked with all test values, listed in this property.
        /// If driver want to register results for some tests it is not defined for itself, it should use generic tests.
        /// </summary>
        IEnumerable<DeviceDriverEnumValue> EnumValues { get; }

        /// <summary>
        /// The base registration returns true by default.
        /// </summary>
        bool Translit { get; }

        bool CanAddTests { get; }
        bool CanAddMU { get; }
        bool CanAddEnum { get; }

        /// <summary>
        /// The base registration always puts Disabled at the end of this array.
        /// </summary>
        DeviceWorkMode[] AvailableWorkingModes { get; }

        /// <summary>
        /// Creates instance of IDeviceDriverSettings, as default settings for driver instance
        /// </summary>
        /// <returns>New instance of default setup</returns>
        object CreateDefaultSettings();

        /// <summary>
        /// May be null when the driver has no default test settings.
        /// </summary>
        object DefaultTestSettings { get; }

        /// <summary>
        /// Returns default driver working mode
        /// </summary>
        DeviceWorkMode DefaultWorkMode { get; }

        /// <summary>
        /// When true, the computed parents of member tests are left out of orders sent to the
        /// device.
        /// </summary>
        bool ExcludeComputationalTestMembersFromOrder { get; }

        /// <summary>
        /// Method verifies passed settings object for class of driver settings
        /// </summary>
        /// <param name="settings">object to verify</param>
        /// <returns>true if COM settings is set correctrly</returns>
        bool CheckSettings(object settings);

        /// <summary>
        /// If device has complicated schema of address methods, specifies this property
        /// </summary>
        DeviceAddressType AddressSystem { get; }

        /// <summary>
        /// Creates device driver, connected to IDeviceDriverRegistration
        /// </summary>
        /// <param name="devicedata">Data to filter device and communications</param>
        /// <param name="settings">Settings to drive operation</param>
        /// <param name="registerResults">Delegate to call for register test results</param>
        /// <param name="workMode">Working mode selected (or accepted by default)</param>
        /// <returns>Device driver objectThis method returns a driver for device, defines by this class</returns>
        IDeviceDriver CreateDeviceDriver(
            object devicedata,
            object settings,
            DeviceWorkMode workMode,
            Action<IDeviceDriver, IEnumerable<DeviceDriverResult>> registerResults,
            Action<IDeviceDriver,  IEnumerable<DeviceDriverRequest>> getDirectiveLines
            );

        /// <summary>
        /// Callback to apply options that have changed in the device's options
        /// </summary>
        /// <param name="settings">Device driver setting</param>
        void ApplyOptions(object settings);
    }
}
