/*
 * Finds driver DLLs in the Drivers folder under the application base directory. It loads each
 * requested DLL in its own DriverLoadContext and creates an instance of every concrete type that
 * implements a given interface. Instances accumulate in ListDrivers across calls, and
 * CreateObjectDriver rescans the folder every time it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CommonLib;

namespace CompositionLib.Core
{
    internal class BootLoader
    {
        private const string CurrentPath = "Drivers";

        private List<String> ListDriverPath = null;

        protected internal List<Object> ListDrivers { get; private set; }

        protected internal BootLoader()
        {
            ListDrivers = new List<Object>();
        }

        private void LoadAllDriversPath()
        {
            // Throws when the folder is missing, so a bad install fails loudly rather than loading
            // nothing.
            if (!Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CurrentPath)))
            {
                //Diretorio não existe
                throw new DirectoryNotFoundException(CurrentPath);
            }

            ListDriverPath = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CurrentPath), "*.dll").ToList<String>();
        }

        protected internal void CreateObjectDriver(Type InterfaceImplemented, String[] driversDllName)
        {
            LoadAllDriversPath();

            foreach (String driverPath in ListDriverPath)
            {
                // Keeps only files whose name without .dll equals an entry of driversDllName,
                // ignoring case; "serialdriver" selects Drivers/SerialDriver.dll.
                if (driversDllName.FirstOrDefault(n => String.Compare(n, Path.GetFileNameWithoutExtension(driverPath), true) == 0) != null)
                {
                    var fileInfo = new FileInfo(Path.Combine(new[] { driverPath }));
                    // Each file gets a fresh context, so its dependencies resolve beside its DLL
                    // while host libraries stay shared.
                    var driverLoadContext = new DriverLoadContext(fileInfo);
                    foreach (var type in driverLoadContext.LoadFromAssemblyName(new AssemblyName(Path.GetFileNameWithoutExtension(driverPath)))
                                                                .GetTypes()
                                                                .Where(type => !type.IsAbstract && !type.ContainsGenericParameters && type.GetInterfaces().Contains(InterfaceImplemented)))
                    {
                        // Activator.CreateInstance needs a public parameterless constructor;
                        // instances are appended, so calling again adds duplicates.
                        ListDrivers.Add(Activator.CreateInstance(type));
                    }
                }
            }

        }


    }
}
