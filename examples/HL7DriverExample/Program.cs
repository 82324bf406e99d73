using System;
using System.Net.Sockets;
using System.Text;
using DriversBase;
using DriverUtils.PhysicalLayer;
using DriverUtils.PhysicalLayer.TcpIP;
using Examples;
using HL7Driver;
using HL7Lib;

namespace HL7DriverExample
{
    /// <summary>
    /// The smallest concrete HL7 driver: the HL7 host driver on the MLLP session protocol.
    /// </summary>
    public class ExampleHL7Driver : HL7Driver<HL7HostDriver<HL7SessionProtocol>>
    {
    }

    public class ExampleHL7Registration : HL7DriverRegistration<ExampleHL7Driver>
    {
        protected override DeviceWorkMode[] getAviailableWorkingModes()
        {
            return new[] { DeviceWorkMode.OnlySendResults, DeviceWorkMode.RequestByBarcode };
        }
    }

    /// <summary>
    /// Creates the driver through its registration as a TCP server on 127.0.0.1, lets a stand-in
    /// instrument send one ORU^R01, prints the ACK it gets and the results that reach the callback.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            var registration = new ExampleHL7Registration();
            var settings = (HL7DriverSettings)registration.CreateDefaultSettings();
            var hl7 = settings.HostDriverSettings;
            hl7.ApplicationId = "LIS";
            hl7.FacilityId = "HOSP";
            hl7.HardwareType = ProtocolPhysicalLayer.TcpIp;
            var tcp = (TcpIpHardwareSettings)hl7.HardwareSettings;
            tcp.Mode = TcpIpMode.Server;
            tcp.Port = ExampleHost.FreePort();
            Console.WriteLine("{0} listens on port {1}", registration.DefaultName, tcp.Port);
            return ExampleHost.Run(registration, settings,
                () => Console.WriteLine("ACK: {0}", SendOru(tcp.Port).Replace('\r', '\n').Trim()));
        }

        /// <summary>
        /// The instrument's part: one ORU^R01 in an MLLP block (VT ... FS CR), then the reply block
        /// is read and returned without its framing.
        /// </summary>
        static string SendOru(int port)
        {
            const string oru =
                "\x0BMSH|^~\\&|ANALYZER|LAB|LIS|HOSP|20240101120000||ORU^R01|MSG0001|P|2.3.1\r" +
                "PID|1||PAT001||TEST^PATIENT||19800101|M\r" +
                "OBR|1|S123|S123|GLU^Glucose|||20240101115500\r" +
                "OBX|1|NM|GLU^Glucose||5.4|mmol/L|3.9-6.1|N|||F\r\x1C\r";
            using (var client = new TcpClient("127.0.0.1", port))
            {
                var stream = client.GetStream();
                stream.ReadTimeout = 10000;
                var bytes = Encoding.ASCII.GetBytes(oru);
                stream.Write(bytes, 0, bytes.Length);
                var reply = new StringBuilder();
                int b;
                while ((b = stream.ReadByte()) >= 0 && b != 0x1C)
                    if (b != 0x0B)
                        reply.Append((char)b);
                return reply.ToString();
            }
        }
    }
}
