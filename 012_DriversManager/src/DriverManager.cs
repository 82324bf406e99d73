/*
 * Loads the device driver registry from DriversRegistry.xml, loads the driver plug-ins it names,
 * and links each registry entry to its loaded registration object. Initialize must run first: it
 * fills _registry, builds per-driver collation maps from the data provider, and creates and starts
 * drivers for enabled devices, handing each the OnGetDriverResults and GetDirectiveLines
 * callbacks. It then loads initial orders into _requests and sends them to the devices. It queues
 * results saved in errors.xml into the per-driver queues in _resultsToSave, and last of all starts
 * the InquiryHelper, which is given this manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;
using System.Diagnostics;

using CommonLib;

using DriversBase;
using LISDataAccess.Entities.DriverManagerEntities;
using DataAccessWeb;
using Utilities.Utils;

using Wintellect.PowerCollections;
using System.Reflection;
using Utilities;
using LISDataAccess.DataProviders.DriverManagerProviders;
using CompositionLib;

using Utilities.Helpers.InquiryHelper;

using LISDataAccess.DataProviders.PreanalyticData;
using LISDataAccess.DataProviders.RefCharProviders;
using LISDataAccess.DataProviders.PersonProviders;
using LISDataAccess.Entities.TestEntities;
using LISDataAccess.DataProviders;
using Utilities.XmlParsing;
using System.Threading;
using Utilities.Helpers;


namespace DriversManager
{
    public partial class DriverManager : IInquiryHolder
    {
        /// <summary>
        /// Results that were not saved are kept in errors.xml in the application base directory.
        /// Initialize reads the file back into _doc, or creates it with an empty DriversData root
        /// when it is missing or cannot be read.
        /// </summary>
        readonly string _xmlResultsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "errors.xml");
        readonly string _fileInResult = "FileInResult";
        private int _inquiryTicks = 60;
        /// <summary>
        /// Root folder for DriversRegistry.xml and for DriversPath; set once in the constructor.
        /// </summary>
        private readonly string _basepath;
        private const string _qualityString = "QualityControlSample";


        // device systemname based
        Dictionary<string, long> _startedDrivers;
        // device systemname based
        Dictionary<string, long> _startedDevices;

        /// <summary>
        /// Static, so all instances share it; each call of the public InitializeDriversRegistry
        /// overload replaces it with a new list of distinct assemblies: each registration's
        /// assembly and, when one is returned, the assembly of its default settings type.
        /// </summary>
        internal static IList<Assembly> MefAssemblies { get; private set; }

        /// <summary>
        /// Set by InitializeDriversRegistry, or taken as given by Initialize; when built from the
        /// file, every entry whose plug-in did not load has been removed.
        /// </summary>
        private DriversRegistry _registry;
        
        /// <summary>
        /// Holds only drivers whose creation and Start succeeded in Initialize; the initial order
        /// loading walks this set.
        /// </summary>
        private Set<IDeviceDriver> _startedDeviceDrivers;

        private InquiryHelper _inquiryHelper;

        private int _pingTicks;

        /// <summary>
        /// One queue per started driver. PushNotSavedResults finds a queue by comparing the
        /// driver's Marker DeviceData.SystemName with a Device element's SystemName, and takes
        /// _resultsQueueCS while doing so.
        /// </summary>
        private Dictionary<IDeviceDriver, Queue<DeviceDriverResult>> _resultsToSave;
        private ResultInputManager _resultManager;
        private DirectiveLineProvider _resultProvider;
        private IDirectiveManager _directiveManager;
        private IRefCharValueDP _refCharValueDP;
        private IExternalDirectiveDP _directiveProvider;
        private IPersonManager _personManager;
        
        private IDriverDP _driverDataProvider;

        /// <summary>
        /// The seven collation maps are filled by RegMapItems; each key is the
        /// DriverRegistrationData whose SystemName matches the rows' DriverSystemName, and each
        /// value holds all rows for that driver.
        /// </summary>
        private Dictionary<object, List<DriverEnumValueCollation>> _enumDict;
        private Dictionary<object, List<DriverMUCollation>> _muDict;
        private Dictionary<object, List<DriverTestCollation>> _testsDict;
        private Dictionary<object, List<DriverTestCollationSE>> _testsDictSE;
        private Dictionary<object, List<DriverBiomaterialTypeCollaction>> _bmDict;
        private Dictionary<object, List<DriverAntibioticCollaction>> _antibioticDict;
        private Dictionary<object, List<DriverBacterieCollaction>> _bacterieDict;



        /// <summary>
        /// Lock object for the result queues in _resultsToSave; Initialize holds it while it queues
        /// the saved results.
        /// </summary>
        readonly object _resultsQueueCS = new object();

        private IEnumerable<ComputationalTestFormula> _computationalTests;

        readonly object _saveResultsCS = new object();
        /// <summary>
        /// In-memory copy of errors.xml, with Device, Sample and Result elements under the
        /// DriversData root.
        /// </summary>
        private XDocument _doc;

        private long _isNoResultsTestId;
        private long _isNoResultsEnumId;

        /// <summary>
        /// Tracks every started driver and its orders; Initialize locks this object while it loads
        /// the initial orders.
        /// </summary>
        private RequestsHolder _requests;
        private Transliterator _translator;

        /// <summary>
        /// Chains to the basepath constructor with the application base directory, then registers
        /// CodePagesEncodingProvider so that Encoding.GetEncoding can return legacy code-page
        /// encodings on .NET Core.
        /// </summary>
        public DriverManager() : this(AppDomain.CurrentDomain.BaseDirectory)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);//подключить все страницы кодировок
        }

        /// <summary>
        /// DriversPath is the Drivers subfolder of basepath; nothing is loaded until Initialize
        /// runs.
        /// </summary>
        public DriverManager(string basepath)
        {
            _basepath = basepath;
            DriversPath = Path.Combine(basepath, "Drivers");
        }

        /// <summary>
        /// Overwrites DriversRegistry.xml with the in-memory registry. Entries removed for plug-ins
        /// that did not load are not written.
        /// </summary>
        public void SaveDriversRegistry()
        {
            var s = new XmlSerializableBase<DriversRegistry>()
                        {
                            Data = _registry
                        };
            s.Save(Path.Combine(_basepath, "DriversRegistry.xml"));
        }

        public DriversRegistry Registry
        {
            get
            {
                return _registry;
            }
        }

        /// <summary>
        /// Reads the registry file. When the file is missing or has no entries, it logs and returns
        /// with _registry left as it was. Otherwise it has ServiceLoader load
        /// IDeviceDriverRegistration implementations from the DLLs named in the entries, converts
        /// each loaded object with as, and binds them without registering new drivers when called
        /// from Initialize.
        /// </summary>
        private void InitializeDriversRegistry(bool registerNewDrivers)
        {
            try
            {
                var registry = GetDriverRegistryData();
                if (registry == null || registry.Data.Count == 0)
                {
                    ApplicationLogger.Information("No driver registration data found.");
                    return;
                }

                ServiceLoader.GetInstance().GetObjectDriver(typeof(IDeviceDriverRegistration), registry.Data.Select(o => o.DriverDll).ToArray());

                var drivers = (ServiceLoader.GetInstance().ListDrivers as List<object>).Select(di => di as IDeviceDriverRegistration).ToList();

                InitializeDriversRegistry(drivers, registerNewDrivers);
            }
            catch (ReflectionTypeLoadException loadErr)
            {
                // A type-load failure is logged with its own message, every loader exception
                // message and the whole inner exception chain, then rethrown with throw so the
                // stack trace is kept.
                StringBuilder msg = new StringBuilder(loadErr.Message);
                msg.AppendLine();
                msg.AppendLine("While trying to load composable parts the follwing loader exceptions were found: ");
                foreach (Exception ex in loadErr.LoaderExceptions)
                {
                    msg.AppendLine(ex.Message);
                }

                // Walks InnerException until null, so nested causes of any depth reach the log.
                var ie = loadErr.InnerException;
                while (ie != null)
                {
                    msg.AppendLine("innerexeptions were found: ");
                    msg.AppendLine(ie.Message);
                    ie = ie.InnerException;
                }

                ApplicationLogger.Error(msg.ToString());
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure logs its message and inner chain the same way and is rethrown
                // to Initialize.
                StringBuilder msg = new StringBuilder(ex.Message);
                var ie = ex.InnerException;
                while (ie != null)
                {
                    msg.AppendLine("innerexeptions were found: ");
                    msg.AppendLine(ie.Message);
                    ie = ie.InnerException;
                }

                ApplicationLogger.Error(msg.ToString());
                throw;
            }
        }

        /// <summary>
        /// Returns null when the file does not exist and logs an error; otherwise returns the
        /// deserialized registry.
        /// </summary>
        private DriversRegistry GetDriverRegistryData()
        {
            var s = new XmlSerializableBase<DriversRegistry>();
            var drname = Path.Combine(_basepath, "DriversRegistry.xml");

            if (!File.Exists(drname))
            {
                ApplicationLogger.Error("File '" + drname + "' not exists.");
                return null;
            }

            s.Load(drname);
            return s.Data;
        }

        public string DriversPath { get; private set; }

        /// <summary>
        /// Makes two passes over driversInfo: the first gathers plug-in assemblies into
        /// MefAssemblies, and the second matches each registration to a registry entry loaded again
        /// from DriversRegistry.xml. New entries may be added and saved, and entries with no loaded
        /// plug-in are dropped before the result becomes _registry.
        /// </summary>
        public void InitializeDriversRegistry(IEnumerable<IDeviceDriverRegistration> driversInfo, bool registerNewDrivers)
        {
            var s = new XmlSerializableBase<DriversRegistry>();

            var drname = Path.Combine(_basepath, "DriversRegistry.xml");

            MefAssemblies = new List<Assembly>();

            foreach (IDeviceDriverRegistration driverReg in driversInfo)
            {
                var ass = driverReg.GetType().Assembly;
                if (!MefAssemblies.Contains(ass))
                {
                    MefAssemblies.Add(ass);
                }

                // CreateDefaultSettings is called here only to find the settings type's assembly;
                // a null result adds nothing.
                var settings = driverReg.CreateDefaultSettings();
                if (settings != null)
                {
                    ass = settings.GetType().Assembly;
                    if (!MefAssemblies.Contains(ass))
                    {
                        MefAssemblies.Add(ass);
                    }
                }
            }


            s.Load(drname);

            var res = s.Data;

            var shouldSave = false;

            // init new drivers form directory (settings, devices)
            foreach (IDeviceDriverRegistration driverReg in driversInfo)
            {
                // Matching uses the assembly file name without its extension and ignores case; for
                // example, an assembly loaded from Drivers/Bs480.dll yields "Bs480", which matches
                // a DriverDll of "BS480".
                var dllname = Path.GetFileNameWithoutExtension(driverReg.GetType().Assembly.Location);
                var regdriver = res.Data.FirstOrDefault(o => o.DriverDll.ToUpper() == dllname.ToUpper());
                // An unknown plug-in is registered only when registerNewDrivers is true.
                // RegisterDriver supplies the system name, which is stored in lower case with an
                // empty device list. If registration throws, the exception is swallowed, the
                // plug-in stays unregistered and its entry is removed below.
                if (regdriver == null && registerNewDrivers)
                {
                    // create new default settings for driver and save driver settings
                    try
                    {
                        var sysName = RegisterDriver(driverReg);

                        regdriver = new DriverRegistrationData
                                        {
                                            DriverDll = dllname,
                                            SystemName = sysName.ToLower(),
                                            Devices = new List<DeviceData>()
                                        };

                        res.Data.Add(regdriver);
                        shouldSave = true;
                    }
                    catch (Exception)
                    {
                    }
                }

                // Binds the loaded registration and points each device back to its entry; entries
                // that get no registration here are the ones RemoveAll drops.
                if (regdriver != null)
                {
                    regdriver.DriverRegistration = driverReg;
                    foreach (var dev in regdriver.Devices)
                    {
                        dev.ParentDriverRegistration = regdriver;
                    }
                }
            }

            // save all default setting for all subdrivers and standalone devices
            if (shouldSave)
            {
                s.Save(drname);
            }

            // remove all registrations of unregistred plugin
            res.Data.RemoveAll(o => o.DriverRegistration == null);

            _registry = res;
        }

        /// <summary>
        /// Groups source rows by DriverSystemName under the registry entry whose SystemName matches
        /// exactly, case included. Sorting makes equal names adjacent, so each name gets one list.
        /// Example: rows named a, b, a, x with registry names a and b give a with 2 rows and b with
        /// 1 row, and the x row is skipped by continue.
        /// </summary>
        private void RegMapItems<TSource>(IEnumerable<TSource> source, out Dictionary<object, List<TSource>> regDict)  
            where TSource : DriverCollaction
        {
            regDict = new Dictionary<object, List<TSource>>();

            DriverRegistrationData prevRegDrvName = null;
            List<TSource> sourceDict = null;

            // Runs on every call, so building the seven maps logs the registry names seven times.
            foreach (DriverRegistrationData dr in _registry.Data)
            {
                ApplicationLogger.Information("System names from registry " + dr.SystemName);
            }


            foreach (var row in source.OrderBy(o => o.DriverSystemName))
            {
                var sysname = row.DriverSystemName;
                if (prevRegDrvName == null || sysname != prevRegDrvName.SystemName)
                {
                    ApplicationLogger.Information("System name from collation " + sysname);
                    if (_registry != null)
                    {
                        if (_registry.Data != null && _registry.Data.Count > 0)
                        {
                            // When several entries share a system name, First takes the first one;
                            // a name with no entry leaves the row unadded.
                            int c =_registry.Data.Where(o => o.SystemName == sysname).Count();
                            if (c > 0)
                            {
                                var driverRegistrationData = _registry.Data.First(o => o.SystemName == sysname);
                                prevRegDrvName = driverRegistrationData;
                                sourceDict = new List<TSource>();
                                regDict.Add(driverRegistrationData, sourceDict);
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                }

                sourceDict.Add(row);
            }
        }

        /// <summary>
        /// Asks the data provider once per collation kind for every registry system name and fills
        /// the seven maps; _registry must already be set. Test collations are also copied into
        /// DriverTestCollationSE rows, one per test row with the same driver, so _testsDictSE has
        /// the same keys as _testsDict.
        /// </summary>
        private void InitializeDriverCollationsMap()
        {
            DriverDataProvider dp = new DriverDataProvider();

            string[] drivers = _registry.Data.Select(o => o.SystemName).ToArray();

            RegMapItems(dp.GetDriversEnumValues(drivers), out _enumDict);
            RegMapItems(dp.GetDriversMeasureUnits(drivers), out _muDict);


            var tests = dp.GetDriversTestCollations(drivers);

            RegMapItems(tests, out _testsDict);

            // collate of oplevel tests within the level of a given equipment
            List<DriverTestCollationSE> seTests = new List<DriverTestCollationSE>();

            // Code, device, driver, entity and method fields are copied as they are; the three
            // research fields are set to 0.
            foreach (var coll in tests)
            {
                DriverTestCollationSE ct = new DriverTestCollationSE();
                ct.Code = coll.Code;
                ct.DeviceId = coll.DeviceId;
                ct.DeviceSystemName = coll.DeviceSystemName;
                ct.DriverSystemName = coll.DriverSystemName;
                ct.SystemEntityId = coll.SystemEntityId;
                ct.MethodId = coll.MethodId;
                ct.ResearchId = 0;
                ct.ResearchMethodDeviceId = 0;
                ct.ResearchMethodId = 0;
                ApplicationLogger.Information("Full Test " + ct.Code + " ID " + ct.SystemEntityId.ToString());
                seTests.Add(ct);
            }

            RegMapItems(seTests.ToArray(), out _testsDictSE);

            RegMapItems(dp.GetDriverBiomaterials(drivers), out _bmDict);
            RegMapItems(dp.GetDriverAntibiotics(drivers), out _antibioticDict);
            RegMapItems(dp.GetDriverBacteries(drivers), out _bacterieDict);
        }

        /// <summary>
        /// For each Device element, it finds the started driver whose DeviceData.SystemName equals
        /// the element's SystemName. Each Sample below that element becomes a DeviceDriverResult,
        /// with one test result per Result element, and goes into that driver's queue. Callers hold
        /// _resultsQueueCS; an element without one of the attributes read makes .Value throw.
        /// </summary>
        private void PushNotSavedResults()
        {
            using (var deviceEnum = _doc.Descendants("Device").GetEnumerator())
            {
                while (deviceEnum.MoveNext())
                {
                    var device = deviceEnum.Current;

                    var dd = _resultsToSave.FirstOrDefault(o => ((DeviceData)o.Key.Marker).SystemName == device.Attribute("SystemName").Value);

                    // FirstOrDefault on the dictionary returns a default pair with a null Key when
                    // no started driver matches, so saved results for devices not running now stay
                    // in the file and are not queued.
                    if (dd.Key != null)
                    {
                        foreach (var sample in device.Descendants("Sample"))
                        {
                            var results = sample.Descendants("Result");
                            var res = new DeviceDriverResult()
                                          {
                                              SampleCode = sample.Attribute("Code").Value,
                                              TestResults = new DeviceDriverTestResult[results.Count()]
                                          };

                            // The array was sized from the same Result query, so i fills each slot
                            // in document order without overrun.
                            var i = 0;
                            foreach (var r in sample.Descendants("Result"))
                            {
                                ((DeviceDriverTestResult[])res.TestResults)[i++] = new DeviceDriverTestResult
                                                           {
                                                               TestCode = r.Attribute("TestCode").Value,
                                                               MUCode = r.Attribute("MUCode").Value,
                                                               Value = r.Attribute("Value").Value
                                                           };

                            }

                            ApplicationLogger.Debug("Enqueued {0}", res.SampleCode);
                            dd.Value.Enqueue(res);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Runs in this order: logging, registry, providers and holders, device list, collation
        /// maps, errors.xml, driver start, initial orders under the _requests lock, queuing of
        /// saved results, and last the inquiry helper. A failure on one device or order is logged
        /// and skipped; any other exception is logged and rethrown.
        /// </summary>
        public void Initialize(DriversRegistry registry = null)
        {
            try
            {
                ApplicationLogger.Initialize(LogLevel.Debug);

                if (registry == null)
                {
                    // Without a supplied registry it is read from file and only drivers already
                    // listed there are bound; new plug-ins are not registered.
                    InitializeDriversRegistry(false);
                }
                else
                {
                    _registry = registry;
                }

                

                _resultsToSave = new Dictionary<IDeviceDriver, Queue<DeviceDriverResult>>();

                _driverDataProvider = new DriverDataProvider();

                _resultManager = new ResultInputManager();
                _resultProvider = new DirectiveLineProvider();

                _requests = new RequestsHolder();

                _startedDrivers = new Dictionary<string,long>();
                _startedDevices = new Dictionary<string, long>();

                _isNoResultsTestId = -100;
                _isNoResultsEnumId = -100;

                // Devices known to the data provider for the registry's drivers; registry devices
                // are matched to them by SystemName, ignoring case.
                var devices = _driverDataProvider.GetDriversDevices(_registry.Data.Select(o => o.SystemName).ToList());

                InitializeDriverCollationsMap();


                ApplicationLogger.Information("Devices received from MIS");


                _startedDeviceDrivers = new Set<IDeviceDriver>();

                // If errors.xml cannot be parsed, it is copied aside under a name built from the
                // current time in yyyyMMddHHmmss form and then deleted. The delete is retried once
                // after 5 seconds, and a second failure reaches the outer catch and stops
                // Initialize. A new empty document is then saved in its place.
                if (File.Exists(_xmlResultsFile))
                {
                    try
                    {
                        _doc = XDocument.Load(_xmlResultsFile);
                    }
                    catch (Exception ex)
                    {

                        ApplicationLogger.Information("Error with errors.xml while reading");
                        ApplicationLogger.Information(ex.Message);
                        ApplicationLogger.Information("Trying to recreate");

                        _doc = new XDocument(new[] { new XElement("DriversData") });
                        if (File.Exists(_xmlResultsFile))
                        {
                            File.Copy(_xmlResultsFile, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "errors-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"));

                            try
                            {
                                File.Delete(_xmlResultsFile);
                            }
                            catch (Exception)
                            {

                                ApplicationLogger.Information("could not delete errors.xml. wait 5 sec and try again");
                                Thread.Sleep(5000);
                                File.Delete(_xmlResultsFile);
                            }
                        }
                        _doc.Save(_xmlResultsFile);
                    }
                }
                else
                {
                    // Saving straight away means the file exists for later writes even when no
                    // results were ever kept.
                    _doc = new XDocument(new[] { new XElement("DriversData") });
                    _doc.Save(_xmlResultsFile);
                }




                // Only registry entries whose DriverDll, in upper case, appears in this list are
                // started; every other entry is logged and skipped without creating its devices.
                string[] workingDrivers = new[] 
                {
                    "MINDRAYBC6800", "A25", "DIRUIBF6800", "AL3000", "BIOSSAYS240", "MAGLUMI", "BC5300", "MR96A", "ELITE580",
                    "ERBAXL100", "H300", "COBAS311", "SYSMEXXN550", "SYSMEXXN1000", "ROLLERXPN", "URISEDMINI", "URISCAN",
                    "HEMAX530AL", "H500", "H100LAN", "ALISEI", "ALISEIASTM", "BS480", "BS230", "BS200", "BC5150", "BS240",
                    "FC360", "TS60", "TS190", "MEK7300", "CELLTAC", "URILIT500", "ACL900ASTM", "CA500LAN", "DYMINDDH76",
                    "DYMINDDF55", "ВЕР2000", "ACCENT200", "FUS2000HL7", "COBASE411", "COBASC111", "STAR", "SYSMEXXT4000I",
                    "AU680DRIVER", "SYSMEXXP300", "WONDFOFS205", "ELITE580", "URISYS1100", "HELENAAGGRAM", "ROTEMDELTA",
                    "GEMPREMIER5000", "TEG5000", "PATHFAST", "ECL8000", "PANTHER", "BA400", "MAGELLANASTM", "ALISEI", "ALISEIASTM",
                    "BC760", "ACLTOPASTM", "ACL900ASTM", "GEMPREMIER3500", "AX4030", "LIFOTRONICH9", "MEK8222"
                };
                
                foreach (var driverregdata in _registry.Data)
                {
                    if (!workingDrivers.Contains(driverregdata.DriverDll.ToUpper()))
                    {
                        ApplicationLogger.Information("Only driver from list driver works with test version");
                        continue;
                    }
                    else
                    {
                        ApplicationLogger.Information("driver from list found");
                    }

                    foreach (var devicedata in driverregdata.Devices)
                    {
                        // A device is skipped when the data provider has no record of it or its
                        // work mode is Disabled.
                        var devInfo = devices.FirstOrDefault(o => o.SystemName.ToUpper() == devicedata.SystemName.ToUpper());

                        if (devInfo == null || devicedata.WorkMode == DeviceWorkMode.Disabled)
                        {
                            ApplicationLogger.Information("Continue because no driver information or bad workmode");
                            continue;
                        }

                        var driverSystemName = devInfo.DriverSystemName.ToUpper();
                        var devSystemName = devInfo.SystemName.ToUpper();

                        try
                        {
                            // The organisational fields come from the data provider and are copied
                            // into the registry DeviceData before the driver is created, so the
                            // driver is built with them. The code then reads device.Marker as
                            // DeviceData, as do the order loading and PushNotSavedResults.
                            devicedata.Lpu = devInfo.Lpu;
                            devicedata.Cablab = devInfo.Cablab;
                            devicedata.Department = devInfo.Department;
                            devicedata.Divisions = devInfo.Divisions;
                            var device = driverregdata.DriverRegistration.CreateDeviceDriver(devicedata, devicedata.Settings, devicedata.WorkMode,
                                                                                             OnGetDriverResults, GetDirectiveLines);

                            var devdata = (DeviceData)device.Marker;


                            ApplicationLogger.Information("\r\ndriver {0}(SystemName={1}) is created,\r\nWorkMode = {2},\r\n Options = {3},\r\nAddressType={4}, Lpu= {5}, Dep = {6}, Div = {7}, Cab = {8}\r\n",
                                devdata.Name,
                                devdata.SystemName,
                                devdata.WorkMode,
                                devdata.Options,
                                devdata.AddressType,
                                devdata.Lpu.HasValue ? devdata.Lpu.Value.ToString() : "",
                                devdata.Department.HasValue ? devdata.Department.Value.ToString() : "",
                                devdata.Divisions.HasValue ? devdata.Divisions.Value.ToString() : "",
                                devdata.Cablab.HasValue ? devdata.Cablab.Value.ToString() : ""
                                );

                            // Start runs before the driver is added to any collection, so a driver
                            // whose Start throws is logged and never gets a result queue, an order
                            // slot or a place in the started set.
                            device.Start();

                            ApplicationLogger.Information("\r\ndriver {0} is started", devdata.Name);

                            _resultsToSave.Add(device, new Queue<DeviceDriverResult>());

                            // add device to requests manager
                            _requests.AddDriver(device);

                            _startedDeviceDrivers.Add(device);

                            // The ContainsKey checks stop Add from throwing when a driver has
                            // several devices; the first device seen sets the id kept for its
                            // driver name.
                            if (!_startedDrivers.ContainsKey(devInfo.DriverSystemName))
                                _startedDrivers.Add(devInfo.DriverSystemName, devInfo.IdDriver);

                            if (!_startedDevices.ContainsKey(devInfo.SystemName))
                                _startedDevices.Add(devInfo.SystemName, devInfo.Id);


                        }
                        catch (Exception ex)
                        {
                            ApplicationLogger.Log(ex);
                            continue;
                        }
                    }
                }

                // Orders for position-addressed devices are queried with true and those for
                // barcode-addressed devices with false. A device with any other address type gets
                // neither, and the Count checks skip the query when no started device has that
                // type.
                lock (_requests)
                {
                    // Инициализация первоначальных ордеров
                    try
                    {

                        var requests = new List<WebDeviceOrder>();

                        var newOrders = new List<WebDeviceOrder>();
                        var lockOrdersNames = _startedDeviceDrivers.Where(o => ((DeviceData)o.Marker).AddressType == DeviceAddressType.BySamplePosition).Select(o => ((DeviceData)o.Marker).SystemName);
                        if (lockOrdersNames != null && lockOrdersNames.Count() > 0)
                        {
                            var lockedOrders = _resultProvider.GetRequestedDriverDirectiveLines(lockOrdersNames, true);


                            newOrders = lockedOrders.ToList();
                            requests.AddRange(newOrders);
                        }
                        var notLockOrdersNames = _startedDeviceDrivers.Where(o => ((DeviceData)o.Marker).AddressType == DeviceAddressType.BySampleBarcode).Select(o => ((DeviceData)o.Marker).SystemName);
                        if (notLockOrdersNames != null && notLockOrdersNames.Count() > 0)
                        {
                            requests.AddRange(_resultProvider.GetRequestedDriverDirectiveLines(notLockOrdersNames, false));
                        }


                        foreach (var device in _startedDeviceDrivers)
                        {
                            var dev = (DeviceData)device.Marker;

                            // A position-addressed device gets only orders from the first query
                            // and registers each whole order with AddPutOrder. A barcode-addressed
                            // device takes its orders from the combined list and registers only
                            // their lines. Each order is then sent to the device.
                            var devOrders = dev.AddressType == DeviceAddressType.BySamplePosition
                                                ? newOrders.Where(o => o.DeviceSystemName == dev.SystemName)
                                                : requests.Where(o => o.DeviceSystemName == dev.SystemName);
                            if (devOrders != null)
                            {
                                foreach (var o in devOrders)
                                {
                                    if (dev.AddressType == DeviceAddressType.BySamplePosition)
                                    {
                                        // специально добавляем ордер из результирующего блока, чтобы прикрутить пробирку                                
                                        _requests.AddPutOrder(device, o);
                                    }
                                    else
                                    {
                                        _requests.AddDirectiveLines(device, o.Lines);
                                    }
                                    try
                                    {
                                        // A send failure is logged and the loop moves on to the
                                        // next order, so remaining devices still receive theirs.
                                        SendOrderOldToDevice(device, o);
                                    }
                                    catch (Exception ex)
                                    {
                                        ApplicationLogger.Log(ex);
                                        continue;
                                    }
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure outside the per-order send, such as in a provider query, ends
                        // order loading for all remaining devices, but Initialize still goes on.
                        ApplicationLogger.Log(ex);
                    }

                }//lock

                // Results kept in errors.xml by an earlier run are queued again for the started
                // devices, so the next ticks send them.
                lock (_resultsQueueCS)
                    PushNotSavedResults();




                // Started last, once drivers, orders and queued results are in place; it gets 3000
                // and this manager as its IInquiryHolder.
                _inquiryHelper = new InquiryHelper(3000, this);
                _inquiryHelper.Start();
            }
            catch (Exception ex)
            {
                // Logged and rethrown so the caller sees the failure; drivers started before the
                // error stay running.
                ApplicationLogger.Log(ex);
                throw;
            }


        }
    }
}
