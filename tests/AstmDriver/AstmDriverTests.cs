using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Serialization;
using ASTMLib;
using AstmLib;
using AstmDriver;
using DriversBase;
using Xunit;

namespace Tests.AstmDriver
{
    /// <summary>
    /// A concrete driver as a driver author writes it; AstmConfig.xml is embedded in this namespace.
    /// </summary>
    public class TestAstmDriver : AstmDriverBase<AstmHostDriver<AstmSessionProtocol>>
    {
    }

    public class TestAstmRegistration : AstmDriverRegistration<TestAstmDriver>
    {
    }

    /// <summary>
    /// The driver joined as the driver manager joins it: settings from XML text, the registration's
    /// CreateDeviceDriver, Start; the test plays the instrument over TCP on 127.0.0.1.
    /// </summary>
    public class AstmDriverTests : IDisposable
    {
        private const string Header = @"H|\^&||PWD|ANALYZER|||||LIS||P|1|20240101120000" + "\r";
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly BlockingCollection<DeviceDriverResult> _results = new BlockingCollection<DeviceDriverResult>();
        private readonly BlockingCollection<DeviceDriverRequest> _requests = new BlockingCollection<DeviceDriverRequest>();
        private readonly IDeviceDriver _driver;
        private readonly AstmInstrument _instrument;

        public AstmDriverTests()
        {
            var registration = new TestAstmRegistration();
            int port = Tests.DriverUtils.Wait.FreePort();
            string xml = "<AstmDriverSettings IsCustomAstmFields=\"false\" SenderId=\"LIS\" ReceiverId=\"ANALYZER\" AccessPassword=\"PWD\" Encoding=\"us-ascii\">" +
                         "<HardwareSettings HardwareType=\"TcpIp\" Mode=\"Server\" Host=\"\" Port=\"" + port + "\" /></AstmDriverSettings>";
            var settings = new XmlSerializer(registration.CreateDefaultSettings().GetType()).Deserialize(new StringReader(xml));
            _driver = registration.CreateDeviceDriver(new object(), settings, registration.DefaultWorkMode,
                (d, results) => { foreach (var r in results) _results.Add(r); },
                (d, requests) => { foreach (var r in requests) _requests.Add(r); });
            _driver.Start();
            _instrument = new AstmInstrument(port);
        }

        public void Dispose()
        {
            _instrument.Dispose();
            _driver.Stop();
        }

        [Fact]
        public void ResultsBecomeDriverResultsWithSampleTestCodesValuesAndUnits()
        {
            _instrument.Send(Header, "P|1||PAT001||TEST^PATIENT||19800101|M\r", "O|1|S123||^^^GLU|R\r",
                "R|1|^^^GLU|5.4|mmol/L|3.9-6.1|N||F\r", "R|2|^^^K|4.1|mmol/L\r", "L|1|N\r");

            Assert.True(_results.TryTake(out var result, Timeout));
            Assert.Equal("S123", result.SampleCode);
            Assert.Equal("TEST", result.Patient.Name1);
            Assert.Equal(new[] { "GLU=5.4 mmol/L", "K=4.1 mmol/L" },
                result.TestResults.Select(t => t.TestCode + "=" + t.Value + " " + t.MUCode));
        }

        /// <summary>
        /// The instrument asks for a barcode, the request reaches the callback, and the order given
        /// in answer goes back as patient and order records.
        /// </summary>
        [Fact]
        public void QueryBecomesRequestAndOrderSendsPatientAndOrderRecords()
        {
            _instrument.Send(Header, "Q|1|S123||^^^ALL\r", "L|1|N\r");
            Assert.True(_requests.TryTake(out var request, Timeout));
            Assert.Equal("S123", request.SampleBarcode);

            _driver.Order(new[]
            {
                new DeviceDriverOrderLine
                {
                    SampleBarcode = "S123", PatientId = 42, PatientName1 = "DOE", PatientName2 = "JOHN",
                    PatientSex = Sex.Male, TestCodes = new[] { "GLU", "K^1", "GLU", "K^2" }
                }
            }, false);

            // A code asked for again, also with another part after the caret, is ordered once.
            var records = _instrument.Receive();
            Assert.Equal("HPOOL", string.Concat(records.Select(r => r[0])));
            Assert.StartsWith("P|1|||42|DOE^JOHN^|||M|", records[1]);
            Assert.StartsWith("O|1|S123||^^^GLU|", records[2]);
            Assert.StartsWith("O|2|S123||^^^K|", records[3]);
        }
    }

    /// <summary>
    /// The instrument's side of ASTM E1381 over TCP.
    /// </summary>
    internal sealed class AstmInstrument : IDisposable
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;

        public AstmInstrument(int port)
        {
            _client = new TcpClient("127.0.0.1", port);
            _stream = _client.GetStream();
            _stream.ReadTimeout = 30000;
        }

        /// <summary>
        /// ENQ, one frame per record, EOT; the driver must acknowledge ENQ and every frame.
        /// </summary>
        public void Send(params string[] records)
        {
            Write("\x05");
            foreach (var frame in AstmFrameMessage.MakeFrames(records, true, Encoding.ASCII))
                Write(frame);
            _stream.WriteByte(0x04);
        }

        private void Write(string data)
        {
            var bytes = Encoding.ASCII.GetBytes(data);
            _stream.Write(bytes, 0, bytes.Length);
            Assert.Equal(0x06, _stream.ReadByte());
        }

        /// <summary>
        /// Acknowledges the driver's ENQ and frames until EOT and returns the records sent.
        /// </summary>
        public List<string> Receive()
        {
            Assert.Equal(0x05, _stream.ReadByte());
            _stream.WriteByte(0x06);
            var text = new StringBuilder();
            int b;
            while ((b = _stream.ReadByte()) == 0x02)
            {
                var frame = new StringBuilder();
                while ((b = _stream.ReadByte()) >= 0 && b != '\n')
                    frame.Append((char)b);
                // frame number, text, ETX or ETB, checksum, CR
                text.Append(frame.ToString(1, frame.ToString().IndexOfAny(new[] { '\x03', '\x17' }) - 1));
                _stream.WriteByte(0x06);
            }
            Assert.Equal(0x04, b);
            return text.ToString().Split(new[] { '\r' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
