/*
 * Loads connection settings once per process from appsettings.json in the application's base
 * directory. It exposes them through the static AppConfig field, which the REST classes read.
 */
using Microsoft.Extensions.Configuration;
using System;
using System.ComponentModel;

namespace DataAccessWeb
{
    public static class WebConfig
    {
        /// <summary>
        /// A flat set of top-level keys bound by property name. Each service has an address and a
        /// path, which callers join by plain concatenation, as Authentication does with AuthAddress
        /// and AuthPath.
        /// </summary>
        public class ConnectSettings
        {
            public string AuthPath { get; set; }
            public string DriverDevicesPath { get; set; }
            public string TestCollationsPath { get; set; }
            public string MuCollationsPath { get; set; }
            public string BiomaterialCollationsPath { get; set; }
            public string EnumCollationsPath { get; set; }
            public string SaveResultsPath { get; set; }
            public string DirectiveLinesPath { get; set; }

            public string AuthAddress { get; set; }
            public string DriverDevicesAddress { get; set; }
            public string TestCollationsAddress { get; set; }
            public string MuCollationsAddress { get; set; }
            public string BiomaterialCollationsAddress { get; set; }
            public string EnumCollationsAddress { get; set; }
            public string SaveResultsAddress { get; set; }
            public string DirectiveLinesAddress { get; set; }

            public string ProxyAddress { get; set; }
            /// <summary>
            /// Kept as a string. Authentication appends it to ProxyAddress after a colon.
            /// </summary>
            public string ProxyPort { get; set; }
            public string ProxyUser { get; set; }
            public string ProxyPassword { get; set; }

            [DefaultValue(typeof(TimeSpan), "01:10:00")]
            public TimeSpan send_Timeout { get; set; }
            [DefaultValue(typeof(TimeSpan), "01:10:00")]
            public TimeSpan receive_Timeout { get; set; }
            [DefaultValue(typeof(TimeSpan), "01:10:00")]
            public TimeSpan open_Timeout { get; set; }
            [DefaultValue(typeof(TimeSpan), "01:10:00")]
            public TimeSpan close_Timeout { get; set; }
            public bool log_services { get; set; }
        }

        /// <summary>
        /// Public and writable, so assigning a new ConnectSettings changes what every later REST
        /// call reads.
        /// </summary>
        public static ConnectSettings AppConfig;
        
        /// <summary>
        /// Runs on the first use of WebConfig. With optional: false, a missing appsettings.json
        /// throws here, and the runtime then reports a TypeInitializationException for this and
        /// every later access to WebConfig.
        /// </summary>
        static WebConfig()
        {
            AppConfig = new ConfigurationBuilder()
                .SetBasePath(AppDomain.CurrentDomain.BaseDirectory)
                .AddJsonFile("appsettings.json", optional: false)
                .Build()
                    .Get<ConnectSettings>();
        }
    }
}
