using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using CompositionLib;
using DataAccessWeb;
using DriversBase;
using DriversManager;
using LisServer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace Tests.DriversManager
{
    /// <summary>
    /// The tests share the program files of the test output (Drivers/A25.dll, DriversRegistry.xml, errors.xml, the
    /// a25 folders, the log) and WebConfig, so they run alone, one after another.
    /// </summary>
    [CollectionDefinition("DriversManager", DisableParallelization = true)]
    public class DriversManagerCollection
    {
    }

    /// <summary>
    /// The service as DMMitra runs it: a DriverManager with the program's registry and A25 plug-in of the test output,
    /// against a stand-in LIS of its own (the A25 sample data with a qualitative test added, and a second line of sample
    /// 100001 that asks for GLU again).
    /// </summary>
    [Collection("DriversManager")]
    public class DriverManagerTests : IDisposable
    {
        private static readonly string Base = AppContext.BaseDirectory;
        private static readonly string In = Path.Combine(Base, "a25", "in");
        private static readonly string Out = Path.Combine(Base, "a25", "out");
        private static readonly string Errors = Path.Combine(Base, "errors.xml");
        private static readonly string Log = Path.Combine(Base, "Logs", "Applogs.txt");

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own LIS folder and
        /// results file.
        /// </summary>
        private readonly string _lisFolder = Path.Combine(Path.GetTempPath(), "dm-lis-" + Guid.NewGuid().ToString("N"));
        private readonly LisService _lis;
        /// <summary>
        /// Stays null until Start runs, which is why Dispose uses ?.
        /// </summary>
        private DriverManager _manager;

        public DriverManagerTests()
        {
            // As Program does: the registry's relative A25 folders lie under the program's folder.
            Directory.SetCurrentDirectory(Base);
            // Leftovers of an earlier test are removed, so the polling waits cannot match stale
            // files.
            if (Directory.Exists(Path.Combine(Base, "a25")))
                Directory.Delete(Path.Combine(Base, "a25"), true);
            Directory.CreateDirectory(In);
            Directory.CreateDirectory(Out);
            File.Delete(Errors);
            // The Logs folder may not exist yet, and File.Delete throws when the folder is
            // missing.
            if (File.Exists(Log))
                File.Delete(Log);
            // A process loads the plug-ins once; each test here starts the manager anew.
            ServiceLoader.GetInstance().ListDrivers.Clear();

            JsonObject data = JsonNode.Parse(File.ReadAllText(Path.Combine(Base, "a25-data.json"))).AsObject();
            data["Tests"].AsArray().Add(new JsonObject { ["ID"] = 105, ["Name"] = "HBsAg", ["ResultTypeData"] = 1 });
            data["Drivers"][0]["TestCollations"].AsArray().Add(new JsonObject { ["Code"] = "HBS", ["ID"] = 105 });
            data["Drivers"][0]["EnumCollations"].AsArray().Add(new JsonObject { ["Code"] = "POS", ["ID"] = 55 });
            data["Orders"][0]["DirectiveLines"][1]["Tests"].AsArray().Add(new JsonObject { ["ResultTypeData"] = 1, ["TestId"] = 105 });
            JsonNode repeated = data["Orders"][0]["DirectiveLines"][0].DeepClone();
            repeated["Id"] = 503;
            repeated["Tests"].AsArray().RemoveAt(1);
            data["Orders"][0]["DirectiveLines"].AsArray().Add(repeated);
            Directory.CreateDirectory(_lisFolder);
            File.WriteAllText(Path.Combine(_lisFolder, "data.json"), data.ToJsonString());

            int port = DriverUtils.Wait.FreePort();
            _lis = new LisService(Path.Combine(_lisFolder, "data.json"));
            _lis.Start(port);
            foreach (var address in typeof(WebConfig.ConnectSettings).GetProperties().Where(p => p.Name.EndsWith("Address") && p.Name != "ProxyAddress"))
                address.SetValue(WebConfig.AppConfig, "http://127.0.0.1:" + port + "/");
        }

        public void Dispose()
        {
            _manager?.DeInitialize();
            _lis.Stop();
            Directory.Delete(_lisFolder, true);
        }

        private void Start()
        {
            _manager = new DriverManager();
            // Initialize loads the registry and plug-ins and starts the devices.
            _manager.Initialize(null);
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Allows 60 s because the manager and the LIS work on their own timers.
            return DriverUtils.Wait.Until(condition, 60000);
        }

        private static string ReadShared(string file)
        {
            try
            {
                // Sharing ReadWrite and Delete lets the test read while the service still writes,
                // moves or deletes the file.
                using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    return new StreamReader(stream).ReadToEnd();
            }
            catch (IOException)
            {
                // A missing file throws FileNotFoundException, an IOException, so "not there yet"
                // reads as empty.
                return "";
            }
        }

        /// <summary>
        /// The result the stand-in stored for that line and test, or null.
        /// </summary>
        private JsonNode Stored(long lineId, long testId)
        {
            string text = ReadShared(Path.Combine(_lisFolder, "results.json"));
            // An empty or missing results file means nothing has been stored.
            return text.Length == 0 ? null : JsonNode.Parse(text).AsArray().FirstOrDefault(o => (long)o["LineId"] == lineId && (long)o["TestId"] == testId);
        }

        private static XElement[] KeptResults()
        {
            string text = ReadShared(Errors);
            // Each Result element in errors.xml is a value the manager kept because it could not
            // post it.
            return text.Length == 0 ? new XElement[0] : XDocument.Parse(text).Descendants("Result").ToArray();
        }

        private static void DropResults(string name, string lines)
        {
            string file = Path.Combine(Base, "a25", name);
            // Written beside the read folder and then moved in, so the driver never picks up a
            // half-written file.
            File.WriteAllText(file, lines);
            File.Move(file, Path.Combine(In, name));
        }

        [Fact]
        public void Start_LoadsRegistryAndPluginAndStartsTheA25Device()
        {
            Start();

            // The registration is bound only when the plug-in implements the host's IDeviceDriverRegistration.
            DriverRegistrationData driver = _manager.Registry.Data.Single();
            Assert.Equal(("A25", "A25-1"), (driver.SystemName, driver.Devices.Single().SystemName));
            Assert.IsAssignableFrom<IDeviceDriverRegistration>(driver.DriverRegistration);
            Assert.Equal("A25.A25DriverSettings", driver.Devices.Single().Settings.GetType().FullName);
            Assert.Contains("driver A25 #1 is started", ReadShared(Log));
        }

        [Fact]
        public void PluginDependencyWhoseNameIsPartOfOtherHostLibraryNames_IsLoadedByItsOwnName()
        {
            // The host's runtime.*.runtime.native.System.IO.Ports packages hold the name System.IO.Ports too.
            var context = (AssemblyLoadContext)Activator.CreateInstance(typeof(ServiceLoader).Assembly.GetType("CompositionLib.Core.DriverLoadContext"),
                new FileInfo(Path.Combine(Base, "Drivers", "A25.dll")));
            // Loading by the exact name must give System.IO.Ports itself, not a host library whose
            // name merely contains it.
            Assert.Equal("System.IO.Ports", context.LoadFromAssemblyName(new AssemblyName("System.IO.Ports")).GetName().Name);
        }

        [Theory]
        [InlineData("DriversRegistry.xml", "DriversRegistry.xml' not exists.")]
        [InlineData("Drivers", "LoadAllDriversPath")]
        [InlineData("", "Connection refused")]
        public void Start_WithoutRegistryPluginFolderOrLis_LogsTheFailureAndStopsTheHost(string missing, string logged)
        {
            string path = Path.Combine(Base, missing);
            // An empty name gives Base itself, so that case stops the LIS instead of moving a
            // folder.
            if (missing.Length == 0)
                _lis.Stop();
            else
                Directory.Move(path, path + ".away");
            try
            {
                IHost host = Host.CreateDefaultBuilder().ConfigureServices(s => s.AddHostedService<global::DMMitra.DMMitra>()).Build();
                // RunAsync completes only when the host stops, so finishing within 60 s shows the
                // failure stopped it.
                Task run = host.RunAsync();

                Assert.True(run.Wait(TimeSpan.FromSeconds(60)));
                Assert.Contains(logged, ReadShared(Log));
            }
            finally
            {
                if (missing.Length > 0)
                    Directory.Move(path + ".away", path);
            }
        }

        [Fact]
        public void PendingOrders_AreWrittenAsWorklistIntoTheA25WriteFolder()
        {
            Start();

            string worklist = Path.Combine(Out, "orders.txt");
            // Waits for the HBS line, which stems from the test added in the constructor.
            Assert.True(WaitFor(() => ReadShared(worklist).Contains("100002\tHBS")));
            // Splitting on both CR and LF and dropping empty parts handles CR LF endings; only the
            // first four tab fields are compared.
            Assert.Equal(new[] { "N\tSER\t100001\tGLU", "N\tSER\t100001\tCHOL", "N\tSER\t100002\tTRIG", "N\tSER\t100002\tALT", "N\tSER\t100002\tHBS" },
                         ReadShared(worklist).Split('\n', '\r').Where(o => o.Length > 0).Select(o => string.Join("\t", o.Split('\t').Take(4))));
        }

        [Fact]
        public void ResultFile_IsMappedAndStoredByTheLis_AndAnUnmappedValueStaysInErrorsXmlWithItsError()
        {
            Start();

            DropResults("r1.txt", "100001\tGLU\tSER\t5.4\tmg/dL\r\n100001\tCHOL\tSER\t190\tmg/dL\r\n");
            // Waits until CHOL (102) is stored and errors.xml holds nothing, so both lines have
            // been posted.
            Assert.True(WaitFor(() => Stored(501, 102) != null && KeptResults().Length == 0));
            JsonNode glucose = Stored(501, 101);
            Assert.Equal(("5.4", 7L, "100001"), ((string)glucose["Value"], (long)glucose["MuId"], (string)glucose["SampleBarcode"]));
            Assert.Equal("5.4", (string)Stored(503, 101)["Value"]);

            // WEAK matches no enum collation (only POS was added), so the qualitative value is
            // kept with an error.
            DropResults("r2.txt", "100002\tHBS\tSER\tWEAK\t\r\n");
            Assert.True(WaitFor(() => KeptResults().Any(o => o.Element("Error") != null)));
            XElement kept = KeptResults().Single();
            Assert.Equal(("HBS", "WEAK"), ((string)kept.Attribute("TestCode"), (string)kept.Attribute("Value")));
            Assert.Contains("WEAK", (string)kept.Element("Error").Attribute("Text"));
            Assert.Null(Stored(502, 105));
        }

        [Fact]
        public void ResultKeptInErrorsXml_IsPostedAfterTheNextStart()
        {
            // Preloads errors.xml as the manager writes it: device, then sample code, then result
            // attributes.
            new XDocument(new XElement("DriversData",
                new XElement("Device", new XAttribute("SystemName", "A25-1"), new XAttribute("Name", "A25 #1"),
                    new XElement("Sample", new XAttribute("Code", "100002"),
                        new XElement("Result", new XAttribute("TestCode", "TRIG"), new XAttribute("MUCode", "mg/dL"), new XAttribute("Value", "120"))))))
                .Save(Errors);

            Start();

            // The kept result is posted at start-up, and errors.xml is emptied afterwards.
            Assert.True(WaitFor(() => Stored(502, 103) != null && KeptResults().Length == 0));
            Assert.Equal("120", (string)Stored(502, 103)["Value"]);
        }

        [Fact]
        public void Stop_StopsTheDriversAndNothingIsReadOrSentAfterwards()
        {
            Start();
            Assert.True(WaitFor(() => File.Exists(Path.Combine(Out, "orders.txt"))));

            _manager.DeInitialize();
            DropResults("r1.txt", "100001\tGLU\tSER\t5.4\tmg/dL\r\n");
            // Absence cannot be polled, so the test waits a fixed 8 s, longer than the driver's
            // read period.
            Thread.Sleep(8000);

            // The file still lying in the read folder shows the stopped driver never read it.
            Assert.True(File.Exists(Path.Combine(In, "r1.txt")));
            Assert.Empty(KeptResults());
            Assert.Null(Stored(501, 101));
        }
    }
}
