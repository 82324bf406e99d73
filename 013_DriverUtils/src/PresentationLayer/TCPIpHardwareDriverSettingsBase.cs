/*
 * Driver settings for the TCP/IP transport. The constructor goes through the base default
 * constructor, so the shared factory is used, and fills in a TCP/IP level and settings.
 */
using DriverUtils.PhysicalLayer;
using DriverUtils.PhysicalLayer.TcpIP;


using IHardwareSettings = DriverUtils.PhysicalLayer.IHardwareSettings;

namespace DriverUtils.PresentationLayer
{
	public class TCPIpHardwareDriverSettingsBase : DriverSettingsBase
	{
		public TCPIpHardwareDriverSettingsBase()
		{
			HardwareLevel = new TcpIpHardwareLevel();
			HardwareSettings = new TcpIpHardwareSettings();
		}

		public override bool CheckSettings()
		{
			return ((TcpIpHardwareSettings)HardwareSettings).CheckSettings();
		}
	}
}
