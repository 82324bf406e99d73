// Stand-in for the LIS server: answers the REST calls of 009_DataAccessWeb from data loaded out of a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace LisServer
{
    /// <summary>
    /// Keeps the drivers (devices and collations), the LIS tests and the orders of the data file in
    /// memory. A line is pending while no result is stored for it; results are kept by line and test
    /// and written to results.json beside the data file. Any bearer token is accepted.
    /// </summary>
    public class LisService
    {
        private readonly JsonObject _data;
        private readonly string _resultsFile;
        /// <summary>
        /// Results are keyed by (line id, test id), so resending a test replaces its result. The
        /// sorting makes results.json list them by line, then test.
        /// </summary>
        private readonly SortedDictionary<(long, long), JsonObject> _results = new SortedDictionary<(long, long), JsonObject>();
        private HttpListener _listener;

        public LisService(string dataFile)
        {
            // The data file is read once. Orders added by SaveDirective stay in memory only.
            _data = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
            // results.json is never read back. After a restart every line is pending again, and
            // the first save overwrites the file.
            _resultsFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), "results.json");
        }

        public void Start(int port)
        {
            _listener = new HttpListener();
            // The listener accepts loopback requests only.
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        /// <summary>
        /// Requests are handled one at a time on this thread, so _data and _results are not touched
        /// concurrently.
        /// </summary>
        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return; // the listener was closed
                }
                Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            // The token is only logged and stored with results; nothing checks it.
            string bearer = (context.Request.Headers["Authorization"] ?? "").Replace("Bearer ", "");
            int status = 200;
            string answer;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                // An empty body counts as an empty object. A body that is not a JSON object throws
                // and gives 400.
                answer = Answer(path, body.Trim().Length > 0 ? JsonNode.Parse(body).AsObject() : new JsonObject(), bearer);
                if (answer == null)
                {
                    status = 404;
                    answer = "";
                }
            }
            catch (Exception ex)
            {
                // Any exception gives 400 with its message as the body. This includes a required
                // key missing from the request.
                status = 400;
                answer = ex.Message;
            }
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + path + " (" + bearer + ") -> " + status);
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            // The auth answer is the bare token text, not JSON.
            context.Response.ContentType = path == "/api/auth" ? "text/plain" : "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string Answer(string path, JsonObject rq, string bearer)
        {
            switch (path)
            {
                case "/api/auth":
                    // User "lab" gets "lab-" followed by 32 hex digits. A missing userName gives a
                    // token starting with "-".
                    return (string)rq["userName"] + "-" + Guid.NewGuid().ToString("N");
                case "/api/driver/devices":
                    // Only devices come wrapped in an object; the collation lists are bare arrays.
                    return new JsonObject { ["Devices"] = DriverItems(rq, "Devices") }.ToJsonString();
                case "/api/driver/tests":
                    return DriverItems(rq, "TestCollations").ToJsonString();
                case "/api/driver/mu":
                    return DriverItems(rq, "MuCollations").ToJsonString();
                case "/api/driver/biomaterials":
                    return DriverItems(rq, "BiomaterialCollations").ToJsonString();
                case "/api/driver/enums":
                    return DriverItems(rq, "EnumCollations").ToJsonString();
                case "/api/orders/GetOrderedDriverDirectiveLines":
                    List<string> devices = rq["DeviceSystemNames"].AsArray().Select(o => (string)o).ToList();
                    // One stored test takes the whole line off the pending list, even if its other
                    // tests have no result.
                    return OrdersAnswer(devices, line => !_results.Keys.Any(k => k.Item1 == (long)line["Id"]));
                case "/api/orders/GetDriverDirectiveLinesByBarcodes":
                    List<string> barcodes = rq["Barcodes"].AsArray().Select(o => (string)o).ToList();
                    // Barcode lookups return matching lines whether or not results are stored, and
                    // only for the one device.
                    return OrdersAnswer(new List<string> { (string)rq["DeviceSystemName"] },
                                        line => barcodes.Contains((string)line["SampleBarcode"]));
                case "/api/results":
                    // Results and new directives share one address; the body's shape tells them apart.
                    return rq.ContainsKey("DirectiveLines") ? SaveResults(rq, bearer) : SaveDirective(rq);
            }
            return null;
        }

        /// <summary>
        /// The items of the requested driver (none for an unknown one), stamped with its names.
        /// </summary>
        private JsonArray DriverItems(JsonObject rq, string key)
        {
            JsonArray items = new JsonArray();
            // Driver names match without case. Items of several drivers with the same name are put
            // together.
            foreach (JsonNode driver in _data["Drivers"].AsArray()
                         .Where(o => string.Equals((string)o["SystemName"], (string)rq["DriverSystemName"], StringComparison.OrdinalIgnoreCase)))
            {
                foreach (JsonNode item in driver[key].AsArray())
                {
                    JsonObject copy = item.DeepClone().AsObject();
                    copy["DriverSystemName"] = (string)driver["SystemName"];
                    if (key == "Devices")
                        copy["IDDriver"] = driver["ID"].DeepClone();
                    items.Add(copy);
                }
            }
            return items;
        }

        private IEnumerable<JsonObject> Orders(string deviceSystemName)
        {
            return _data["Orders"].AsArray().Select(o => o.AsObject())
                .Where(o => string.Equals((string)o["DeviceSystemName"], deviceSystemName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The orders of the devices with the lines that pass the filter; orders left without lines
        /// are not sent.
        /// </summary>
        private string OrdersAnswer(IEnumerable<string> deviceSystemNames, Func<JsonNode, bool> lineFilter)
        {
            JsonArray deviceOrders = new JsonArray();
            foreach (JsonObject order in deviceSystemNames.SelectMany(Orders))
            {
                // Nodes are cloned because a JsonNode can have only one parent. Adding one that is
                // still in _data would throw.
                JsonNode[] lines = order["DirectiveLines"].AsArray().Where(lineFilter).Select(o => o.DeepClone()).ToArray();
                if (lines.Length > 0)
                {
                    deviceOrders.Add(new JsonObject
                    {
                        ["Id"] = order["Id"].DeepClone(),
                        ["DeviceSystemName"] = order["DeviceSystemName"].DeepClone(),
                        ["DirectiveLines"] = new JsonArray(lines)
                    });
                }
            }
            return new JsonObject { ["DeviceOrders"] = deviceOrders }.ToJsonString();
        }

        private string SaveResults(JsonObject rq, string bearer)
        {
            JsonArray saved = new JsonArray();
            foreach (JsonNode line in rq["DirectiveLines"].AsArray())
            {
                foreach (JsonNode test in line["Tests"].AsArray())
                {
                    // Id, TestId and ResultTypeData must be present; only MuId may be missing. A
                    // failure here fails the request after earlier tests were already kept in
                    // memory but not yet written to the file.
                    _results[((long)line["Id"], (long)test["TestId"])] = new JsonObject
                    {
                        ["LineId"] = (long)line["Id"],
                        ["TestId"] = (long)test["TestId"],
                        ["SampleBarcode"] = (string)line["SampleBarcode"],
                        ["DeviceSystemName"] = (string)line["DeviceSystemName"],
                        ["ResultTypeData"] = (int)test["ResultTypeData"],
                        ["MuId"] = (long?)test["MuId"],
                        ["Value"] = (string)test["Value"],
                        ["Token"] = bearer,
                        ["Saved"] = DateTime.Now.ToString("s")
                    };
                }
                // This counts every result stored for the line, including those from earlier
                // requests.
                saved.Add(new JsonObject { ["Id"] = (long)line["Id"], ["Results"] = _results.Keys.Count(k => k.Item1 == (long)line["Id"]) });
            }
            // The whole file is rewritten on each save.
            File.WriteAllText(_resultsFile, new JsonArray(_results.Values.Select(o => o.DeepClone()).ToArray())
                .ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
            return saved.ToJsonString();
        }

        /// <summary>
        /// A directive for a barcode the device has no line for becomes a new order with one line of
        /// the requested tests; for a known barcode the existing order is kept.
        /// </summary>
        private string SaveDirective(JsonObject rq)
        {
            string device = (string)rq["DeviceSystemName"];
            string barcode = (string)rq["SampleBarcode"];
            // The barcode is compared exactly, but the device name without case. For a known
            // barcode the requested tests are ignored.
            JsonObject known = Orders(device).FirstOrDefault(o => o["DirectiveLines"].AsArray().Any(l => (string)l["SampleBarcode"] == barcode));
            if (known != null)
            {
                return new JsonObject { ["Id"] = known["Id"].DeepClone() }.ToJsonString();
            }

            JsonArray orders = _data["Orders"].AsArray();
            IEnumerable<JsonNode> allLines = orders.SelectMany(o => o["DirectiveLines"].AsArray());
            JsonArray tests = new JsonArray();
            foreach (long testId in rq["Tests"].AsArray().Select(o => (long)o))
            {
                JsonNode lisTest = _data["Tests"].AsArray().FirstOrDefault(o => (long)o["ID"] == testId);
                tests.Add(new JsonObject
                {
                    ["ResultTypeData"] = lisTest == null ? 0 : (int)lisTest["ResultTypeData"],
                    ["TestId"] = testId,
                    ["MuId"] = null,
                    ["Value"] = null
                });
            }
            // The new id is one above the highest. Orders 1, 2 and 5 give 6; no orders gives 1.
            // The line id is worked out the same way over the lines of all orders.
            long orderId = orders.Select(o => (long)o["Id"]).DefaultIfEmpty(0).Max() + 1;
            orders.Add(new JsonObject
            {
                ["Id"] = orderId,
                ["DeviceSystemName"] = device,
                ["DirectiveLines"] = new JsonArray(new JsonObject
                {
                    ["Id"] = allLines.Select(o => (long)o["Id"]).DefaultIfEmpty(0).Max() + 1,
                    ["IdDevice"] = rq["IdDevice"]?.DeepClone(),
                    ["DeviceSystemName"] = device,
                    ["SampleBarcode"] = barcode,
                    ["PatientId"] = rq["IdPerson"]?.DeepClone(),
                    ["IdBiomaterialType"] = rq["IdBiomaterial"]?.DeepClone(),
                    ["OrderedDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                    ["Tests"] = tests
                })
            });
            return new JsonObject { ["Id"] = orderId }.ToJsonString();
        }
    }
}
