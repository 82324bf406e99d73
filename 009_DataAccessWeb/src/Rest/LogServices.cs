/*
 * Exposes one shared LogServices instance whose LogLevel reads the log_services config flag on
 * first access and caches the result: 1 when the flag is set, 0 when it is not.
 */
using System;

namespace DataAccessWeb.Rest
{
    public class LogServices
    {
        /// <summary>
        /// Negative means the config has not been read yet; after the first LogLevel call it holds
        /// 0 or 1.
        /// </summary>
        private int _LogLevel = -1;
        private const String _LogServices = "LogServices";

        public static LogServices Instance { get { return LogServicesCreator.Instance; } }

        public int LogLevel { get
            {
                if (_LogLevel < 0)
                {
                    try
                    {
                        int level = 1;
                        if (!WebConfig.AppConfig.log_services) level = 0;
                        _LogLevel = level;
                    }
                    catch (Exception ex)
                    {
                        // If reading the config throws, logging defaults to on.
                        _LogLevel = 1;
                        CommonLib.ApplicationLogger.Information("Error in getting Log Level from config " + ex.Message);
                    }
                }
                return _LogLevel;
            } }

        private sealed class LogServicesCreator
        {
            public static LogServices Instance { get { return instance; } }

            private static readonly LogServices instance = new LogServices();
        }
    }
}
