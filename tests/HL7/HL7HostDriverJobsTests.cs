/*
 * Drives an HL7HostDriver through a FakeHardware, checking the events raised for incoming ORU and
 * QRY messages and the frames written back. Each test builds a fresh host with Start, subscribes
 * to an event, feeds framed text and reads the reply with Take. The assertions right after Feed
 * rely on the event and the answer being produced before Feed returns. MLLP frames open with 0x0B
 * and close with 0x1C and a carriage return, and segments end with a carriage return.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DriversBase;
using HL7Lib;
using HL7Lib.Segments;
using Tests.DriverUtils;
using Xunit;

namespace Tests.HL7
{
    /// <summary>
    /// The HL7 host driver over MLLP framing (HL7SessionProtocol), started as a driver starts it.
    /// </summary>
    public class HL7HostDriverJobsTests
    {
        /// <summary>
        /// A framed QRY^Q02 with control ID MSG0002 and query ID Q0001 asking about subject S123.
        /// </summary>
        private const string Qry =
            "\x0BMSH|^~\\&|ANALYZER|LAB|LIS|HOSP|20240101120000||QRY^Q02|MSG0002|P|2.3.1\r" +
            "QRD|20240101120000|R|D|Q0001|||RD|S123|OTH|||T\r" +
            "QRF|ANALYZER|20240101000000|20240101235959|||RCT|COR|ALL||\r\x1C\r";

        /// <summary>
        /// The host's own application and facility, LIS and HOSP, are the ones every answer is
        /// expected to send from. The logger is set up before the driver is created.
        /// </summary>
        private static (HL7HostDriver<HL7SessionProtocol> host, FakeHardware hw) Start()
        {
            Wait.EnsureLogger();
            var host = new HL7HostDriver<HL7SessionProtocol>();
            host.Initialize(new HL7Settings { ApplicationId = "LIS", FacilityId = "HOSP" });
            var hw = new FakeHardware();
            host.Start(hw, true);
            return (host, hw);
        }

        [Fact]
        public void Oru_RaisesPatientResults_AndIsAnsweredWithAckAA()
        {
            var (host, hw) = Start();
            Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>> results = null;
            // The handler keeps the last dictionary, which maps each PID to its OBR orders and
            // each order to its OBX observations.
            host.PatientResultsReceived += r => results = r;

            hw.Feed("\x0BMSH|^~\\&|ANALYZER|LAB|LIS|HOSP|20240101120000||ORU^R01|MSG0001|P|2.3.1\r" +
                    "PID|1||PAT001||TEST^PATIENT||19800101|M\r" +
                    "OBR|1|S123|S123|GLU^Glucose|||20240101115500\r" +
                    "OBX|1|NM|GLU^Glucose||5.4|mmol/L|3.9-6.1|N|||F\r\x1C\r");

            var patient = Assert.Single(results);
            Assert.Equal("PAT001", patient.Key[PID.PatientInternalID]);
            var order = Assert.Single(patient.Value);
            Assert.Equal("S123", order.Key[OBR.FillerOrderNumber]);
            var observation = Assert.Single(order.Value);
            Assert.Equal("GLU^Glucose", observation[OBX.ObservationIdentifier]);
            Assert.Equal("5.4", observation[OBX.ObservationResults]);

            // The ACK swaps sender and receiver and repeats MSG0001 both as its own control ID and
            // in MSA with AA.
            var answer = hw.Take();
            Assert.StartsWith("\x0BMSH|^~\\&|LIS|HOSP|ANALYZER|LAB|", answer);
            Assert.Contains("|ACK^R01|MSG0001|", answer);
            Assert.Contains("\rMSA|AA|MSG0001|", answer);
            Assert.EndsWith("\r\x1C\r", answer);
        }

        [Fact]
        public void Oru_WithTwoPatients_FilesEachPatientsOrdersUnderThatPatient()
        {
            var (host, hw) = Start();
            var received = new List<Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>>>();
            // Each Feed raises one event, so received holds one dictionary per message.
            host.PatientResultsReceived += received.Add;
            const string patients =
                "PID|1||PAT001||TEST^ONE||19800101|M\r" +
                "OBR|1|S1|S1|GLU^Glucose|||20240101115500\r" +
                "OBX|1|NM|GLU^Glucose||5.4|mmol/L|3.9-6.1|N|||F\r" +
                "PID|2||PAT002||TEST^TWO||19750101|F\r" +
                "OBR|1|S2|S2|GLU^Glucose|||20240101115500\r" +
                "OBX|1|NM|GLU^Glucose||6.1|mmol/L|3.9-6.1|N|||F\r";

            // Messages led by PID, by SFT and by an order without a patient.
            foreach (var lead in new[] { "", "SFT|LAB|1.0|ANALYZER|1\r", "OBR|1|S0|S0|GLU^Glucose\rOBX|1|NM|GLU^Glucose||4.0|mmol/L\r" })
                hw.Feed("\x0BMSH|^~\\&|ANALYZER|LAB|LIS|HOSP|20240101120000||ORU^R01|MSG0001|P|2.5\r" + lead + patients + "\x1C\r");

            // Each message becomes one string per patient, internal ID and order numbers, sorted
            // so dictionary order does not matter. An order that arrives before any PID is
            // expected under a patient with an empty ID, hence ":S0" in the third message; the SFT
            // lead must not change the filing.
            var filed = received.Select(results => results.Select(p => p.Key[PID.PatientInternalID] + ":" +
                string.Join(",", p.Value.Keys.Select(o => o[OBR.FillerOrderNumber]))).OrderBy(o => o)).ToArray();
            Assert.Equal(3, filed.Length);
            Assert.Equal(new[] { "PAT001:S1", "PAT002:S2" }, filed[0]);
            Assert.Equal(new[] { "PAT001:S1", "PAT002:S2" }, filed[1]);
            Assert.Equal(new[] { ":S0", "PAT001:S1", "PAT002:S2" }, filed[2]);
        }

        [Fact]
        public void Oru_WithAnOrcBeforeEachOrder_GivesEachOrderItsOwnBarcode()
        {
            var (host, hw) = Start();
            Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>> results = null;
            host.PatientResultsReceived += r => results = r;

            hw.Feed("\x0BMSH|^~\\&|ANALYZER|LAB|LIS|HOSP|20240101120000||ORU^R01|MSG0001|P|2.5\rSFT|LAB|1.0|ANALYZER|1\r" +
                    "PID|1||PAT001\rORC|RE|B1\rOBR|1|||GLU^Glucose\rOBX|1|NM|GLU^Glucose||5.4|mmol/L\r" +
                    "ORC|RE|B2\rOBR|2|||CHOL^Cholesterol\rOBX|1|NM|CHOL^Cholesterol||190|mg/dL\r\x1C\r");

            // The OBR segments leave their placer order number empty; each is expected to take the
            // second field of the ORC just before it.
            Assert.Equal(new[] { "B1", "B2" }, results.Single().Value.Keys.Select(o => o[OBR.PlacerOrderNumber]));
        }

        [Fact]
        public void AnswerThatFailsToBeWritten_LeavesTheNextQueryRead()
        {
            var (host, hw) = Start();
            var queries = 0;
            host.SamplesRequested += r => queries++;
            // The first write fails, so the first answer is lost; the second query must still be
            // read, raise the event and be answered.
            hw.FailingWrites = 1;

            hw.Feed(Qry);
            hw.Feed(Qry);

            Assert.Equal(2, queries);
            Assert.Contains("|QCK^Q02|MSG0002|", hw.Take());
        }

        [Fact]
        public void Qry_RaisesSamplesRequested_AndIsAnsweredWithQck()
        {
            var (host, hw) = Start();
            Dictionary<QRDSegment, QRFSegment> request = null;
            host.SamplesRequested += r => request = r;

            hw.Feed(Qry);

            // Q0001 and S123 come from the QRD of Qry, the start time from its QRF.
            var query = request.Single(p => p.Key[QRD.QueryID] == "Q0001");
            Assert.Equal("S123", query.Key[QRD.WhoSubjectFilter]);
            Assert.Equal("20240101000000", query.Value[QRF.WhenDataStart]);
            var answer = hw.Take();
            Assert.Contains("|QCK^Q02|MSG0002|", answer);
            Assert.Contains("\rMSA|AA|MSG0002|", answer);
            Assert.Contains("\rQAK|SR|OK|", answer);
        }

        [Fact]
        public void PingInReusedBuffer_IsAnsweredByItsLength_NotParsed()
        {
            var (host, hw) = Start();
            var requested = false;
            host.SamplesRequested += r => requested = true;
            // The buffer holds a whole query after the 0x02 byte, but Feed gets a length of 1, so
            // only that byte counts: it comes back alone and the rest is never parsed.
            var buffer = new byte[1024];
            Encoding.ASCII.GetBytes("\x02" + Qry).CopyTo(buffer, 0);

            hw.Feed(buffer, 1);

            Assert.Equal("\x02", hw.Take());
            Assert.False(requested);
        }

        [Fact]
        public void Order_SendsDsrAnsweringTheLastQuery()
        {
            var (host, hw) = Start();
            // The QCK is drained first, so the next Take returns only what Order writes.
            hw.Feed(Qry);
            hw.Take();

            host.Order(new[]
            {
                new DeviceDriverOrderLine { SampleBarcode = "S123", TestCodes = new[] { "GLU", "UREA" }, PatientSex = Sex.Female },
            });

            // The DSR reuses the query's MSG0002 and QRD; DSP rows 1, 5, 29 and 30 hold the
            // barcode, the sex letter F and the two test codes in order.
            var dsr = hw.Take();
            Assert.StartsWith("\x0BMSH|^~\\&|LIS|HOSP|ANALYZER|LAB|", dsr);
            Assert.Contains("|DSR^Q03|MSG0002|", dsr);
            Assert.Contains("\rMSA|AA|MSG0002|Message accepted|", dsr);
            Assert.Contains("\rQRD|20240101120000|R|D|Q0001|||RD|S123|OTH|", dsr);
            Assert.Contains("\rDSP|1||S123|", dsr);
            Assert.Contains("\rDSP|5||F|", dsr);
            Assert.Contains("\rDSP|29||GLU^^^|", dsr);
            Assert.Contains("\rDSP|30||UREA^^^|", dsr);
            Assert.EndsWith("\r\x1C\r", dsr);
        }
    }
}
