using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CommonLib;
using Microsoft.Extensions.DependencyModel;

namespace CompositionLib.Core
{
    internal class DriverLoadContext : System.Runtime.Loader.AssemblyLoadContext
    {
        private readonly FileInfo _driverFileInfo;

        public DriverLoadContext(FileInfo driverFileInfo)
        {
            _driverFileInfo = driverFileInfo;
        }

        protected override Assembly Load(AssemblyName assemblyName)
        {
            // Libraries the host was compiled against are loaded from the host first. Drivers then
            // share the host's types, so interface checks match. The name must match a host
            // library's whole name, ignoring case. Host loads go to the default context by name:
            // Assembly.Load would resolve in the contextual reflection context, which is this one
            // while XmlSerializer loads for a driver type, and call back here without end.
            var c = DependencyContext.Default.CompileLibraries.FirstOrDefault(d => String.Equals(d.Name, assemblyName.Name, StringComparison.OrdinalIgnoreCase));
            if (c != null)
            {
                return Default.LoadFromAssemblyName(new AssemblyName(c.Name));
            }
            System.Diagnostics.Debug.WriteLine("Loading dependence {0}", assemblyName);
            // The driver itself is always loaded from its own path.
            if (String.Compare(_driverFileInfo.Name, $"{assemblyName.Name}.dll", true) == 0)
            {
                return LoadFromAssemblyPath(_driverFileInfo.FullName);
            }
            try
            {
                return Default.LoadFromAssemblyName(assemblyName);
            }
            catch (Exception)
            {
                // A failed default load is only logged, and the search falls through to the
                // driver's folder.
                ApplicationLogger.Information($"try Assembly.Load {assemblyName}");
            }
            var dependenceFile = new FileInfo(Path.Combine(_driverFileInfo.DirectoryName, $"{assemblyName.Name}.dll"));
            if (File.Exists(dependenceFile.FullName))
            {
                return LoadFromAssemblyPath(dependenceFile.FullName);
            }
            ApplicationLogger.Error("Assemble dependence: " + assemblyName.Name + " for " + _driverFileInfo.Name + " not found.");
            // Returning null hands resolution back to the default context.
            return null;
        }
    }
}
