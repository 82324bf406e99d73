/*
 * Holds one process-wide BootLoader behind a lazily created singleton, so every caller fills and
 * reads the same driver list.
 */
using System;
using System.Collections.Generic;


namespace CompositionLib
{
    public class ServiceLoader
    {
        private static volatile ServiceLoader _instance = null;
        private static readonly object _syncRoot = new object();

        private Core.BootLoader BootLoader;

        /// <summary>
        /// Returns the live list rather than a copy; it grows with each GetObjectDriver call.
        /// </summary>
        public List<Object> ListDrivers { get => BootLoader.ListDrivers; }

        private ServiceLoader()
        {
            BootLoader = new Core.BootLoader();
        }

        public static ServiceLoader GetInstance()
        {
            // The volatile field lets the unlocked check see a fully built instance, and the
            // second check inside the lock stops two threads from both constructing one.
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new ServiceLoader();
                    }
                }
            }
            return _instance;
        }

        public void GetObjectDriver(Type typeInterface, String[] driversDllName)
        {
            BootLoader.CreateObjectDriver(typeInterface, driversDllName);
        }
    }
}
