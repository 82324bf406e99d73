using System;
using System.Net.Sockets;
using System.Text;
using ASTMLib;
using AstmLib;
using AstmDriver;
using DriverUtils.PhysicalLayer;
using DriverUtils.PhysicalLayer.TcpIP;
using Examples;

namespace AstmDriverExample
{
    /// <summary>
    /// The smallest concrete ASTM driver: the ASTM host driver on the standard session protocol.
    /// Its name, tests and modes come from AstmConfig.xml, embedded in this namespace.
    /// </summary>
    public class ExampleAstmDriver : AstmDriverBase<AstmHostDriver<AstmSessionProtocol>>
    {
    }

    public class ExampleAstmRegistration : AstmDriverRegistration<ExampleAstmDriver>
    {
    }

    /// <summary>
    /// Creates the driver through its registration as a TCP server on 127.0.0.1, lets a stand-in
    /// instrument send one result and prints the results that reach the callback.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            var registration = new ExampleAstmRegistration();
            var settings = (AstmDriverSettings)registration.CreateDefaultSettings();
            var astm = settings.HostDriverSettings;
            astm.SenderId = "LIS";
            astm.ReceiverId = "ANALYZER";
            astm.AccessPassword = "PWD";
            astm.HardwareType = ProtocolPhysicalLayer.TcpIp;
            var tcp = (TcpIpHardwareSettings)astm.HardwareSettings;
            tcp.Mode = TcpIpMode.Server;
            tcp.Port = ExampleHost.FreePort();
            Console.WriteLine("{0} listens on port {1}", registration.DefaultName, tcp.Port);
            return ExampleHost.Run(registration, settings, () => SendResults(tcp.Port));
        }

        /// <summary>
        /// The instrument's part (ASTM E1381): ENQ, one frame per record, EOT; the driver answers
        /// ENQ and every frame with ACK.
        /// </summary>
        static void SendResults(int port)
        {
            string[] records =
            {
                @"H|\^&||PWD|ANALYZER|||||LIS||P|1|20240101120000" + "\r",
                "P|1||PAT001||TEST^PATIENT||19800101|M\r",
                "O|1|S123||^^^GLU|R||||||||||||||||||||F\r",
                "R|1|^^^GLU|5.4|mmol/L|3.9-6.1|N||F||||20240101115900\r",
                "L|1|N\r"
            };
            using (var client = new TcpClient("127.0.0.1", port))
            {
                var stream = client.GetStream();
                stream.ReadTimeout = 10000;
                SendAndWaitAck(stream, "\x05");
                foreach (var frame in AstmFrameMessage.MakeFrames(records, true, Encoding.ASCII))
                    SendAndWaitAck(stream, frame);
                stream.WriteByte(0x04);
            }
        }

        static void SendAndWaitAck(NetworkStream stream, string data)
        {
            var bytes = Encoding.ASCII.GetBytes(data);
            stream.Write(bytes, 0, bytes.Length);
            if (stream.ReadByte() != 0x06)
                throw new InvalidOperationException("The driver did not acknowledge");
        }
    }
}
