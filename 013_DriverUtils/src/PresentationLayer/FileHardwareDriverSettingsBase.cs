/*
 * Driver settings for the file system transport. The constructor supplies a file system level and
 * its settings, and CheckSettings defers to those settings.
 */
using DriverUtils.PhysicalLayer;
using DriverUtils.PhysicalLayer.FileSystem;


using IHardwareSettings = DriverUtils.PhysicalLayer.IHardwareSettings;

namespace DriverUtils.PresentationLayer
{
	public class FileHardwareDriverSettingsBase : DriverSettingsBase
	{
		public FileHardwareDriverSettingsBase() : this(PhysicalLayerHelper.Factory)
		{}

		public FileHardwareDriverSettingsBase(ProtocolPhysicalLayerFactory physicalLayerFactory)
			: base(physicalLayerFactory)
		{
			HardwareLevel = new FileSystemHardwareLevel();
			HardwareSettings = new FileSystemHardwareSettings();
		}

		public override bool CheckSettings()
		{
			// Throws InvalidCastException if HardwareSettings has been replaced by another
			// settings type.
			return ((FileSystemHardwareSettings)HardwareSettings).CheckSettings();
		}
	}
}
