/*
 * Returns every TcpIpMode value, Server then Client, as an Array.
 */
using System;

namespace DriverUtils.PhysicalLayer.TcpIP
{
	public class TcpIpModes
	{
		public static Array Values
		{
			get { return Enum.GetValues(typeof(TcpIpMode)); }
		}
	}
}
