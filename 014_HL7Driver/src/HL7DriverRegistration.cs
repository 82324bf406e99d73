/*
 * Describes the HL7 driver to the driver framework: a resource-based default name, two fixed
 * tests, no measurement units or enum values, request-by-barcode work mode and fresh
 * HL7DriverSettings as defaults. CheckSettings and ApplyOptions both cast their argument to
 * HL7DriverSettings and work on its host settings.
 */
using DriverUtils.PhysicalLayer;
using DriversBase;
using System.Collections.Generic;
using HL7Lib.Properties;

namespace HL7Driver
{
  public abstract class HL7DriverRegistration<THL7Driver> : DeviceDriverRegistrationBase<THL7Driver>
    where THL7Driver : DeviceDriverBase, new()
  {
    public override string DefaultName => Res.DefaultName;

    public override IEnumerable<DeviceDriverTest> DriverTests => new DeviceDriverTest[]
    {
      new DeviceDriverTest
      {
        // HL7Driver.ParceResult strips "^^^", so an OBX identifier "^^^01A" yields "01A", the code
        // listed here.
        Name = "Sodium (NA)",
        Code = "01A"
      },
      new DeviceDriverTest
      {
        Name = "Potassium (K)",
        Code = "01B"
      }
    };

    /// <summary>
    /// Empty arrays are returned rather than null, so callers can enumerate them without a null
    /// check.
    /// </summary>
    public override IEnumerable<DeviceDriverMU> DriverMU => new DeviceDriverMU[0];
    public override IEnumerable<DeviceDriverEnumValue> EnumValues => new DeviceDriverEnumValue[0];

    public override object CreateDefaultSettings()
    {
      return new HL7DriverSettings();
    }

    public override DeviceWorkMode DefaultWorkMode => DeviceWorkMode.RequestByBarcode;

    public override bool ExcludeComputationalTestMembersFromOrder => false;

    public override bool CheckSettings(object settings)
    {
      // A settings object of another type makes this cast throw InvalidCastException.
      var driverSettings = (HL7DriverSettings) settings;

      return driverSettings.HostDriverSettings.CheckSettings();
    }

    public override void ApplyOptions(object settings)
    {
      HL7DriverSettings driverSettings = (HL7DriverSettings) settings;
      // A new list is built on each call, replacing whatever layers were set before.
      var layers = new List<ProtocolPhysicalLayer>
      {
        ProtocolPhysicalLayer.ComPort,
        ProtocolPhysicalLayer.TcpIp,
        ProtocolPhysicalLayer.FileSystem
      };
      driverSettings.HostDriverSettings.PhysicalLayers = layers;

      var type = driverSettings.HostDriverSettings.HardwareType;
      driverSettings.HostDriverSettings.IsMoreThenOnePhysicalLayer = true;
    }
  }
}
