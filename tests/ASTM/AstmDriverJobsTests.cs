/*
 * Drives the ASTM host and device drivers through the E1381 link exchange. Bytes reach the host
 * either over a real TCP socket on a free local port or through FakeHardware, where Feed pushes
 * bytes in and Take returns what the driver wrote next. Each handshake step is checked: ENQ
 * answered by ACK, each frame ACKed or NAKed by its checksum, and EOT ending the transfer. Parsed
 * records come out through the PatientResultsReceived and QueryReceived events. In the outbound
 * tests the host places orders and the test plays the instrument with ACK or NAK, and the last
 * test links a device driver and a host driver over TCP for a full order and result round trip.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ASTMLib;
using AstmLib;
using AstmLib.Records;
using DriverUtils.PhysicalLayer.TcpIP;
using Tests.DriverUtils;
using Xunit;

namespace Tests.ASTM
{
    /// <summary>
    /// The ASTM host and device drivers over the E1381 exchange (AstmSessionProtocol), as a driver
    /// starts them: Initialize, then Start on a hardware level.
    /// </summary>
    public class AstmDriverJobsTests
    {
        /// <summary>
        /// The E1381 control characters: ENQ asks for the line, ACK accepts, NAK refuses, and EOT
        /// ends a transfer.
        /// </summary>
        private const string ENQ = "\x05", ACK = "\x06", NAK = "\x15", EOT = "\x04";

        /// <summary>
        /// The host is built with sender LIS and receiver ANALYZER, and the device with the two
        /// swapped. The header checked at 599 carries these IDs and the password.
        /// </summary>
        private static AstmSettings Settings(string senderId, string receiverId) =>
            new AstmSettings { SenderId = senderId, ReceiverId = receiverId, AccessPassword = "PWD" };

        private static AstmHostDriver<AstmSessionProtocol> Host()
        {
            Wait.EnsureLogger();
            var host = new AstmHostDriver<AstmSessionProtocol>();
            host.Initialize(Settings("LIS", "ANALYZER"));
            return host;
        }

        private static AstmHostDriver<AstmSessionProtocol> Host(FakeHardware hw)
        {
            var host = Host();
            host.Start(hw, false);
            return host;
        }

        /// <summary>
        /// Builds one patient with one order per test code, each for specimen S123 and with
        /// universal test id "^^^" plus the code. The test code is read back from that id, as at
        /// 527.
        /// </summary>
        private static AstmPatientRecord Patient(params string[] tests) => new AstmPatientRecord
        {
            [AstmPatientRecordFields.PatientName] = "TEST^PATIENT",
            Orders = tests.Select(t => new AstmOrderRecord
            {
                [AstmOrderRecordFields.SpecimenId] = "S123",
                [AstmOrderRecordFields.UniversalTestId] = "^^^" + t,
            }).ToList(),
        };

        private static TcpIpHardwareLevel Tcp(TcpIpMode mode, int port)
        {
            var level = new TcpIpHardwareLevel();
            // Server mode listens on the port (495, 695), and client mode connects to it (691).
            level.Initialize(new TcpIpHardwareSettings { Mode = mode, Host = "127.0.0.1", Port = port });
            return level;
        }

        [Fact]
        public void Host_ReceivesResultsOverTcp_AcknowledgesEach_RaisesPatientResults()
        {
            var port = Wait.FreePort();
            var host = Host();
            AstmPatientRecord patient = null;
            host.PatientResultsReceived += p => patient = p;
            host.Start(Tcp(TcpIpMode.Server, port), true);
            try
            {
                using var instrument = new TcpClient("127.0.0.1", port);
                var stream = instrument.GetStream();
                stream.ReadTimeout = 20000;
                // Each chunk is one whole frame: STX, frame number, record text, CR, ETX, two
                // checksum characters and CR LF. The next chunk is sent only after this one has
                // been ACKed.
                foreach (var chunk in new[]
                         {
                             ENQ,
                             "\x02" + "1H|\\^&||PWD|ANALYZER|||||LIS||P|1|20240101120000\r\x03" + "1C\r\n",
                             "\x02" + "2P|1||PAT001||TEST^PATIENT||19800101|M\r\x03" + "AD\r\n",
                             "\x02" + "3O|1|S123||^^^GLU|R||||||||||||||||||||F\r\x03" + "62\r\n",
                             "\x02" + "4R|1|^^^GLU|5.4|mmol/L|3.9-6.1|N||F||||20240101115900\r\x03" + "0A\r\n",
                             "\x02" + "5L|1|N\r\x03" + "08\r\n",
                         })
                {
                    stream.Write(Encoding.ASCII.GetBytes(chunk));
                    // ReadByte blocks for up to the 20 s ReadTimeout, so a NAK or no answer fails
                    // here.
                    Assert.Equal(0x06, stream.ReadByte());
                }
                stream.Write(Encoding.ASCII.GetBytes(EOT));
                // The event comes after EOT and possibly from another thread, hence the polling
                // wait.
                Assert.True(Wait.Until(() => patient != null));
            }
            finally
            {
                host.Stop();
            }

            Assert.Equal("PAT001", patient[AstmPatientRecordFields.LaboratoryAssignedPatientID]);
            // The patient name "TEST^PATIENT" is split on the component separator, so Surname is
            // TEST and Name is PATIENT.
            Assert.Equal("TEST", patient.Surname);
            Assert.Equal("PATIENT", patient.Name);
            var order = Assert.Single(patient.Orders);
            Assert.Equal("S123", order[AstmOrderRecordFields.SpecimenId]);
            Assert.Equal("GLU", order.TestCode);
            var result = Assert.Single(order.Results);
            Assert.Equal("5.4", result[AstmResultRecordFields.Data]);
            Assert.Equal("mmol/L", result[AstmResultRecordFields.Units]);
        }

        [Fact]
        public void Host_RefusesFrameWithWrongChecksum_AcceptsItResent_RaisesQueryReceived()
        {
            var hw = new FakeHardware();
            var host = Host(hw);
            var queries = new List<AstmQueryRecord>();
            host.QueryReceived += queries.Add;

            hw.Feed(ENQ);
            Assert.Equal(ACK, hw.Take());
            hw.Feed(AstmFrame.Make(1, "H|\\^&||PWD|ANALYZER|||||LIS||P|1\r"));
            Assert.Equal(ACK, hw.Take());
            // checksumOffset 1 spoils the checksum, so the host must NAK. The same frame number 2
            // sent again with a correct checksum is ACKed, and the query is still raised only once
            // (554).
            hw.Feed(AstmFrame.Make(2, "Q|1|^S123||ALL\r", checksumOffset: 1));
            Assert.Equal(NAK, hw.Take());
            hw.Feed(AstmFrame.Make(2, "Q|1|^S123||ALL\r"));
            Assert.Equal(ACK, hw.Take());
            hw.Feed(AstmFrame.Make(3, "L|1|N\r"));
            Assert.Equal(ACK, hw.Take());
            hw.Feed(EOT);

            Assert.True(Wait.Until(() => queries.Count > 0));
            Assert.Equal("^S123", Assert.Single(queries)[AstmQueryRecordFields.StartingRangeId]);
        }

        [Fact]
        public void Host_IntermediateFrameRepeatedAfterALostAck_IsTakenOnce()
        {
            var hw = new FakeHardware();
            var host = Host(hw);
            AstmPatientRecord patient = null;
            host.PatientResultsReceived += p => patient = p;
            // ETB (0x17) in place of ETX marks an intermediate frame whose record continues in the
            // next frame. It is sent twice, as after a lost ACK, with the same frame number 2. If
            // it were appended both times, the ID would read PATPAT001 instead of PAT001.
            var intermediate = AstmFrame.Make(2, "P|1||PAT", end: "\x17");

            Assert.Equal(ACK, Feed(hw, ENQ));
            Assert.Equal(ACK, Feed(hw, AstmFrame.Make(1, "H|\\^&||PWD|ANALYZER|||||LIS||P|1\r")));
            Assert.Equal(ACK, Feed(hw, intermediate));
            Assert.Equal(ACK, Feed(hw, intermediate));
            Assert.Equal(ACK, Feed(hw, AstmFrame.Make(3, "001||TEST^PATIENT\rO|1|S123||^^^GLU\rR|1|^^^GLU|5.4\rL|1|N\r")));
            hw.Feed(EOT);

            Assert.True(Wait.Until(() => patient != null));
            Assert.Equal("PAT001", patient[AstmPatientRecordFields.LaboratoryAssignedPatientID]);
        }

        [Fact]
        public void Host_SendsOrderFrameByFrame_EachAfterAnAck_ThenEot()
        {
            var hw = new FakeHardware();
            var host = Host(hw);
            // Four tests give the records H, P, four O and L, which must need more than one frame
            // (593).
            host.Order(new[] { Patient("GLU", "CHOL", "TRIG", "UREA") });

            Assert.Equal(ENQ, hw.Take());
            var frames = new List<string>();
            string written;
            // Each ACK releases the next frame, and the loop ends when the host writes EOT.
            while ((written = Feed(hw, ACK)) != EOT)
            {
                Assert.StartsWith("\x02", written);
                Assert.EndsWith("\r\n", written);
                frames.Add(written);
            }
            Assert.True(frames.Count > 1);
            // A frame ends with the ETB or ETX marker, two checksum characters, CR and LF, so the
            // marker sits at Length-5. Every frame but the last must carry ETB.
            Assert.All(frames.Take(frames.Count - 1), f => Assert.Equal('\x17', f[f.Length - 5]));
            Assert.Equal('\x03', frames.Last()[frames.Last().Length - 5]);

            // Substring(2, Length-7) drops STX, the frame number and the five trailing characters.
            // The joined texts are then split on CR back into records.
            var records = string.Concat(frames.Select(f => f.Substring(2, f.Length - 7))).Split('\r', System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "H", "P", "O", "O", "O", "O", "L" }, records.Select(r => r.Substring(0, 1)));
            // The host's own header has LIS as sender and ANALYZER as receiver, the reverse of the
            // instrument's header at 543.
            Assert.StartsWith("H|\\^&||PWD|LIS|||||ANALYZER||P|", records[0]);
            // Order sequence numbers count from 1 within the patient, so UREA is O|4.
            Assert.StartsWith("O|4|S123||^^^UREA|", records[5]);
        }

        [Fact]
        public void Host_TwoOrdersInARow_SentAsTwoTransfers_EachFromFrameOne()
        {
            var hw = new FakeHardware();
            var host = Host(hw);
            host.Order(new[] { Patient("GLU") });
            host.Order(new[] { Patient("CHOL") });

            Assert.Equal(ENQ, hw.Take());
            var transfers = new List<List<string>>();
            var ends = new List<string>();
            for (var t = 0; t < 2; t++)
            {
                var frames = new List<string>();
                string written;
                // Only the first character is compared, because the host may hand over EOT
                // together with the ENQ of the next transfer in one Take (624).
                while ((written = Feed(hw, ACK))[0] != EOT[0])
                    frames.Add(written);
                transfers.Add(frames);
                ends.Add(written);
            }

            Assert.Equal(new[] { EOT + ENQ, EOT }, ends);
            // Frame numbers restart at 1 in each transfer. For three frames, "12345".Substring(0,
            // 3) is "123", compared with the f[1] digits.
            Assert.All(transfers, frames => Assert.Equal("12345".Substring(0, frames.Count), string.Concat(frames.Select(f => f[1]))));
            Assert.Contains("^^^GLU", string.Concat(transfers[0]));
            Assert.Contains("^^^CHOL", string.Concat(transfers[1]));
        }

        [Fact]
        public void Host_SentFrameRefusedWithNak_IsResent()
        {
            var hw = new FakeHardware();
            var host = Host(hw);
            host.Order(new[] { Patient("GLU") });
            // Discards the host's ENQ, so the ACK on the next line gets frame 1.
            hw.Take();
            var frame = Feed(hw, ACK);

            // After a NAK the host must write the identical frame again.
            Assert.Equal(frame, Feed(hw, NAK));
        }

        [Fact]
        public void Host_OnContentionTheDeviceGoesFirst_ThenTheOrder()
        {
            var hw = new FakeHardware();
            var host = Host(hw);
            var queries = new List<AstmQueryRecord>();
            host.QueryReceived += queries.Add;
            host.Order(new[] { Patient("GLU") });
            Assert.Equal(ENQ, hw.Take());

            // On contention the host has already sent ENQ, and the device answers with its own
            // ENQ. The host yields and ACKs it, takes the device's query transfer first, and sends
            // ENQ again after the device's EOT (654). The order frame follows the next ACK.
            Assert.Equal(ACK, Feed(hw, ENQ));
            Assert.Equal(ACK, Feed(hw, AstmFrame.Make(1, "H|\\^&||PWD|ANALYZER|||||LIS||P|1\rQ|1|^S123||ALL\rL|1|N\r")));
            Assert.Equal(ENQ, Feed(hw, EOT));
            Assert.Single(queries);

            Assert.Contains("^^^GLU", Feed(hw, ACK));
        }

        /// <summary>
        /// Take returns whatever the driver wrote in answer to the chunk just fed.
        /// </summary>
        private static string Feed(FakeHardware hw, string chunk)
        {
            hw.Feed(chunk);
            return hw.Take();
        }

        [Fact]
        public void DeviceDriver_ReceivesHostOrderOverTcp_AndSendsResultsBack()
        {
            var port = Wait.FreePort();
            var device = new AstmDeviceDriver<AstmSessionProtocol, AstmSettings>();
            device.Initialize(Settings("ANALYZER", "LIS"));
            AstmPatientRecord ordered = null;
            // The handler answers inside OrderReceived by attaching a result with the order's
            // universal test id and sending it back. The results therefore travel from device to
            // host on the same connection.
            device.OrderReceived += p =>
            {
                ordered = p;
                var order = p.Orders.Single();
                order.Results = new List<AstmResultRecord>
                {
                    new AstmResultRecord
                    {
                        [AstmResultRecordFields.UniversalTestID] = order[AstmOrderRecordFields.UniversalTestId],
                        [AstmResultRecordFields.Data] = "5.4",
                        [AstmResultRecordFields.Units] = "mmol/L",
                    },
                };
                device.SendResults(new[] { p });
            };
            var host = Host();
            AstmPatientRecord results = null;
            host.PatientResultsReceived += p => results = p;
            var hostLevel = Tcp(TcpIpMode.Client, port);
            var connected = false;
            // Waiting for this flag keeps Order from running before the client has connected.
            hostLevel.OnStarted += () => connected = true;

            // The device starts first as the server, so the port is listening when the host's
            // client level starts.
            device.Start(Tcp(TcpIpMode.Server, port), false);
            host.Start(hostLevel, false);
            try
            {
                Assert.True(Wait.Until(() => connected));
                host.Order(new[] { Patient("GLU") });
                Assert.True(Wait.Until(() => results != null));
            }
            finally
            {
                // Both drivers are stopped in finally, so a failed wait leaves no socket open.
                host.Stop();
                device.Stop();
            }

            Assert.Equal("TEST", ordered.Surname);
            Assert.Equal("S123", ordered.Orders.Single()[AstmOrderRecordFields.SpecimenId]);
            Assert.Equal("TEST", results.Surname);
            var resultOrder = Assert.Single(results.Orders);
            Assert.Equal("GLU", resultOrder.TestCode);
            var result = Assert.Single(resultOrder.Results);
            Assert.Equal("5.4", result[AstmResultRecordFields.Data]);
            Assert.Equal("mmol/L", result[AstmResultRecordFields.Units]);
        }
    }
}
