/*
 * Runs an HL7 driver end to end over MLLP on the loopback interface. The registration builds the
 * driver from XML settings that make it a TCP server on a free port, and the test connects as the
 * instrument, sends message blocks and reads back the acknowledgements. Results and requests the
 * driver passes to its callbacks are queued in blocking collections. The tests take from these
 * with a timeout, so work done on the driver's own threads can be awaited.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Xml.Serialization;
using DriversBase;
using HL7Driver;
using HL7Lib;
using Xunit;

namespace Tests.HL7Driver
{
    /// <summary>
    /// A concrete driver as a driver author writes it.
    /// </summary>
    public class TestHL7Driver : HL7Driver<HL7HostDriver<HL7SessionProtocol>>
    {
    }

    public class TestHL7Registration : HL7DriverRegistration<TestHL7Driver>
    {
        /// <summary>
        /// The only work mode this registration offers.
        /// </summary>
        protected override DeviceWorkMode[] getAviailableWorkingModes()
        {
            return new[] { DeviceWorkMode.RequestByBarcode };
        }
    }

    /// <summary>
    /// The driver joined as the driver manager joins it: settings from XML text, the registration's
    /// CreateDeviceDriver, Start; the test plays the instrument with MLLP over TCP on 127.0.0.1.
    /// </summary>
    public class HL7DriverTests : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Filled from the driver's callbacks: each save adds one array, and each request is added
        /// as its own item.
        /// </summary>
        private readonly BlockingCollection<DeviceDriverResult[]> _saves = new BlockingCollection<DeviceDriverResult[]>();
        private readonly BlockingCollection<DeviceDriverRequest> _requests = new BlockingCollection<DeviceDriverRequest>();
        private readonly IDeviceDriver _driver;
        private readonly TcpClient _instrument;

        public HL7DriverTests()
        {
            // The HL7 protocol logs through the logger a program installs at start-up.
            Tests.DriverUtils.Wait.EnsureLogger();
            var registration = new TestHL7Registration();
            int port = Tests.DriverUtils.Wait.FreePort();
            // Mode Server on the free port makes the driver listen, so Start must run before the
            // instrument connects below.
            string xml = "<HL7DriverSettings ApplicationId=\"LIS\" FacilityId=\"HOSP\" Encoding=\"\">" +
                         "<HardwareSettings HardwareType=\"TcpIp\" Mode=\"Server\" Host=\"\" Port=\"" + port + "\" /></HL7DriverSettings>";
            // The XML is deserialized into the runtime type of the default settings, so its root
            // element has to match that type.
            var settings = new XmlSerializer(registration.CreateDefaultSettings().GetType()).Deserialize(new StringReader(xml));
            _driver = registration.CreateDeviceDriver(new object(), settings, registration.DefaultWorkMode,
                (d, results) => _saves.Add(results.ToArray()),
                (d, requests) => { foreach (var r in requests) _requests.Add(r); });
            _driver.Start();
            _instrument = new TcpClient("127.0.0.1", port);
            _instrument.GetStream().ReadTimeout = 30000;
        }

        public void Dispose()
        {
            _instrument.Dispose();
            _driver.Stop();
        }

        /// <summary>
        /// Sends the segments as one MLLP block and returns the driver's reply block.
        /// </summary>
        private string Exchange(params string[] segments)
        {
            var stream = _instrument.GetStream();
            // MLLP framing: VT opens the block, each segment ends with CR, and FS followed by CR
            // closes it.
            var bytes = Encoding.ASCII.GetBytes("\x0B" + string.Join("\r", segments) + "\r\x1C\r");
            stream.Write(bytes, 0, bytes.Length);
            var reply = new StringBuilder();
            int b;
            // Reads up to FS or end of stream, then checks the CR that follows. If no reply comes,
            // the 30-second read timeout raises instead of hanging.
            while ((b = stream.ReadByte()) >= 0 && b != 0x1C)
                reply.Append((char)b);
            Assert.Equal('\r', (char)stream.ReadByte());
            return reply.ToString();
        }

        [Fact]
        public void OruResultsAreSavedOncePerPatientWithOneResultPerSample()
        {
            var ack = Exchange("MSH|^~\\&|ANALYZER|LAB|LIS|HOSP|20240101120000||ORU^R01|MSG0001|P|2.3.1",
                "PID|1||PAT001||TEST^PATIENT||19800101|M",
                "OBR|1|S1|S1|GLU^Glucose", "OBX|1|NM|GLU^Glucose||5.4|mmol/L",
                "OBR|2|S2|S2|K^Potassium", "OBX|1|NM|K^Potassium||4.1|mmol/L");

            // AA accepts the message and echoes the control id MSG0001 from its MSH.
            Assert.Contains("MSA|AA|MSG0001", ack);
            Assert.True(_saves.TryTake(out var saved, Timeout));
            // One result per OBR: the sample code comes from the OBR, and the test and unit from
            // its OBX. S1 therefore carries Glucose 5.4 mmol/L and S2 Potassium 4.1 mmol/L.
            Assert.Equal(new[] { "S1 GLU^Glucose=5.4 mmol/L", "S2 K^Potassium=4.1 mmol/L" },
                saved.Select(r => r.SampleCode + " " + string.Join(",", r.TestResults.Select(t => t.TestCode + "=" + t.Value + " " + t.MUCode))));
            Assert.All(saved, r => Assert.Equal("PAT001", r.Patient.Code));
            // The ACK goes out after the results are handed on, so every save has happened by now.
            Assert.Equal(0, _saves.Count);
        }

        [Fact]
        public void QryBecomesRequestWithItsBarcode()
        {
            var qck = Exchange("MSH|^~\\&|ANALYZER|LAB|LIS|HOSP|20240101120000||QRY^Q02|MSG0002|P|2.3.1",
                "QRD|20240101120000|R|D|S123|||RD||OTH|||T", "QRF|ANALYZER|||||RCT|COR|ALL||");

            Assert.Contains("MSA|AA|MSG0002", qck);
            DeviceDriverRequest request;
            // Takes requests until the one for S123 arrives, skipping any others; each take fails
            // the test after 30 seconds.
            do
                Assert.True(_requests.TryTake(out request, Timeout));
            while (request.SampleBarcode != "S123");
        }
    }
}
