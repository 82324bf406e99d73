/*
 * Runs the A25 driver end to end on a private temporary folder. Each test builds settings by
 * deserializing XML text with the runtime type of the registration's default settings, then
 * creates and starts the driver through the registration. It then either drops a windows-1251
 * results file into the read folder and waits for the driver to move it into a Readed subfolder,
 * or places orders and reads the worklist file the driver wrote. Results arrive through the
 * saveResults callback and are collected under a lock. Stop runs in a finally block before the
 * assertions, and Dispose removes the whole folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using A25;
using DriversBase;
using Xunit;

namespace Tests.A25
{
    /// <summary>
    /// The A25 driver as the driver manager joins it: settings from the registry's XML text, the
    /// driver from the registration, results and orders through temporary folders.
    /// </summary>
    public class A25DriverTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder for each test instance keeps the in and out files of tests that
        /// run at the same time apart.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "a25_" + Guid.NewGuid().ToString("N"));
        private readonly string _in;
        private readonly string _out;
        private readonly A25DriverRegistration _registration = new A25DriverRegistration();

        public A25DriverTests()
        {
            // On .NET Core, Encoding.GetEncoding("windows-1251") throws unless this code-pages
            // provider has been registered, and the result files below are written in that
            // encoding.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            _in = Directory.CreateDirectory(Path.Combine(_folder, "in")).FullName;
            _out = Directory.CreateDirectory(Path.Combine(_folder, "out")).FullName;
        }

        public void Dispose()
        {
            // Only IOException is swallowed, so a file still held open does not fail the test
            // during cleanup.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Deserialized as DeviceData does with the SettingsData text of DriversRegistry.xml.
        /// </summary>
        private A25DriverSettings Settings()
        {
            string xml = "<A25DriverSettings Encoding=\"\"><HardwareSettings Folder2Write=\"" + _out + "\" Folder2Read=\"" + _in +
                         "\" DeleteAfterRead=\"False\" ReadPeriodInSeconds=\"1\" File2WriteNameMask=\"orders.txt\" /></A25DriverSettings>";
            // The serializer is built from the runtime type of CreateDefaultSettings, so the XML
            // root element must match that type's serialized name, and the cast assumes that type
            // is A25DriverSettings.
            return (A25DriverSettings)new XmlSerializer(_registration.CreateDefaultSettings().GetType()).Deserialize(new StringReader(xml));
        }

        private IDeviceDriver StartDriver(Action<IDeviceDriver, IEnumerable<DeviceDriverResult>> saveResults)
        {
            // The owner is a bare object and the requests callback does nothing, because these
            // tests only check results and orders.
            IDeviceDriver driver = _registration.CreateDeviceDriver(new object(), Settings(), _registration.DefaultWorkMode,
                                                                   saveResults, (d, requests) => { });
            driver.Start();
            return driver;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Polls every 100 ms for at most 300 tries, about 30 seconds. The final check after
            // the loop still counts a condition that became true during the last sleep, and false
            // means the wait timed out.
            for (int i = 0; i < 300 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void ResultFile_GivesOneResultPerSample_SkipsMalformedLine_AndMovesToReaded()
        {
            List<DeviceDriverResult> saved = new List<DeviceDriverResult>();
            // The lock is needed because the callback may run on the driver's thread while the
            // test reads the list later.
            IDeviceDriver driver = StartDriver((d, results) => { lock (saved) saved.AddRange(results); });
            try
            {
                string file = Path.Combine(_folder, "results.txt");
                // The file is written outside _in and then moved in, so the driver never sees it
                // half written. The second line has only two fields and is the malformed one, and
                // the S2 line carries an extra date field.
                File.WriteAllText(file, "S1\tGLU\tSER\t5.4\tmmol/L\r\nS1\tBROKEN\r\nS2\tALT\tSER\t30\tU/L\t01/02/2020 13:45\r\nS1\tCRP\tSER\t2\tmg/L\r\n",
                                  Encoding.GetEncoding("windows-1251"));
                File.Move(file, Path.Combine(_in, "results.txt"));
                // The file turning up under _in/Readed is the sign that the driver has finished
                // with it.
                Assert.True(WaitFor(() => File.Exists(Path.Combine(_in, "Readed", "results.txt"))));
            }
            finally
            {
                driver.Stop();
            }

            // The file must have been moved rather than copied, even though DeleteAfterRead is
            // False.
            Assert.False(File.Exists(Path.Combine(_in, "results.txt")));
            lock (saved)
            {
                // Lines are grouped by sample in order of first appearance, so both S1 lines (GLU
                // and CRP) form one result ahead of S2. The broken line adds nothing.
                Assert.Equal(new[] { "S1", "S2" }, saved.Select(o => o.SampleCode));
                Assert.Equal(new[] { "GLU 5.4 mmol/L", "CRP 2 mg/L" }, saved[0].TestResults.Select(o => o.TestCode + " " + o.Value + " " + o.MUCode));
                Assert.Equal(new[] { "ALT 30 U/L" }, saved[1].TestResults.Select(o => o.TestCode + " " + o.Value + " " + o.MUCode));
            }
        }

        [Fact]
        public void ResultFileInRackMode_SkipsOnlyTheRecordWithANegativePosition()
        {
            List<DeviceDriverResult> saved = new List<DeviceDriverResult>();
            IDeviceDriver driver = StartDriver((d, results) => { lock (saved) saved.AddRange(results); });
            try
            {
                // The test expects the sample field to be read as rack data after this call with
                // true and no order lines.
                driver.Order(new DeviceDriverOrderLine[0], true);
                string file = Path.Combine(_folder, "results.txt");
                // The sample field "R1|3|5" gives rack R1, column 3 and row 5, as checked at 402.
                // The record with column -1 must be dropped while the other is still taken.
                File.WriteAllText(file, "R1|-1|2\tGLU\tSER\t5\tmmol/L\r\nR1|3|5\tALT\tSER\t30\tU/L\r\n", Encoding.GetEncoding("windows-1251"));
                File.Move(file, Path.Combine(_in, "results.txt"));
                Assert.True(WaitFor(() => File.Exists(Path.Combine(_in, "Readed", "results.txt"))));
            }
            finally
            {
                driver.Stop();
            }

            lock (saved)
            {
                DeviceDriverResult result = Assert.Single(saved);
                Assert.Equal(("R1", 3, 5), (result.RackName, result.NumCol, result.NumRow));
                Assert.Equal("ALT", Assert.Single(result.TestResults).TestCode);
            }
        }

        [Fact]
        public void Order_WritesWorklistLinePerBarcodeAndDistinctTest()
        {
            IDeviceDriver driver = StartDriver((d, results) => { });
            try
            {
                // B1 GLU is asked for twice across lines, and B2 is listed before B1.
                driver.Order(new[]
                {
                    new DeviceDriverOrderLine { SampleBarcode = "B2", BiomaterialCode = "SER", TestCodes = new[] { "GLU" } },
                    new DeviceDriverOrderLine { SampleBarcode = "B1", BiomaterialCode = "SER", TestCodes = new[] { "GLU", "ALT" } },
                    new DeviceDriverOrderLine { SampleBarcode = "B1", BiomaterialCode = "SER", TestCodes = new[] { "GLU" } },
                }, false);
            }
            finally
            {
                driver.Stop();
            }

            // Each worklist line is wrapped in "\n\r" on both sides and holds N, biomaterial,
            // barcode, test code, T15 and an empty last field. Barcodes come sorted (B1 before
            // B2), tests keep the order they were first asked for, and the repeated B1 GLU is
            // written once.
            Assert.Equal("\n\rN\tSER\tB1\tGLU\tT15\t\n\r\n\rN\tSER\tB1\tALT\tT15\t\n\r\n\rN\tSER\tB2\tGLU\tT15\t\n\r",
                         File.ReadAllText(Path.Combine(_out, "orders.txt")));
        }
    }
}
