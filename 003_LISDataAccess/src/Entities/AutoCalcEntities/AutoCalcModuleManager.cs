/*
 * Keeps a static registry of auto-calculation modules and converts number strings between module
 * and user formats. The static constructor runs once and gathers every IAutoCalcModule from
 * ExtensionsManager, keys them by ModuleInternalId, and caches their info sorted by Name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Utilities.Extensions;

namespace LISDataAccess.Entities.AutoCalcEntities
{
    public class AutoCalcModuleManager
    {
        private static readonly Dictionary<Guid, IAutoCalcModule> Modules;
        private static readonly AutoCalcModuleInfo[] ModulesInfo;

        static AutoCalcModuleManager()
        {
            // ToDictionary throws on a duplicate ModuleInternalId, and that makes the whole class
            // unusable.
            Modules = ExtensionsManager.GetAllModules<IAutoCalcModule>().ToDictionary(x => x.ModuleInternalId);

            ModulesInfo = Modules.Values.Select(x => x.GetInfo()).OrderBy(x => x.Name).ToArray();
        }

        public static AutoCalcModuleInfo[] GetAllModulesInfo()
        {
            return ModulesInfo;
        }

        public static IAutoCalcModule GetModule(Guid id)
        {
            // An unknown id throws KeyNotFoundException rather than returning null.
            return Modules[id];
        }

        public static string GetDoubleFromModule(string doubleStr)
        {
            if (string.IsNullOrEmpty(doubleStr))
                return null;

            // Modules use invariant text. In a comma-decimal culture, "1.5" comes back as "1,5",
            // and GetDoubleForModule turns it back again; null or empty input stays null.
            return double.Parse(doubleStr, CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture);
        }

        public static string GetDoubleForModule(string doubleStr)
        {
            if (string.IsNullOrEmpty(doubleStr))
                return null;

            return double.Parse(doubleStr, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
        }
    }
}
