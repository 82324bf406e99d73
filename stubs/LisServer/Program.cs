// Stand-in for the LIS server: runs LisService on 127.0.0.1 with the port and data file given as arguments.
using System;
using System.IO;
using System.Threading;

namespace LisServer
{
    public static class Program
    {
        public const int DefaultPort = 5080;

        /// <summary>
        /// Arguments: [port] [data file]; by default 5080 and a25-data.json beside the program.
        /// Runs until Ctrl+C or SIGTERM.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "a25-data.json");

            LisService service = new LisService(dataFile);
            service.Start(port);
            Console.WriteLine("LIS stand-in on http://127.0.0.1:" + port + "/ with " + Path.GetFullPath(dataFile));

            ManualResetEventSlim stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            stop.Wait();
            service.Stop();
        }
    }
}
