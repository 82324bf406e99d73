using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Utilities.Extensions
{
    /// <summary>
    /// Finds the modules of a type: the non-abstract classes implementing it in the loaded assemblies
    /// and in the assemblies of the application folder. Each class is created once and shared.
    /// </summary>
    public static class ExtensionsManager
    {
        private static readonly object Sync = new object();
        private static readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();
        private static readonly Dictionary<Type, object[]> Modules = new Dictionary<Type, object[]>();
        private static bool _folderLoaded;

        /// <summary>
        /// The first module of type T, or default when there is none.
        /// </summary>
        public static T GetModule<T>()
        {
            return GetAllModules<T>().FirstOrDefault();
        }

        public static IEnumerable<T> GetAllModules<T>()
        {
            lock (Sync)
            {
                object[] modules;
                if (!Modules.TryGetValue(typeof(T), out modules))
                {
                    modules = FindTypes(typeof(T)).Select(GetInstance).ToArray();
                    Modules.Add(typeof(T), modules);
                }
                return modules.Cast<T>().ToArray();
            }
        }

        private static object GetInstance(Type type)
        {
            object instance;
            if (!Instances.TryGetValue(type, out instance))
            {
                instance = Activator.CreateInstance(type);
                Instances.Add(type, instance);
            }
            return instance;
        }

        private static IEnumerable<Type> FindTypes(Type moduleType)
        {
            LoadFolderAssemblies();
            var contractAssembly = moduleType.Assembly.GetName().Name;
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .Where(a => a == moduleType.Assembly || a.GetReferencedAssemblies().Any(r => r.Name == contractAssembly))
                .OrderBy(a => a.FullName, StringComparer.Ordinal)
                .SelectMany(GetTypes)
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                            && moduleType.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
        }

        private static IEnumerable<Type> GetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// Loads, once, the assemblies of the application folder that are not loaded yet.
        /// </summary>
        private static void LoadFolderAssemblies()
        {
            if (_folderLoaded)
                return;
            _folderLoaded = true;
            var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name), StringComparer.OrdinalIgnoreCase);
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                try
                {
                    var name = AssemblyName.GetAssemblyName(file);
                    if (loaded.Add(name.Name))
                        Assembly.LoadFrom(file);
                }
                catch (Exception)
                {
                    // Not a .NET assembly, or one that cannot be loaded here.
                }
            }
        }
    }
}
