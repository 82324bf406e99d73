/*
 * Runs a driver manager inside a generic host: starting the service initializes the manager on a
 * thread-pool task, and stopping it deinitializes the manager before the base shutdown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using DriversManager;


namespace DMMitra
{
    public class DMMitra : BackgroundService
    {
        private readonly ILogger<DMMitra> _logger;
        private readonly DriverManager _manager;

        public DMMitra(ILogger<DMMitra> logger)
        {
            _logger = logger;
            _manager = new DriverManager();
        }
        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            await Task.Run(() =>
            {
                // Initialize always receives a null registry.
                DriversRegistry registry = null;
                _manager.Initialize(registry);
            }, stoppingToken);
        }

        public override async Task StopAsync(CancellationToken cancellationToken)
        {
            // Runs before base.StopAsync cancels the stopping token and waits for ExecuteAsync.
            _manager?.DeInitialize();

            await base.StopAsync(cancellationToken);
        }
    }
}
