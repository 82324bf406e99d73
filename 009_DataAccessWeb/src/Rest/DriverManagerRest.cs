/*
 * Builds per-driver collation rows for devices, tests, biomaterials, measure units, bacteries,
 * antibiotics and enum values, and tags each row with the driver system name it came from. Each
 * public Get method loops over the given system names, calls a private fetcher for each name and
 * maps every returned item to a row. The fetchers for devices, tests, biomaterials, measure units
 * and enums all follow the same steps. Each lazily obtains a bearer token into an instance field,
 * sets process-wide TLS and proxy settings, POSTs a small JSON body naming the driver and blocks
 * on the reply. It then parses the body only after the status check passes. All of this runs on
 * one shared instance reached through Instance, so cached tokens persist from one call to the
 * next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataAccessWeb.Rest.Classes;
using LISDataAccess.Entities;
using LISDataAccess.Entities.DriverManagerEntities;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using CommonLib;
using System.Net;

namespace DataAccessWeb.Rest
{
    /// <summary>
    /// Holds the bearer tokens as instance state, so every caller going through Instance shares the
    /// same cached tokens and the same lazy fetch of them.
    /// </summary>
    public class DriverManagerRest
    {
        #region singleton
        /// <summary>
        /// Protected, so code outside this class and its derived classes cannot create a second
        /// instance and has to go through Instance.
        /// </summary>
        protected DriverManagerRest()
        {
        }

        /// <summary>
        /// Bearer token for the device, test and measure-unit requests. An empty value means it has
        /// not been fetched yet, and the first of those calls fills it from Authentication.GetAuth.
        /// The shown code never clears it afterwards, so every later request reuses that same
        /// value.
        /// </summary>
        private string tokenManager = "";
        private string tokenDevices = "";
        private string tokenTests = "";
        /// <summary>
        /// Bearer token for the biomaterial request, filled the same lazy way on first use and kept
        /// apart from tokenManager.
        /// </summary>
        private string tokenBiomat = "";
        private string tokenMU = "";
        private string tokenBac = "";
        /// <summary>
        /// Bearer token that GetEnums sends with the enum-value request, filled on its first call.
        /// </summary>
        private string tokenAnti = "";

        /// <summary>
        /// Gets the singleton class instance.
        /// </summary>
        public static DriverManagerRest Instance
        {
            // Delegates to the nested creator class, which owns the only stored reference to the
            // instance.
            get { return DriverManagerRestCreator.Instance; }
        }

        /// <summary>
        /// Keeps the one instance in a static readonly field, so the runtime's type initializer
        /// creates it exactly once, and that initialization is thread-safe without any explicit
        /// lock.
        /// </summary>
        class DriverManagerRestCreator
        {
            /// <summary>
            /// Gets the singleton class instance.
            /// </summary>
            public static DriverManagerRest Instance
            {
                get { return instance; }
            }

            static readonly DriverManagerRest instance = new DriverManagerRest();
        }

        #endregion

        #region Devices
        /// <summary>
        /// Gets the drivers devices
        /// </summary>
        /// <param name="systemNames"></param>
        /// <returns></returns>
        public IEnumerable<DriverDeviceInfo> GetDriversDevices(IEnumerable<string> systemNames)
        {
            // Unlike the other public methods, this one has no try/catch. An exception from
            // GetDriverDevices, such as a failed connection surfacing through .Result or a reply
            // body that is not JSON, leaves this method and discards the rows gathered so far. A
            // null systemNames throws at the foreach for the same reason.
            List<DriverDeviceInfo> coll = new List<DriverDeviceInfo>();
            foreach (var driverSystemName in systemNames)
            {
                // An error status from the service already comes back as an empty list, so that
                // driver simply adds no rows and the loop moves on to the next name.
                List<DeviceObj> devices = GetDriverDevices(driverSystemName);
                
                foreach (var device in devices)
                {
                    // Each device of each driver name becomes one row. Example: names A and B with
                    // 2 and 3 devices give 5 rows, the first two tagged A. A name listed twice is
                    // requested twice and its devices are added twice.
                    DriverDeviceInfo ddi = new DriverDeviceInfo()
                    {
                        DriverSystemName = driverSystemName                        
                    };

                    ddi.SystemName = device.SystemName;
                    ddi.Name = device.Name;
                    ddi.Id = device.ID;

                    ddi.IdDriver = device.IDDriver;

                    coll.Add(ddi);
                }
            }

            return coll;
        }

        /// <summary>
        /// Gets the devices of a driver
        /// </summary>
        /// <param name="managerId"></param>
        /// <returns></returns>
        private List<DeviceObj> GetDriverDevices(string managerId)
        {
            // GetAuth is called only while the field is empty. The value is shared with the tests
            // and measure-unit requests, so whichever of them runs first fetches it.
            if (string.IsNullOrEmpty(tokenManager))
            {
                tokenManager = Authentication.GetAuth();
            }

            string _address = WebConfig.AppConfig.DriverDevicesAddress;
            string _path = WebConfig.AppConfig.DriverDevicesPath;

            // The check is a case-insensitive substring match on the whole address. The protocol
            // value it writes is process-wide, so it governs later connections everywhere in the
            // process, not just this client.
            if (_address.ToLower().Contains("https"))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 |
                                                        SecurityProtocolType.Tls13;
            }

            HttpClient client = HttpClientBuilder.Build();
            // This request passes address plus path as one absolute URI to PostAsync, and an
            // absolute URI is used as is. BaseAddress therefore does not shape the device URL,
            // unlike the other fetchers, which pass only the path.
            client.BaseAddress = new Uri(_address);

            //Proxy
            if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyAddress))
            {
                // The proxy, with its credentials, becomes the process-wide default, which the
                // client from HttpClientBuilder takes at its first request.
                var _proxy = new WebProxy(WebConfig.AppConfig.ProxyAddress + ":" + WebConfig.AppConfig.ProxyPort);
                // Credentials go on the proxy only when both user and password are set. Otherwise
                // the proxy keeps its default credential behaviour.
                if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyUser) &&
                    !string.IsNullOrEmpty(WebConfig.AppConfig.ProxyPassword))
                {
                    _proxy.UseDefaultCredentials = false;

                    _proxy.Credentials = new NetworkCredential(WebConfig.AppConfig.ProxyUser,
                                                               WebConfig.AppConfig.ProxyPassword);
                }
                HttpClient.DefaultProxy = _proxy;
            }

            // Example: for managerId D1 the body is four lines: an opening brace, the
            // DriverSystemName field holding D1, a closing brace and an empty line. The name is
            // spliced in as text rather than passed through a JSON serializer.
            string rq = new StringBuilder()
                                    .AppendLine("{")
                                    .AppendLine("\"DriverSystemName\": \"" + managerId + "\"")
                                    .AppendLine("}")
                                    .AppendLine()
                                    .ToString();

            // When LogLevel is above zero, the request is logged here and the reply inside the try
            // below. At zero both are logged only if the status check fails, so a failed call
            // leaves them in the log at any level.
            if (LogServices.Instance.LogLevel > 0)
                ApplicationLogger.Information(rq);

            var eParameterBody = new MediaTypeWithQualityHeaderValue("application/json");
            // Asks for a JSON reply. The body itself goes out as UTF-8 text with content type
            // application/json.
            client.DefaultRequestHeaders.Accept.Add(eParameterBody);
            StringContent eParameters = new StringContent(rq.ToString(), Encoding.UTF8, "application/json");

            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenManager);
            // Blocking on .Result turns a transport failure into an AggregateException thrown
            // here. That happens before the try below, so it is not turned into an empty list and
            // instead propagates out of GetDriversDevices.
            var eResponseAsyncTask = client.PostAsync(_address + _path, eParameters);
            var eResponse = eResponseAsyncTask.Result;

            // The body is read before the status check so that it can be logged whether or not the
            // call succeeded.
            string ret = eResponse.Content.ReadAsStringAsync().Result;

            // This line is logged at every level. The device list itself appears only when
            // LogLevel is above zero.
            ApplicationLogger.Information("Devices for driverManagerID = " + managerId + ": ");

            // EnsureSuccessStatusCode throws on a non-2xx status. The catch logs it and returns an
            // empty list, so the caller falls back to its cached devices; the parse below runs only
            // when a success status came back.
            try
            {
                if (LogServices.Instance.LogLevel > 0)
                {
                    ApplicationLogger.Information(ret);
                }
                eResponse.EnsureSuccessStatusCode();
            }
            catch (Exception ex)
            {
                // A zero level is the case in which nothing was logged before the failure, so the
                // request and reply are written here once. At higher levels they are already in
                // the log and are not repeated.
                if (LogServices.Instance.LogLevel == 0)
                {
                    ApplicationLogger.Information(rq);
                    ApplicationLogger.Information("ret is " + ret);
                }

                ApplicationLogger.Information("error in GetDriverDevices " + ex.Message);
                return new List<DeviceObj>();
            }

            // The body is deserialized only after the status check above passed. A body that is
            // valid JSON but lacks Devices ends as an empty list, while a body that is not JSON
            // throws out of this method.
            DriverDeviceObject dev = JsonConvert.DeserializeObject<DriverDeviceObject>(ret);
            // A fresh list is returned even when the reply holds no devices, so GetDriversDevices
            // can iterate it without a null check.
            List<DeviceObj> devices = new List<DeviceObj>();
            if (dev != null && dev.Devices!= null)
                devices.AddRange(dev.Devices);

            return devices;
        }


        #endregion


        #region Tests
        /// <summary>
        /// Gets the drivers test collations
        /// </summary>
        /// <param name="systemNames"></param>
        /// <returns></returns>
        public IEnumerable<DriverTestCollation> GetDriversTestCollations(IEnumerable<string> systemNames)
        {
            // The whole loop sits in one try, so the first exception from any driver stops it and
            // the rows built before that point are still returned. Example: for names A, B and C,
            // if B's request cannot connect, only A's rows come back and C is never asked. A null
            // systemNames yields an empty result.
            List<DriverTestCollation> coll = new List<DriverTestCollation>();

            try
            {
                foreach (var driverSystemName in systemNames)
                {
                    List<DriverTest> lst = GetDriverTests(driverSystemName);

                    // Every path in GetDriverTests that does not throw returns a list, so this
                    // guard only skips a null.
                    if (lst != null)
                    {
                        foreach (var l in lst)
                        {
                            // A missing DeviceId stays null; a present one is copied as a long?.
                            // MethodId and DeviceSystemName are taken over unchanged.
                            var dtc = new DriverTestCollation()
                            {
                                Code = l.Code,
                                DriverSystemName = driverSystemName,
                                SystemEntityId = l.Id,
                                DeviceId = l.DeviceId == null ? (long?)null : l.DeviceId.Value,
                                DeviceSystemName = l.DeviceSystemName,
                                MethodId = l.MethodId
                            };

                            coll.Add(dtc);

                            // Written at every log level, once for each test row.
                            ApplicationLogger.Information("Test " + dtc.Code + " Id " + dtc.SystemEntityId.ToString() +
                                                            " Driver " + dtc.DriverSystemName  +
                                                            "device " + dtc.DeviceSystemName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ApplicationLogger.Information("Exception in GetDriverTests");
                ApplicationLogger.Information(e.Message);
            }

            return coll;
        }

        private List<DriverTest> GetDriverTests(string managerId)
        {
            return GetDriverTests(managerId, 0, 100);

        }

        /// <summary>
        /// Gets the driver tests for a given manager Id
        /// </summary>
        /// <param name="managerId"></param>
        /// <returns></returns>
        private List<DriverTest> GetDriverTests(string managerId, int offset, int limit)
        {
            // Shares tokenManager with the device and measure-unit requests, so once any of them
            // has fetched it, no further GetAuth call happens here.
            if (string.IsNullOrEmpty(tokenManager))
            {
                tokenManager = Authentication.GetAuth();
            }

            string _address = WebConfig.AppConfig.TestCollationsAddress;
            string _path = WebConfig.AppConfig.TestCollationsPath;

            // This sets the same process-wide TLS value as the device request and applies under
            // the same substring test.
            if (_address.ToLower().Contains("https"))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 |
                                                        SecurityProtocolType.Tls13;
            }

            HttpClient client = HttpClientBuilder.Build();
            // PostAsync below gets only the relative path, which is resolved against this
            // BaseAddress. With a base ending in a slash, the path is appended after its last
            // segment; without one, that last segment is replaced.
            client.BaseAddress = new Uri(_address);

            //Proxy
            if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyAddress))
            {
                // HttpClient.DefaultProxy is a static property, so whatever is assigned here
                // applies process-wide, not only to this request.
                var _proxy = new WebProxy(WebConfig.AppConfig.ProxyAddress + ":" + WebConfig.AppConfig.ProxyPort);
                if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyUser) &&
                    !string.IsNullOrEmpty(WebConfig.AppConfig.ProxyPassword))
                {
                    _proxy.UseDefaultCredentials = false;

                    _proxy.Credentials = new NetworkCredential(WebConfig.AppConfig.ProxyUser,
                                                               WebConfig.AppConfig.ProxyPassword);
                }
                HttpClient.DefaultProxy = _proxy;
            }

            // Same body shape as for devices: a single DriverSystemName field holding managerId.
            string rq = new StringBuilder()
                                    .AppendLine("{")
                                    .AppendLine("\"DriverSystemName\": \"" + managerId + "\"")
                                    .AppendLine("}")
                                    .AppendLine()
                                    .ToString();

            var eParameterBody = new MediaTypeWithQualityHeaderValue("application/json");
            client.DefaultRequestHeaders.Accept.Add(eParameterBody);
            StringContent eParameters = new StringContent(rq.ToString(), Encoding.UTF8, "application/json");

            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenManager);
            var eResponseAsyncTask = client.PostAsync(_path, eParameters);
            // A connection failure throws here, outside the try below, and is caught by
            // GetDriversTestCollations, which then stops its loop.
            var eResponse = eResponseAsyncTask.Result;

            string ret = eResponse.Content.ReadAsStringAsync().Result;

            // When LogLevel is above zero, the request and reply are logged before the status
            // check. At zero they are logged only in the catch, so each is written at most once
            // per call.
            try
            {
                if (LogServices.Instance.LogLevel > 0)
                {
                    ApplicationLogger.Information(rq);
                    ApplicationLogger.Information("ret is " + ret);
                }
                eResponse.EnsureSuccessStatusCode();
            }
            catch (Exception ex)
            {
                if (LogServices.Instance.LogLevel == 0)
                {
                    ApplicationLogger.Information(rq);
                    ApplicationLogger.Information("ret is " + ret);
                }

                ApplicationLogger.Information("error in GetDriverTests " + ex.Message);
                // A non-2xx status ends here with an empty list. This driver adds no rows, but the
                // loop in GetDriversTestCollations goes on to the next name.
                return new List<DriverTest>();
            }

            List<DriverTest> tests = new List<DriverTest>();
            // Any body shorter than 10 characters is treated as "no rows", as is "[]". A failed call
            // has already returned an empty list above, so an error body is never parsed.
            if (ret == "[]" || ret.Length < 10 )
            {
                return tests;
            }

            // Parsing is left to DriverTest.FromJson, and its result is used as an array. If it
            // throws on a malformed body, the exception reaches the loop's catch and ends
            // processing of the remaining drivers.
            var dt = DriverTest.FromJson(ret);

            // A null or empty array from the parser leaves the returned list empty.
            if (dt != null && dt.Length > 0)
                tests.AddRange(dt);

            return tests;
        }
        #endregion

        #region Biomaterials
        /// <summary>
        /// Gets the Biomaterials test collations
        /// </summary>
        /// <param name="systemNames"></param>
        /// <returns></returns>
        public IEnumerable<DriverBiomaterialTypeCollaction> GetDriverBiomaterials(IEnumerable<string> systemNames)
        {
            // Same single-try loop as for tests: the first exception ends the loop, and the rows
            // collected so far are returned.
            List<DriverBiomaterialTypeCollaction> coll = new List<DriverBiomaterialTypeCollaction>();

            try
            {
                foreach (var driverSystemName in systemNames)
                {
                    List<BiomaterialObj> lst = GetBiomaterials(driverSystemName);

                    if (lst != null)
                    {
                        foreach (var l in lst)
                        {
                            // Biomaterial rows carry code, id and method id but no device fields.
                            var dtc = new DriverBiomaterialTypeCollaction()
                            {
                                Code = l.Code,
                                DriverSystemName = driverSystemName,
                                SystemEntityId = l.Id,
                                MethodId = l.MethodId
                            };

                            coll.Add(dtc);

                            ApplicationLogger.Information("Biomaterial " + dtc.Code + " Id " + dtc.SystemEntityId.ToString() +
                                                          " Driver " + dtc.DriverSystemName );
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ApplicationLogger.Information("Exception in GetDriverBiomaterials");
                ApplicationLogger.Information(e.Message);
            }

            return coll;
        }

        private List<BiomaterialObj> GetBiomaterials(string managerId)
        {
            return GetBiomaterials(managerId, 0, 100);

        }

        /// <summary>
        /// Gets Biomaterials for a given manager Id
        /// </summary>
        /// <param name="managerId"></param>
        /// <returns></returns>
        private List<BiomaterialObj> GetBiomaterials(string managerId, int offset, int limit)
        {
            // Uses its own token field, so the first biomaterial call makes its own GetAuth
            // request even when tokenManager is already set.
            if (string.IsNullOrEmpty(tokenBiomat))
            {
                tokenBiomat = Authentication.GetAuth();
            }

            string _address = WebConfig.AppConfig.BiomaterialCollationsAddress;
            string _path = WebConfig.AppConfig.BiomaterialCollationsPath;

            if (_address.ToLower().Contains("https"))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 |
                                                        SecurityProtocolType.Tls13;
            }

            HttpClient client = HttpClientBuilder.Build();
            client.BaseAddress = new Uri(_address);

            //Proxy
            if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyAddress))
            {
                var _proxy = new WebProxy(WebConfig.AppConfig.ProxyAddress + ":" + WebConfig.AppConfig.ProxyPort);
                if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyUser) &&
                    !string.IsNullOrEmpty(WebConfig.AppConfig.ProxyPassword))
                {
                    _proxy.UseDefaultCredentials = false;

                    _proxy.Credentials = new NetworkCredential(WebConfig.AppConfig.ProxyUser,
                                                               WebConfig.AppConfig.ProxyPassword);
                }
                // Assigning the static DefaultProxy here also changes the proxy seen by every
                // other request in the process.
                HttpClient.DefaultProxy = _proxy;
            }

            string rq = new StringBuilder()
                                    .AppendLine("{")
                                    .AppendLine("\"DriverSystemName\": \"" + managerId + "\"")
                                    .AppendLine("}")
                                    .AppendLine()
                                    .ToString();

            var eParameterBody = new MediaTypeWithQualityHeaderValue("application/json");
            client.DefaultRequestHeaders.Accept.Add(eParameterBody);
            StringContent eParameters = new StringContent(rq.ToString(), Encoding.UTF8, "application/json");

            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenBiomat);
            // Relative path, resolved against BaseAddress in the same way as the tests request.
            var eResponseAsyncTask = client.PostAsync(_path, eParameters);
            var eResponse = eResponseAsyncTask.Result;

            string ret = eResponse.Content.ReadAsStringAsync().Result;

            try
            {
                if (LogServices.Instance.LogLevel > 0)
                {
                    ApplicationLogger.Information(rq);
                    ApplicationLogger.Information("ret is " + ret);
                }
                // A non-2xx status throws here and is caught just below. Anything thrown earlier
                // in this method propagates to GetDriverBiomaterials.
                eResponse.EnsureSuccessStatusCode();
            }
            catch (Exception ex)
            {
                if (LogServices.Instance.LogLevel == 0)
                {
                    ApplicationLogger.Information(rq);
                    ApplicationLogger.Information("ret is " + ret);
                }

                ApplicationLogger.Information("error in GetDriverBiomaterials " + ex.Message);
                // An error status gives an empty list for this driver only, so the remaining names
                // are still requested.
                return new List<BiomaterialObj>();
            }

            List<BiomaterialObj> biomats = new List<BiomaterialObj>();
            // Example: a reply of [{}] is 4 characters long, so it returns empty without reaching
            // BiomaterialObj.FromJson. Only replies of 10 characters or more are parsed.
            if (ret == "[]" || ret.Length < 10)
            {
                return biomats;
            }

            // A parse failure here escapes to GetDriverBiomaterials, whose catch stops the
            // remaining drivers.
            var dt = BiomaterialObj.FromJson(ret);

            if (dt != null && dt.Length > 0)
                biomats.AddRange(dt);

            return biomats;
        }

        #endregion

        #region MU
        /// <summary>
        /// Gets all the MUs for each driver
        /// </summary>
        /// <param name="systemNames"></param>
        /// <returns></returns>
        public IEnumerable<DriverMUCollation> GetDriversMeasureUnits(IEnumerable<string> systemNames)
        {
            // Same single-try loop: the first exception from any driver ends it, and the rows
            // gathered so far are returned.
            List<DriverMUCollation> coll = new List<DriverMUCollation>();

            try
            {
                foreach (var driverSystemName in systemNames)
                {
                    List<MUObj> lst = GetMeasureUnits(driverSystemName);

                    if (lst != null)
                    {
                        foreach (var l in lst)
                        {
                            // A missing DeviceId is kept as null. Unlike test rows, no method id
                            // is mapped here.
                            var dtc = new DriverMUCollation()
                            {
                                Code = l.Code,
                                DriverSystemName = driverSystemName,
                                SystemEntityId = l.Id,
                                DeviceId = l.DeviceId == null ? (long?)null : l.DeviceId.Value,
                                DeviceSystemName = l.DeviceSystemName
                            };

                            coll.Add(dtc);

                            ApplicationLogger.Information("MU " + dtc.Code + " Id " + dtc.SystemEntityId.ToString() +
                                                          " Driver " + dtc.DriverSystemName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ApplicationLogger.Information("Exception in GetDriverMU");
                ApplicationLogger.Information(e.Message);
            }

            return coll;
        }

        private List<MUObj> GetMeasureUnits(string managerId)
        {
            return GetMeasureUnits(managerId, 0, 100);

        }

        /// <summary>
        /// Gets all the MUs for each driver
        /// </summary>
        /// <param name="managerId"></param>
        /// <returns></returns>
        private List<MUObj> GetMeasureUnits(string managerId, int offset, int limit)
        {
            // Measure units share tokenManager with devices and tests: it is what goes in the
            // header below.
            if (string.IsNullOrEmpty(tokenManager))
            {
                tokenManager = Authentication.GetAuth();
            }

            // Measure units have their own configured address and path, but they share the token
            // with devices and tests.
            string _address = WebConfig.AppConfig.MuCollationsAddress;
            string _path = WebConfig.AppConfig.MuCollationsPath;

            if (_address.ToLower().Contains("https"))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 |
                                                        SecurityProtocolType.Tls13;
            }



            HttpClient client = HttpClientBuilder.Build();
            // PostAsync below passes only the relative path, so this BaseAddress decides the host
            // and base path of the request.
            client.BaseAddress = new Uri(_address);

            //Proxy
            if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyAddress))
            {
                var _proxy = new WebProxy(WebConfig.AppConfig.ProxyAddress + ":" + WebConfig.AppConfig.ProxyPort);
                if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyUser) &&
                    !string.IsNullOrEmpty(WebConfig.AppConfig.ProxyPassword))
                {
                    _proxy.UseDefaultCredentials = false;

                    _proxy.Credentials = new NetworkCredential(WebConfig.AppConfig.ProxyUser,
                                                               WebConfig.AppConfig.ProxyPassword);
                }
                HttpClient.DefaultProxy = _proxy;
            }

            string rq = new StringBuilder()
                                    .AppendLine("{")
                                    .AppendLine("\"DriverSystemName\": \"" + managerId + "\"")
                                    .AppendLine("}")
                                    .AppendLine()
                                    .ToString();

            var eParameterBody = new MediaTypeWithQualityHeaderValue("application/json");
            client.DefaultRequestHeaders.Accept.Add(eParameterBody);
            StringContent eParameters = new StringContent(rq.ToString(), Encoding.UTF8, "application/json");

            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenManager);
            var eResponseAsyncTask = client.PostAsync(_path, eParameters);
            // A transport failure surfaces here as an AggregateException and is caught by
            // GetDriversMeasureUnits, not by the try below.
            var eResponse = eResponseAsyncTask.Result;

            string ret = eResponse.Content.ReadAsStringAsync().Result;

            try
            {
                if (LogServices.Instance.LogLevel > 0)
                {
                    ApplicationLogger.Information(rq);
                    ApplicationLogger.Information("ret is " + ret);
                }
                eResponse.EnsureSuccessStatusCode();
            }
            catch (Exception ex)
            {
                if (LogServices.Instance.LogLevel == 0)
                {
                    ApplicationLogger.Information(rq);
                    ApplicationLogger.Information("ret is " + ret);
                }

                ApplicationLogger.Information("error in GetDriverMeasureUnits " + ex.Message);
                // An error status yields an empty list for this driver, and the loop continues
                // with the next name.
                return new List<MUObj>();
            }

            List<MUObj> mus = new List<MUObj>();
            // Example: a reply of [] returns at once, and so does any reply of 9 characters or
            // fewer, whatever it contains.
            if (ret == "[]" || ret.Length < 10)
            {
                return mus;
            }

            // MUObj.FromJson returns an array, which is checked for null and zero length before
            // its items are copied.
            var dt = MUObj.FromJson(ret);

            if (dt != null && dt.Length > 0)
                mus.AddRange(dt);

            return mus;
        }

        #endregion

        #region Bacteries
        /// <summary>
        /// Gets the Bacteries collations
        /// </summary>
        /// <param name="systemNames"></param>
        /// <returns></returns>
        public IEnumerable<DriverBacterieCollaction> GetDriverBacteries(IEnumerable<string> systemNames)
        {
            // Rows here carry only code, driver name and id; no device or method fields are
            // mapped.
            List<DriverBacterieCollaction> coll = new List<DriverBacterieCollaction>();

            try
            {
                // The loop sits inside one try, so an exception for one name ends the loop and
                // keeps only the rows already added.
                foreach (var driverSystemName in systemNames)
                {
                    List<BacObj> lst = GetBacteries(driverSystemName);

                    if (lst != null)
                    {
                        foreach (var l in lst)
                        {
                            var dtc = new DriverBacterieCollaction()
                            {
                                Code = l.Code,
                                DriverSystemName = driverSystemName,
                                SystemEntityId = l.Id
                            };

                            coll.Add(dtc);

                            ApplicationLogger.Information("Bacterie " + dtc.Code + " Id " + dtc.SystemEntityId.ToString() +
                                                          " Driver " + dtc.DriverSystemName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ApplicationLogger.Information("Exception in GetDriverBacterie");
                ApplicationLogger.Information(e.Message);
            }

            return coll;
        }

        private List<BacObj> GetBacteries(string managerId)
        {
            return GetBacteries(managerId, 0, 100);

        }

        /// <summary>
        /// Gets the Bacterie for a given manager Id
        /// </summary>
        /// <param name="managerId"></param>
        /// <returns></returns>
        private List<BacObj> GetBacteries(string managerId, int offset, int limit)
        {

            return new List<BacObj>();
        }

        #endregion

        #region Antibiotics
        /// <summary>
        /// Gets the Antibiotics test collations
        /// </summary>
        /// <param name="systemNames"></param>
        /// <returns></returns>
        public IEnumerable<DriverAntibioticCollaction> GetDriverAntibiotics(IEnumerable<string> systemNames)
        {
            // Rows here carry only code, driver name and id, built with the same single-try loop
            // as the other collations.
            List<DriverAntibioticCollaction> coll = new List<DriverAntibioticCollaction>();

            try
            {
                // An exception from any name stops the loop; the rows already collected are still
                // returned.
                foreach (var driverSystemName in systemNames)
                {
                    List<AntiObj> lst = GetAntibiotics(driverSystemName);

                    if (lst != null)
                    {
                        foreach (var l in lst)
                        {
                            var dtc = new DriverAntibioticCollaction()
                            {
                                Code = l.Code,
                                DriverSystemName = driverSystemName,
                                SystemEntityId = l.Id
                            };

                            coll.Add(dtc);

                            ApplicationLogger.Information("Antibiotic " + dtc.Code + " Id " + dtc.SystemEntityId.ToString() +
                                                          " Driver " + dtc.DriverSystemName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ApplicationLogger.Information("Exception in GetDriverAntibiotics");
                ApplicationLogger.Information(e.Message);
            }

            return coll;
        }

        private List<AntiObj> GetAntibiotics(string managerId)
        {
            return GetAntibiotics(managerId, 0, 100);

        }

        /// <summary>
        /// Gets the antibiotics for a given manager Id
        /// </summary>
        /// <param name="managerId"></param>
        /// <returns></returns>
        private List<AntiObj> GetAntibiotics(string managerId, int offset, int limit)
        {

            return new List<AntiObj>();
        }

        #endregion

        #region Enum Values
        /// <summary>
        /// Gets the Enums
        /// </summary>
        /// <param name="systemNames"></param>
        /// <returns></returns>
        public IEnumerable<DriverEnumValueCollation> GetDriverEnums(IEnumerable<string> systemNames)
        {
            // Same single-try loop as the other collations: the first exception ends it and
            // returns the rows built before that point.
            List<DriverEnumValueCollation> coll = new List<DriverEnumValueCollation>();

            try
            {
                foreach (var driverSystemName in systemNames)
                {
                    List<EnumObj> lst = GetEnums(driverSystemName);

                    if (lst != null)
                    {
                        foreach (var l in lst)
                        {
                            // DeviceId is copied as is here, with no null conversion, while
                            // DeviceSystemName is taken over alongside it.
                            var dtc = new DriverEnumValueCollation()
                            {
                                Code = l.Code,
                                DriverSystemName = driverSystemName,
                                SystemEntityId = l.Id,
                                DeviceId = l.DeviceId,
                                DeviceSystemName = l.DeviceSystemName
                            };

                            coll.Add(dtc);

                            ApplicationLogger.Information("Enum " + dtc.Code + " Id " + dtc.SystemEntityId.ToString() +
                                                          " Driver " + dtc.DriverSystemName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ApplicationLogger.Information("Exception in GetDriverBiomaterials");
                ApplicationLogger.Information(e.Message);
            }

            return coll;
        }

        private List<EnumObj> GetEnums(string managerId)
        {
            return GetEnums(managerId, 0, 100);

        }

        /// <summary>
        /// Gets the enum values for a given manager Id
        /// </summary>
        /// <param name="managerId"></param>
        /// <returns></returns>
        private List<EnumObj> GetEnums(string managerId, int offset, int limit)
        {
            // The enum request sends tokenAnti as its bearer token. It is fetched on the first
            // call and reused afterwards, separately from tokenManager and tokenBiomat.
            if (string.IsNullOrEmpty(tokenAnti))
            {
                tokenAnti = Authentication.GetAuth();
            }

            string _address = WebConfig.AppConfig.EnumCollationsAddress;
            string _path = WebConfig.AppConfig.EnumCollationsPath;

            if (_address.ToLower().Contains("https"))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 |
                                                        SecurityProtocolType.Tls13;
            }

            HttpClient client = HttpClientBuilder.Build();
            // BaseAddress combines with the relative path passed to PostAsync below to form the
            // enum URL.
            client.BaseAddress = new Uri(_address);

            //Proxy
            if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyAddress))
            {
                var _proxy = new WebProxy(WebConfig.AppConfig.ProxyAddress + ":" + WebConfig.AppConfig.ProxyPort);
                if (!string.IsNullOrEmpty(WebConfig.AppConfig.ProxyUser) &&
                    !string.IsNullOrEmpty(WebConfig.AppConfig.ProxyPassword))
                {
                    _proxy.UseDefaultCredentials = false;

                    _proxy.Credentials = new NetworkCredential(WebConfig.AppConfig.ProxyUser,
                                                               WebConfig.AppConfig.ProxyPassword);
                }
                // Writes the static DefaultProxy once more, so the most recent fetcher's
                // assignment is the one in effect for the whole process.
                HttpClient.DefaultProxy = _proxy;
            }

            string rq = new StringBuilder()
                                    .AppendLine("{")
                                    .AppendLine("\"DriverSystemName\": \"" + managerId + "\"")
                                    .AppendLine("}")
                                    .AppendLine()
                                    .ToString();

            var eParameterBody = new MediaTypeWithQualityHeaderValue("application/json");
            client.DefaultRequestHeaders.Accept.Add(eParameterBody);
            StringContent eParameters = new StringContent(rq.ToString(), Encoding.UTF8, "application/json");

            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenAnti);
            // A transport failure throws here as an AggregateException and is caught by
            // GetDriverEnums, which then stops looping.
            var eResponseAsyncTask = client.PostAsync(_path, eParameters);
            var eResponse = eResponseAsyncTask.Result;

            string ret = eResponse.Content.ReadAsStringAsync().Result;

            try
            {
                if (LogServices.Instance.LogLevel > 0)
                {
                    ApplicationLogger.Information(rq);
                    ApplicationLogger.Information("ret is " + ret);
                }
                // A non-2xx status throws here and is caught just below, turning the failure into
                // an empty list for this driver.
                eResponse.EnsureSuccessStatusCode();
            }
            catch (Exception ex)
            {
                if (LogServices.Instance.LogLevel == 0)
                {
                    ApplicationLogger.Information(rq);
                    ApplicationLogger.Information("ret is " + ret);
                }

                ApplicationLogger.Information("error in GetDriverEnums " + ex.Message);
                return new List<EnumObj>();
            }

            List<EnumObj> bios = new List<EnumObj>();
            // Replies of [] or shorter than 10 characters count as having no enum values and are
            // never passed to the parser.
            if (ret == "[]" || ret.Length < 10)
            {
                return bios;
            }

            // A malformed body makes the exception leave this method and end the loop in
            // GetDriverEnums; a null or empty array simply leaves the list empty.
            var dt = EnumObj.FromJson(ret);

            if (dt != null && dt.Length > 0)
                bios.AddRange(dt);

            return bios;
        }

        #endregion

    }
}
