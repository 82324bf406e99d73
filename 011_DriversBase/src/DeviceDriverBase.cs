using System;
using System.Collections.Generic;
using DriverUtils;
using DriverUtils.PresentationLayer;
using DriverUtils.PhysicalLayer;

namespace DriversBase
{
    /// <summary>
    /// Base implementation for IDeviceDriver, that calls THostDriver and TDriverSettings generics for workflow
    /// </summary>
    /// <typeparam name="THostDriver">Host driver implementation, that gets access to physics layer (FTDI via LibFT, COM port, file, socket).</typeparam>
    /// <typeparam name="THostSettings">Settings class for host driver</typeparam>
    /// <typeparam name="TDriverSettings">Settings for device driver</typeparam>
    public abstract class DeviceDriverBase<THostDriver, THostSettings, TDriverSettings> : DeviceDriverBase
        where THostDriver : class, IHostDriver<THostSettings>, new()
        where THostSettings : DriverSettingsBase
    {
        /// <summary>
        /// Device physical layer driver
        /// </summary>
        protected THostDriver HostDriver { get; private set; }

        /// <summary>
        /// Device setup
        /// </summary>
        public TDriverSettings DriverSettings
        {
            // Plain cast of the object passed to Initialize; throws InvalidCastException if the
            // settings object is not a TDriverSettings, and yields null or default when Initialize
            // has not run yet.
            get { return (TDriverSettings)Settings; }
        }

        /// <summary>
        /// The host driver is created here, before Initialize supplies settings, so it exists but
        /// is neither initialized nor started until Start runs.
        /// </summary>
        protected DeviceDriverBase()
        {
            HostDriver = new THostDriver();
        }

        /// <summary>
        /// Stops the host driver only when it reports IsStarted, so calling Stop twice or before
        /// Start does nothing.
        /// </summary>
        public override void Stop()
        {
            if (HostDriver != null && HostDriver.IsStarted)
            {
                HostDriver.Stop();
            }
        }

        /// <summary>
        /// Unlike Stop, this does not check IsStarted, so the host driver's Stop must tolerate
        /// being called when it never started.
        /// </summary>
        public void Dispose()
        {
            if (HostDriver != null)
            {
                HostDriver.Stop();
            }
        }
    }

    /// <summary>
    /// Implementation for IDeviceDriver, that calls THostDriver and TDriverSettings generics for workflow
    /// </summary>
    /// <typeparam name="THostDriver">Host driver implementation, that gets access to physics layer (FTDI via LibFT, COM port, file, socket).</typeparam>
    /// <typeparam name="THostSettings">Settings class for host driver</typeparam>
    public abstract class DeviceDriverBase<THostDriver, THostSettings> : DeviceDriverBase<THostDriver, THostSettings, THostSettings>
        where THostDriver : class, IHostDriver<THostSettings>, new()
        where THostSettings : DriverSettingsBase
    {
        /// <summary>
        /// Here the driver settings and host settings are the same type, so DriverSettings goes
        /// straight to the host. Initialize must come before GetHardwareLevel and Start, since the
        /// host needs its settings before opening the hardware.
        /// </summary>
        public override void Start()
        {
            HostDriver.Initialize(DriverSettings);
            IHardwareLevel hw = DriverSettings.GetHardwareLevel();
            HostDriver.Start(hw, true);
        }
    }

    /// <summary>
    /// Implementation for IDeviceDriver, that calls THostDriver and TDriverSettings generics for workflow
    /// </summary>
    /// <typeparam name="THostDriver">Host driver implementation, that gets access to physics layer (FTDI via LibFT, COM port, file, socket).</typeparam>
    /// <typeparam name="THostSettings">Settings class for host driver</typeparam>
    /// <typeparam name="TDriverSettings">Settings for device driver</typeparam>
    public abstract class DeviceDriverBaseEx<THostDriver, THostSettings, TDriverSettings> : DeviceDriverBase<THostDriver, THostSettings, TDriverSettings>
        where THostDriver : class, IHostDriver<THostSettings>, new()
        where THostSettings : DriverSettingsBase
        where TDriverSettings : IDriverSettings<THostSettings>
    {
        /// <summary>
        /// The driver settings wrap the host settings, so only the nested HostDriverSettings go to
        /// the host; the order of Initialize then Start is the same as in the two-parameter base.
        /// </summary>
        public override void Start()
        {
            HostDriver.Initialize(DriverSettings.HostDriverSettings);
            IHardwareLevel hw = DriverSettings.HostDriverSettings.GetHardwareLevel();
            HostDriver.Start(hw, true);
        }
    }

    /// <summary>
    /// Base for driver implementation, that can follow to IDeviceDriver contract and also can exchange with instruments, API, and other kinds of information sources
    /// </summary>
    public abstract class DeviceDriverBase : IDeviceDriver
    {
        /// <summary>
        /// Parameters, that define device and driver, to be set in driver setup
        /// </summary>
        protected object Settings;
        /// <summary>
        /// Callback handed in by Initialize for reporting results; stays null until Initialize
        /// runs.
        /// </summary>
        protected Action<IDeviceDriver, IEnumerable<DeviceDriverResult>> SaveResults;
        /// <summary>
        /// Callback handed in by Initialize for sending barcode or rack requests; stays null until
        /// Initialize runs.
        /// </summary>
        protected Action<IDeviceDriver, IEnumerable<DeviceDriverRequest>> GivemeDirectiveLines;
        /// <summary>
        /// Opaque value from the caller, kept only so the callbacks can tell which driver instance
        /// is reporting.
        /// </summary>
        private object _marker;
        public object Marker
        {
            get
            {
                return _marker;
            }
        }

        /// <summary>
        /// Generate proper messages to exchange with device
        /// </summary>
        /// <param name="dirLines">List of virtual test application, includes patients and tests</param>
        /// <param name="rackMode">Flag to use RackBarcode addressation system, or to send only SampleBarcode per samples</param>
        public virtual void Order(IEnumerable<DeviceDriverOrderLine> dirLines, bool rackMode)
        {

        }

        /// <summary>
        /// Restore data in device memory, that was removed due to system shutdown
        /// </summary>
        /// <param name="dirLines"></param>
        /// <param name="rackMode"></param>
        public virtual void RestoreOrdersOnStart(IEnumerable<DeviceDriverOrderLine> dirLines, bool rackMode)
        {

        }

        /// <summary>
        /// Every driver must implement this, while Order and RestoreOrdersOnStart default to doing
        /// nothing.
        /// </summary>
        public abstract void QueryResults(IEnumerable<DeviceDriverOrderLine> dirLines);

        /// <summary>
        /// Only stores its arguments; the work mode is not kept here, so a subclass that needs it
        /// must override this method. Must run before Start, because DriverSettings and the
        /// callbacks read these fields.
        /// </summary>
        public virtual void Initialize(
            object devicemarker,
            object devicesettings,
            DeviceWorkMode deviceworkMode,
            Action<IDeviceDriver, IEnumerable<DeviceDriverResult>> saveResultCallBack,
            Action<IDeviceDriver, IEnumerable<DeviceDriverRequest>> givemeDirectiveLinesCallBack)
        {
            _marker = devicemarker;
            Settings = devicesettings;
            SaveResults = saveResultCallBack;
            GivemeDirectiveLines = givemeDirectiveLinesCallBack;
        }

        public abstract void Start();

        public abstract void Stop();
    }
}
