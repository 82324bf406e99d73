/*
 * Driver settings for the serial transport, filling in a serial level and serial settings. The
 * protected constructor lets subclasses pass another factory.
 */
using DriverUtils.PhysicalLayer;
using DriverUtils.PhysicalLayer.Serial;


using IHardwareSettings = DriverUtils.PhysicalLayer.IHardwareSettings;

namespace DriverUtils.PresentationLayer
{
	public class SerialHardwareDriverSettingsBase : DriverSettingsBase
	{
		public SerialHardwareDriverSettingsBase() : this(PhysicalLayerHelper.Factory)
		{}

		protected SerialHardwareDriverSettingsBase(ProtocolPhysicalLayerFactory physicalLayerFactory)
			: base(physicalLayerFactory)
		{
			HardwareLevel = new SerialHardwareLevel();
			HardwareSettings = new SerialHardwareSettings();
		}

		public override bool CheckSettings()
		{
			// The cast fails with InvalidCastException if HardwareSettings holds another settings
			// type.
			return ((SerialHardwareSettings)HardwareSettings).CheckSettings();
		}
	}
}
