using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using DataAccessWeb;
using DataAccessWeb.Rest;
using DataAccessWeb.Rest.Classes;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Enums;
using Xunit;

namespace Tests.DataAccessWeb
{
    /// <summary>
    /// The LIS client against the stand-in LIS and its A25 sample data (driver A25, device A25-1).
    /// </summary>
    [Collection("LIS")]
    public class DataAccessWebTests
    {
        /// <summary>
        /// Used to read back what the client posted: Result(lineId, testId) returns the stored
        /// fields, or null when nothing was stored.
        /// </summary>
        private readonly LisStandIn _lis = LisStandIn.Shared;

        /// <summary>
        /// A fresh client, with no token fetched yet.
        /// </summary>
        private class FreshOrders : Orders
        {
        }

        [Fact]
        public void DevicesAndCollationsAreFetchedForADriverAndReadBackFromTheCacheWhenTheServerAnswersEmpty()
        {
            DriverDataProvider provider = new DriverDataProvider();

            // The expected tuple is the one device the sample data gives driver A25.
            var device = provider.GetDriversDevices(new[] { "A25" }).Single();
            Assert.Equal(("A25-1", 10L, 1L, "A25"), (device.SystemName, device.Id, device.IdDriver, device.DriverSystemName));
            Assert.Equal(101, provider.GetDriversTestCollations(new[] { "A25" }).Single(o => o.Code == "GLU").SystemEntityId);
            Assert.Equal(7, provider.GetDriversMeasureUnits(new[] { "A25" }).Single(o => o.Code == "mg/dL").SystemEntityId);
            Assert.Equal(3, provider.GetDriverBiomaterials(new[] { "A25" }).Single(o => o.Code == "SER").SystemEntityId);

            // The stand-in knows no driver of that name and answers empty lists.
            Assert.Equal("A25-1", provider.GetDriversDevices(new[] { "NONE" }).Single().SystemName);
            Assert.Equal(101, provider.GetDriversTestCollations(new[] { "NONE" }).Single(o => o.Code == "GLU").SystemEntityId);
            // Answers for the unknown driver come from this cache, which the earlier calls wrote
            // under Default in the program folder.
            Assert.True(File.Exists(Path.Combine(System.AppContext.BaseDirectory, "Default", "devices.json")));
        }

        [Fact]
        public void PendingOrdersAreFetchedForADeviceAsWebDeviceOrders()
        {
            WebDeviceOrder order = new DirectiveLineProvider().GetOrderedDriverDirectiveLines(new[] { "A25-1" }, false).Single(o => o.Id == 1);

            WebDriverDirectiveLine line = order.Lines.Single(o => o.Id == 502);
            Assert.Equal("A25-1", order.DeviceSystemName);
            Assert.Equal(("100002", "PETROVA", Sex.Female, 3L, 10L), (line.SampleBarcode, line.PatientName1, line.PatientSex, line.IdBiomaterialType, line.IdDevice));
            Assert.Equal(new long[] { 103, 104 }, line.Tests.Select(o => o.TestId));
            // Tests that are only ordered are not yet filled.
            Assert.All(line.Tests, o => Assert.False(o.IsFilled));
        }

        [Fact]
        public void OrdersAreFetchedByBarcodeAndANewDirectiveIsSentWithItsBarcodeBiomaterialAndTests()
        {
            DirectiveLineProvider provider = new DirectiveLineProvider();

            WebDriverDirectiveLine line = provider.GetDriverDirectiveLinesByBarcodes("A25-1", new[] { "100001" }, false, 0).Single().Lines.Single();
            Assert.Equal((501L, "100001", "IVANOV", Sex.Male), (line.Id, line.SampleBarcode, line.PatientName1, line.PatientSex));
            Assert.Equal(new long[] { 101, 102 }, line.Tests.Select(o => o.TestId));

            new ResultInputManager().SaveDirective(new DirectiveToSave
            {
                SampleBarcode = "200001", Tests = new() { 104 }, IdBiomaterial = 3, IdDevice = 10, DeviceSystemName = "A25-1"
            });
            line = provider.GetDriverDirectiveLinesByBarcodes("A25-1", new[] { "200001" }, false, 0).Single().Lines.Single();
            Assert.Equal(("200001", 3L, 104L), (line.SampleBarcode, line.IdBiomaterialType, line.Tests.Single().TestId));
        }

