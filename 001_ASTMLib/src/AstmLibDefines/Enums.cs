/*
 * Returns, each as an Array, the values of the ProtocolPhysicalLayer and TcpIpMode enums and the
 * names of all encodings reported by Encoding.GetEncodings.
 */
using System;
using System.Linq;
using System.Text;
using DriverUtils.PhysicalLayer;
using DriverUtils.PhysicalLayer.TcpIP;

namespace AstmLibDefines
{
    public class Enums
    {
        public static Array PhysicalLayers
        {
            get { return Enum.GetValues(typeof(ProtocolPhysicalLayer)); }
        }

        public static Array TcpIpModes
        {
            get { return Enum.GetValues(typeof(TcpIpMode)); }
        }

        public static Array Encodings
        {
            get { return Encoding.GetEncodings().Select(o => o.Name).ToArray(); }
        }
    }
}
