using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using DataAccessWeb;
using LisServer;

namespace Tests.DataAccessWeb
{
    /// <summary>
    /// One stand-in LIS (stubs/LisServer) for the test process, on a free port of 127.0.0.1 and a copy of its
    /// A25 data in a folder of its own; WebConfig is pointed at it. It also leaves an options.txt with an empty
    /// token beside DataAccessWeb.dll, so the client signs in at the stand-in; touch it before the client.
    /// </summary>
    public sealed class LisStandIn
    {
        public const string User = "labuser";
        public static readonly LisStandIn Shared = new LisStandIn();

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "lis-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;

        private LisStandIn()
        {
            Directory.CreateDirectory(Folder);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "a25-data.json"), Path.Combine(Folder, "a25-data.json"));
            Port = DriverUtils.Wait.FreePort();
            new LisService(Path.Combine(Folder, "a25-data.json")).Start(Port);

            WriteOptions("");
            foreach (var address in typeof(WebConfig.ConnectSettings).GetProperties()
                         .Where(p => p.Name.EndsWith("Address") && p.Name != "ProxyAddress"))
            {
                address.SetValue(WebConfig.AppConfig, "http://127.0.0.1:" + Port + "/");
            }
        }

        public static string OptionsFolder => Path.GetDirectoryName(typeof(UserOptions).Assembly.Location);

        public static void WriteOptions(string token)
        {
            File.WriteAllText(Path.Combine(OptionsFolder, "options.txt"),
                "Username=\"" + User + "\"\nPassword=\"secret\"\nToken=\"" + token + "\"\n");
        }

        /// <summary>
        /// The result stored by the stand-in for that line and test, or null.
        /// </summary>
        public JsonNode Result(long lineId, long testId)
        {
            string file = Path.Combine(Folder, "results.json");
            return File.Exists(file)
                ? JsonNode.Parse(File.ReadAllText(file)).AsArray().FirstOrDefault(o => (long)o["LineId"] == lineId && (long)o["TestId"] == testId)
                : null;
        }
    }
}
