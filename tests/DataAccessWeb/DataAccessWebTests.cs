using System.IO;
using System.Linq;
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

            // These A25 calls fill the cache that the "NONE" calls below read back.
            var device = provider.GetDriversDevices(new[] { "A25" }).Single();
            Assert.Equal(("A25-1", 10L, 1L, "A25"), (device.SystemName, device.Id, device.IdDriver, device.DriverSystemName));
            Assert.Equal(101, provider.GetDriversTestCollations(new[] { "A25" }).Single(o => o.Code == "GLU").SystemEntityId);
            Assert.Equal(7, provider.GetDriversMeasureUnits(new[] { "A25" }).Single(o => o.Code == "mg/dL").SystemEntityId);
            Assert.Equal(3, provider.GetDriverBiomaterials(new[] { "A25" }).Single(o => o.Code == "SER").SystemEntityId);

            // The stand-in knows no driver of that name and answers empty lists.
            Assert.Equal("A25-1", provider.GetDriversDevices(new[] { "NONE" }).Single().SystemName);
            Assert.Equal(101, provider.GetDriversTestCollations(new[] { "NONE" }).Single(o => o.Code == "GLU").SystemEntityId);
            // The cache is kept under Default next to the test binaries.
            Assert.True(File.Exists(Path.Combine(System.AppContext.BaseDirectory, "Default", "devices.json")));
        }

        [Fact]
        public void PendingOrdersAreFetchedForADeviceAsWebDeviceOrders()
        {
            WebDeviceOrder order = new DirectiveLineProvider().GetOrderedDriverDirectiveLines(new[] { "A25-1" }, false).Single(o => o.Id == 1);

            WebDriverDirectiveLine line = order.Lines.Single(o => o.Id == 502);
            Assert.Equal("A25-1", order.DeviceSystemName);
            Assert.Equal(("100002", "PETROVA", Sex.Female, 3L, 10L), (line.SampleBarcode, line.PatientName1, line.PatientSex, line.IdBiomaterialType, line.IdDevice));
            // Tests 103 and 104 are pending, so none is filled.
            Assert.Equal(new long[] { 103, 104 }, line.Tests.Select(o => o.TestId));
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
            // The new directive is read back by its barcode.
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

            // Only glucose has a value, so only test 101 is stored, and the line is reported
            // Ready.
            var status = new ResultInputManager().SaveDeviceResults(new[] { line }).Single();

            Assert.Equal((501L, DirectiveLineStatus.Ready), (status.Id, status.Status));
            var stored = _lis.Result(501, 101);
            Assert.Equal(("95", 7L, "100001"), ((string)stored["Value"], (long)stored["MuId"], (string)stored["SampleBarcode"]));
            Assert.Null(_lis.Result(501, 102));
        }

        [Fact]
        public void TheTokenIsFetchedFromAuthWhenOptionsHoldNoneAndTakenFromOptionsOtherwise()
        {
            string dat = Path.Combine(LisStandIn.OptionsFolder, "ComPortTool.dat");
            string options = Path.Combine(LisStandIn.OptionsFolder, "options.txt");

            // The stand-in set an options.txt with the user and an empty token.
            Assert.StartsWith(LisStandIn.User + "-", Authentication.GetAuth());

            // The token now comes from the options file instead of being fetched.
            LisStandIn.WriteOptions("file-token");
            var line = new WebDriverDirectiveLine { Id = 9001, SampleBarcode = "T1", DeviceSystemName = "A25-1" };
            line.Tests.Add(new WebTestResultValue { TestId = 101, Value = "1" });
            new FreshOrders().SaveDeviceResults(new[] { line });

            Assert.Equal("file-token", (string)_lis.Result(9001, 101)["Token"]);
            // Saving consumes options.txt and leaves ComPortTool.dat in its place.
            Assert.True(File.Exists(dat));
            Assert.False(File.Exists(options));
        }
    }
}
