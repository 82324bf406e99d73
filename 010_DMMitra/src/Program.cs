/*
 * Sets the working directory to the executable's folder, initializes the shared application
 * logger, then builds and runs a generic host whose only hosted service is DMMitra.
 */
using System;
using System.IO;
using CommonLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace DMMitra
{
    class Program
    {
        static void Main(string[] args)
        {
            // To provide the consistency between multiple OS environment we need to set the WorkingDirectory for process to get started from
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);

            try
            {
                ApplicationLogger.Initialize(LogLevel.Information);
             // Run Mitra here
                CreateHostBuilder(args).Build().Run();
            }
            catch (OperationCanceledException ex)
            {
                // Only cancellation is caught; other exceptions from logger setup or the host
                // propagate and end the process.
                Console.WriteLine($"{nameof(OperationCanceledException)} thrown with message: {ex.Message}");
            }
        }

        /// <summary>
        /// UseWindowsService and UseSystemd each act only under their own service manager, so
        /// console runs are unaffected.
        /// </summary>
        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .UseWindowsService()
                .UseSystemd()
                .ConfigureLogging((hostingContext, logging) =>
                {
                })
                .ConfigureServices((hostContext, services) =>
                {
                    services.AddHostedService<DMMitra>();
                });
    }
}
