/*
 * Names the transport kinds and requires each kind's settings to serialize as XML, validate
 * themselves and report their kind.
 */
using System.Xml.Serialization;

namespace DriverUtils.PhysicalLayer
{
    public enum ProtocolPhysicalLayer
    {
        TcpIp, ComPort, FileSystem, UsbHid,
    }

    public interface IHardwareSettings : IXmlSerializable
	{
		bool CheckSettings();
		ProtocolPhysicalLayer HardwareType { get; }
	}
}
