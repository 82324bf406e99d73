/*
 * Holds one shared factory and fills it once, in the static constructor, with the serial, TCP/IP,
 * file system and USB HID levels, so every caller of Factory sees all four registered.
 */
namespace DriverUtils.PhysicalLayer
{
	public class PhysicalLayerHelper
	{
		private static readonly ProtocolPhysicalLayerFactory PhysicalLayerFactory;
		public static ProtocolPhysicalLayerFactory Factory => PhysicalLayerFactory;

		static PhysicalLayerHelper()
		{
			PhysicalLayerFactory = new ProtocolPhysicalLayerFactory();
			Serial.SerialHardwareLevel.Register(Factory);
			TcpIP.TcpIpHardwareLevel.Register(Factory);
			FileSystem.FileSystemHardwareLevel.Register(Factory);
			UsbHid.UsbHidHardwareLevel.Register(Factory);
		}
	}
}
