/*
 * Builds one shared physical-layer factory the first time the class is used and registers the
 * serial, TCP/IP, file-system and USB HID hardware levels with it.
 */
using DriverUtils.PhysicalLayer;
using DriverUtils.PhysicalLayer.FileSystem;
using DriverUtils.PhysicalLayer.Serial;
using DriverUtils.PhysicalLayer.TcpIP;
using DriverUtils.PhysicalLayer.UsbHid;

namespace AstmDriver
{
	public class PhysicalLayerHelper
	{
		private static readonly ProtocolPhysicalLayerFactory PhysicalLayerFactory;

		public static ProtocolPhysicalLayerFactory Factory => PhysicalLayerFactory;

		static PhysicalLayerHelper()
		{
			PhysicalLayerFactory = new ProtocolPhysicalLayerFactory();

			// Registration runs inside the static constructor, so it is done before any caller can
			// read Factory.
			SerialHardwareLevel.Register(Factory);
			TcpIpHardwareLevel.Register(Factory);
			FileSystemHardwareLevel.Register(Factory);
			UsbHidHardwareLevel.Register(Factory);
		}
	}
}
