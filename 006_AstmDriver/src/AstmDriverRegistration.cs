/*
 * Registers an ASTM device driver with the host program, taking its name, tests, units, work modes
 * and field mapping from the driver's embedded AstmConfig.xml. It creates default settings, limits
 * the physical layers to a COM port or TCP/IP, checks settings, and creates driver instances.
 * After it creates a driver, it sets the driver's five ASTM field properties from the user's
 * customization when enabled and otherwise from the config, and then logs them.
 */
using System;
using System.Collections.Generic;
using AstmLib;
using AstmLib.Records;
using CommonLib;
using DriversBase;
using System.Linq;
using DriverUtils;
using System.Text;
using DriverUtils.PhysicalLayer;

namespace AstmDriver
{
    public abstract class AstmDriverRegistration<TASTMDeviceDriver> : AstmDriverRegistration<TASTMDeviceDriver, AstmDriverSettings>
        where TASTMDeviceDriver : DeviceDriverBase, new()
    {
    }

    public abstract class AstmDriverRegistration<TASTMDeviceDriver, TAstmDriverSettings> : DeviceDriverRegistrationBase<TASTMDeviceDriver>
        where TASTMDeviceDriver : DeviceDriverBase, new()
        where TAstmDriverSettings : AstmDriverSettings, new()
    {
        /// <summary>
        /// Loaded once per registration instance from the driver type's assembly; every property
        /// below reads it, so the driver type needs an embedded AstmConfig.xml.
        /// </summary>
        readonly AstmDriverConfig _cfg = AstmDriverConfig.Initialize(typeof(TASTMDeviceDriver));

        AstmDriverConfig Config { get { return _cfg; } }

        public override string DefaultName { get { return Config.Name; } }
        public override IEnumerable<DeviceDriverTest> DriverTests { get { return Config.Tests; } }
        public override IEnumerable<DeviceDriverMU> DriverMU { get { return Config.MeasureUnits; } }
        public override IEnumerable<DeviceDriverEnumValue> EnumValues { get { return Config.EnumerableValues; } }
        public override bool Translit { get { return Config.Translit; } }
        public override bool CanAddTests { get { return Config.CanAddTests; } }
        public override bool CanAddMU { get { return Config.CanAddMU; } }
        public override bool CanAddEnum { get { return Config.CanAddEnum; } }
        /// <summary>
        /// Copies the configured modes into a new array on each call.
        /// </summary>
        protected override DeviceWorkMode[] getAviailableWorkingModes() { return Config.AvailableWorkingModes.ToArray(); }

        /// <summary>
        /// Returns the settings type's parameterless instance, which builds host settings with the
        /// default physical layer factory.
        /// </summary>
        public override object CreateDefaultSettings()
        {
            return new TAstmDriverSettings();
        }

        /// <summary>
        /// Overwrites any stored physical layer list with the fixed ones, and resets an unsupported
        /// hardware type to the first entry, ComPort (RS-232 or a USB COM port).
        /// </summary>
        public override void ApplyOptions(object settings)
        {
            var s = (TAstmDriverSettings) settings;
            var availablePhysicalLayers = new List<ProtocolPhysicalLayer>
                {
                    ProtocolPhysicalLayer.ComPort,
                    ProtocolPhysicalLayer.TcpIp
                };
            s.HostDriverSettings.PhysicalLayers = availablePhysicalLayers;
            if (availablePhysicalLayers.Count > 0)
            {
                if (!availablePhysicalLayers.Contains(s.HostDriverSettings.HardwareType))
                {
                    s.HostDriverSettings.HardwareType = availablePhysicalLayers[0];
                }

                // With the two fixed layers this flag is true.
                s.HostDriverSettings.IsMoreThenOnePhysicalLayer = availablePhysicalLayers.Count > 1;
            }
        }

        public override DeviceWorkMode DefaultWorkMode { get { return Config.DefaultWorkMode; } }

        public override bool ExcludeComputationalTestMembersFromOrder { get { return Config.ExcludeComputationalTestMembersFromOrder; } }

        /// <summary>
        /// Fails for null or for objects that are not AstmDriverSettings, and otherwise defers to
        /// the host settings' own check.
        /// </summary>
        public override bool CheckSettings(object settings)
        {
            var opt = settings as AstmDriverSettings;
            return opt != null && opt.HostDriverSettings.CheckSettings();
        }

        /// <summary>
        /// Lets the base create the driver, then sets the field mapping before returning it, so the
        /// driver's result and order handling use these fields.
        /// </summary>
        public override IDeviceDriver CreateDeviceDriver(object marker, object settings, DeviceWorkMode workMode, Action<IDeviceDriver, IEnumerable<DeviceDriverResult>> registerResults, Action<IDeviceDriver, IEnumerable<DeviceDriverRequest>> getDirectiveLines)
        {
            // The cast compiles for any driver type but throws at run time unless the driver
            // implements IAstmDriverBase for this settings type.
            var driver = (IAstmDriverBase<TAstmDriverSettings>)base.CreateDeviceDriver(marker, settings, workMode, registerResults, getDirectiveLines);
            // The customization and the config are the two sources, chosen as a whole; the two are
            // never mixed field by field.
            if (driver.DriverSettings.IsCustomAstmFields)
            {
                driver.PatientIDField = driver.DriverSettings.AstmFieldsCustomization.PatientIDField;
                driver.BiomaterialIDField = driver.DriverSettings.AstmFieldsCustomization.BiomaterialIDField;
                driver.SpecimenIDField = driver.DriverSettings.AstmFieldsCustomization.SpecimenIDField;
                driver.AdditionalOrderDataField = driver.DriverSettings.AstmFieldsCustomization.AdditionalOrderDataField;
                driver.AdditionalPatientDataField = driver.DriverSettings.AstmFieldsCustomization.AdditionalPatientDataField;
            }
            else
            {
                driver.PatientIDField = Config.PatientIDField;
                driver.BiomaterialIDField = Config.BiomaterialIDField;
                driver.SpecimenIDField = Config.SpecimenIDField;
                driver.AdditionalOrderDataField = Config.AdditionalOrderDataField;
                driver.AdditionalPatientDataField = Config.AdditionalPatientDataField;
            }

            // Logs the resulting mapping at debug level, one property per line, after a leading
            // blank line.
            var sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendFormat("astmDriver.PatientIDField = {0}", driver.PatientIDField).AppendLine();
            sb.AppendFormat("astmDriver.BiomaterialIDField = {0}", driver.BiomaterialIDField).AppendLine();
            sb.AppendFormat("astmDriver.SpecimenIDField = {0}", driver.SpecimenIDField).AppendLine();
            sb.AppendFormat("astmDriver.AdditionalOrderDataField = {0}", driver.AdditionalOrderDataField).AppendLine();
            sb.AppendFormat("astmDriver.AdditionalPatientDataField = {0}", driver.AdditionalPatientDataField).AppendLine();
            ApplicationLogger.Debug(sb.ToString());

            return driver;
        }
    }
}
