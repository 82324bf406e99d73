using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CommonLib;
using DriversBase;

namespace Examples
{
    /// <summary>
    /// What both examples do around their driver: the caller's part of the driver contract.
    /// </summary>
    public static class ExampleHost
    {
        /// <summary>
        /// Creates the driver through its registration, starts it, lets the stand-in instrument
        /// talk to it and prints the results that reach the callback. Exit code 0 when results
        /// arrived within 20 s.
        /// </summary>
        public static int Run(IDeviceDriverRegistration registration, object settings, Action instrument)
        {
            // The protocols log through the application's logger, which a program installs at start-up.
            ApplicationLogger.Initialize(new ConsoleLogger(LogLevel.Warning));
            var received = new ManualResetEventSlim();
            var driver = registration.CreateDeviceDriver("example", settings, registration.DefaultWorkMode,
                (d, results) => { Print(results); received.Set(); },
                (d, requests) => { });
            driver.Start();
            try
            {
                instrument();
                if (received.Wait(TimeSpan.FromSeconds(20)))
                    return 0;
                Console.WriteLine("No results within 20 s");
                return 1;
            }
            finally
            {
                driver.Stop();
            }
        }

        static void Print(IEnumerable<DeviceDriverResult> results)
        {
            foreach (var result in results)
            {
                Console.WriteLine("Sample {0}, patient {1} {2} ({3})", result.SampleCode, result.Patient.Name1, result.Patient.Name2, result.Patient.Code);
                foreach (var test in result.TestResults)
                    Console.WriteLine("  {0} = {1} {2}", test.TestCode, test.Value, test.MUCode);
            }
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
