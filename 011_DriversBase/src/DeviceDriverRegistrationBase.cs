using System;
using System.Collections.Generic;

namespace DriversBase
{
    /// <summary>
    /// Base implementation of IDeviceDriverRegistration
    /// </summary>
    /// <typeparam name="T">Device driver base implementation tyte</typeparam>
    public abstract class DeviceDriverRegistrationBase<T> : IDeviceDriverRegistration
        where T : DeviceDriverBase, new()
    {
        /// <summary>
        /// Returns default driver name from resources of driver
        /// </summary>
        public abstract string DefaultName { get; }

        /// <summary>
        /// Returns default driver working mode
        /// </summary>
        public abstract DeviceWorkMode DefaultWorkMode { get; }


        /// <summary>
        /// should be the roots of computable membertests exclude from device
        /// </summary>
        public abstract bool ExcludeComputationalTestMembersFromOrder { get; }

        /// <summary>
        /// Method verifies passed settings object for class of driver settings
        /// </summary>
        /// <param name="settings">object to verify</param>
        /// <returns>true if COM settings is set correctrly</returns>
        public abstract bool CheckSettings(object settings);

        /// <summary>
        /// Built once on first read and cached afterwards; see AvailableWorkingModes.
        /// </summary>
        private DeviceWorkMode[] _availableWorkingModes;

        /// <summary>
        /// Must return a non-null array; the getter reads its Length without checking for null.
        /// </summary>
        protected abstract DeviceWorkMode[] getAviailableWorkingModes();

        /// <summary>
        /// If device has complicated schema of address methods, specifies this property
        /// </summary>
        public virtual DeviceAddressType AddressSystem { get { return DeviceAddressType.BySampleBarcode; } }

        /// <summary>
        /// Creates device driver, connected to IDeviceDriverRegistration
        /// </summary>
        /// <param name="marker">Data to filter device and communications</param>
        /// <param name="settings">Settings to drive operation</param>
        /// <param name="registerResults">Delegate to call for register test results</param>
        /// <param name="workMode">Working mode selected (or accepted by default)</param>
        /// <returns>Device driver objectThis method returns a driver for device, defines by this class</returns>
        public virtual IDeviceDriver CreateDeviceDriver(
            object marker,
            object settings,
            DeviceWorkMode workMode,
            Action<IDeviceDriver, IEnumerable<DeviceDriverResult>> registerResults,
            Action<IDeviceDriver, IEnumerable<DeviceDriverRequest>> getDirectiveLines
            )
        {
            // Each call builds a fresh driver via the parameterless constructor, so one
            // registration can create several independent drivers.
            T result = new T();
            result.Initialize(marker, settings, workMode, registerResults, getDirectiveLines);
            return result;
        }

        public virtual IEnumerable<DeviceDriverTest> DriverTests
        {
            get
            {
                // Defaults return empty arrays instead of null, so callers can enumerate without a
                // null check.
                return new DeviceDriverTest[0];
            }
        }

        public virtual IEnumerable<DeviceDriverMU> DriverMU
        {
            get
            {
                return new DeviceDriverMU[0];
            }
        }

        public virtual IEnumerable<DeviceDriverEnumValue> EnumValues
        {
            get
            {
                return new DeviceDriverEnumValue[0];
            }
        }

        public virtual bool Translit { get { return true; } }
        public virtual bool CanAddTests { get { return true; } }
        public virtual bool CanAddMU { get { return true; } }
        public virtual bool CanAddEnum { get { return true; } }

        /// <summary>
        /// Disabled is always appended last. Example: if getAviailableWorkingModes returns
        /// {OnlySendResults}, the result is {OnlySendResults, Disabled}. The array is cached and
        /// shared, so callers must not change it.
        /// </summary>
        public DeviceWorkMode[] AvailableWorkingModes
        {
            get
            {
                if (_availableWorkingModes == null)
                {
                    DeviceWorkMode[] x = getAviailableWorkingModes();
                    _availableWorkingModes = new DeviceWorkMode[x.Length + 1];
                    x.CopyTo(_availableWorkingModes, 0);
                    _availableWorkingModes[x.Length] = DeviceWorkMode.Disabled;
                }
                return _availableWorkingModes;
            }
        }

        /// <summary>
        /// Null means the driver has no default test settings.
        /// </summary>
        public virtual object DefaultTestSettings
        {
            get { return null; }
        }

        public virtual void ApplyOptions(object settings)
        {

        }

        /// <summary>
        /// Creates instance of IDeviceDriverSettings, as default settings for driver instance
        /// </summary>
        /// <returns>New instance of default setup</returns>
        public abstract object CreateDefaultSettings();
    }
}