        [Fact]
        public void ResultsPostedAreStoredByLineAndTest()
        {
            DirectiveLineProvider provider = new DirectiveLineProvider();
            WebDriverDirectiveLine line = provider.GetDriverDirectiveLinesByBarcodes("A25-1", new[] { "100001" }, false, 0).Single().Lines.Single();
            WebTestResultValue glucose = line.Tests.Single(o => o.TestId == 101);
            glucose.Value = "95";
            glucose.MuId = 7;

            // Returns one status per line the LIS accepted.
            var status = new ResultInputManager().SaveDeviceResults(new[] { line }).Single();

            Assert.Equal((501L, DirectiveLineStatus.Ready), (status.Id, status.Status));
            var stored = _lis.Result(501, 101);
            Assert.Equal(("95", 7L, "100001"), ((string)stored["Value"], (long)stored["MuId"], (string)stored["SampleBarcode"]));
            Assert.Null(_lis.Result(501, 102));

            // A post that doesn't reach the LIS reports no line as saved.
            string address = WebConfig.AppConfig.SaveResultsAddress;
            // A free port has nothing listening, so the post fails. SaveDeviceResults then returns
            // an empty list instead of throwing.
            WebConfig.AppConfig.SaveResultsAddress = "http://127.0.0.1:" + DriverUtils.Wait.FreePort() + "/";
            try
            {
                Assert.Empty(new ResultInputManager().SaveDeviceResults(new[] { line }));
            }
            finally
            {
                WebConfig.AppConfig.SaveResultsAddress = address;
            }
        }

        /// <summary>
        /// Signs in at an address of no network with a proxy on 127.0.0.1 in the settings; returns the request
        /// line the proxy got.
        /// </summary>
        private static string SignInThroughAProxy()
        {
            // Listening on port 0 of loopback plays the proxy on whatever port the system gives
            // it.
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            var (auth, proxyAddress, proxyPort) = (WebConfig.AppConfig.AuthAddress, WebConfig.AppConfig.ProxyAddress, WebConfig.AppConfig.ProxyPort);
            // DefaultProxy is process-wide, so it is restored in finally along with the three
            // settings.
            IWebProxy direct = HttpClient.DefaultProxy;
            // The .invalid domain never resolves, so the sign-in can only succeed through the
            // proxy.
            WebConfig.AppConfig.AuthAddress = "http://lis.invalid/";
            WebConfig.AppConfig.ProxyAddress = "http://127.0.0.1";
            WebConfig.AppConfig.ProxyPort = ((IPEndPoint)proxy.LocalEndpoint).Port.ToString();
            try
            {
                // GetAuth blocks until the proxy answers, so it runs on its own task while this
                // thread plays the proxy.
                Task<string> token = Task.Run(Authentication.GetAuth);
                Task<TcpClient> accepted = proxy.AcceptTcpClientAsync();
                Assert.True(accepted.Wait(20000));
                using TcpClient client = accepted.Result;
                var reader = new StreamReader(client.GetStream());
                // A request sent to a proxy carries the absolute URI in its request line. That
                // line is what the caller checks.
                string request = reader.ReadLine();
                int length = 0;
                // Reads headers up to the blank line. For "Content-Length: 42", Substring(15)
                // leaves " 42", and int.Parse allows the leading space.
                for (string header = reader.ReadLine(); header.Length > 0; header = reader.ReadLine())
                    if (header.StartsWith("Content-Length:"))
                        length = int.Parse(header.Substring(15));
                // The body is read before replying, so the answer follows the whole request.
                reader.Read(new char[length], 0, length);
                // The nine-byte body "via-proxy" is what GetAuth returns as the token.
                client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 9\r\nConnection: close\r\n\r\nvia-proxy"));
                Assert.Equal("via-proxy", token.Result);
                return request;
            }
            finally
            {
                proxy.Stop();
                (WebConfig.AppConfig.AuthAddress, WebConfig.AppConfig.ProxyAddress, WebConfig.AppConfig.ProxyPort) = (auth, proxyAddress, proxyPort);
                HttpClient.DefaultProxy = direct;
            }
        }

        [Fact]
        public void TheTokenIsFetchedFromAuthWhenOptionsHoldNoneAndTakenFromOptionsOtherwise()
        {
            string dat = Path.Combine(LisStandIn.OptionsFolder, "ComPortTool.dat");
            string options = Path.Combine(LisStandIn.OptionsFolder, "options.txt");

            // The stand-in set an options.txt with the user and an empty token.
            Assert.Equal("POST http://lis.invalid/api/auth HTTP/1.1", SignInThroughAProxy());
            Assert.StartsWith(LisStandIn.User + "-", Authentication.GetAuth());

            LisStandIn.WriteOptions("file-token");
            var line = new WebDriverDirectiveLine { Id = 9001, SampleBarcode = "T1", DeviceSystemName = "A25-1" };
            line.Tests.Add(new WebTestResultValue { TestId = 101, Value = "1" });
            new FreshOrders().SaveDeviceResults(new[] { line });

            Assert.Equal("file-token", (string)_lis.Result(9001, 101)["Token"]);
            // Reading the options leaves ComPortTool.dat behind and removes options.txt.
            Assert.True(File.Exists(dat));
            Assert.False(File.Exists(options));
        }
    }
}
