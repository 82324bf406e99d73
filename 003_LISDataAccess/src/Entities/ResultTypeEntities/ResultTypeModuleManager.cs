/*
 * Keeps one static registry of result type modules keyed by ResultType. It is filled once from
 * ExtensionsManager when the class is first used, and all lookups and filtered lists read from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LISDataAccess.Enums;

using Utilities.Extensions;

namespace LISDataAccess.Entities.ResultTypeEntities
{
    public class ResultTypeModuleManager
    {
        private static readonly Dictionary<ResultType, IResultTypeModule> Modules;

        static ResultTypeModuleManager()
        {
            Modules = new Dictionary<ResultType, IResultTypeModule>();

            // Dictionary.Add throws for a second module with the same Type. That makes the static
            // constructor fail and leaves the class unusable.
            foreach (var module in ExtensionsManager.GetAllModules<IResultTypeModule>())
            {
                Modules.Add(module.Type, module);
            }
        }
        
        public static IEnumerable<IResultTypeModule> GetAllResultTypes()
        {
            return Modules.Values;
        }        

        public static IResultTypeModule GetModuleByType(int type)
        {
            return GetModuleByType((ResultType)type);
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a type with no module, so an unregistered
        /// type never yields null.
        /// </summary>
        public static IResultTypeModule GetModuleByType(ResultType type)
        {
            return Modules[type];
        }
        
        public static IEnumerable<IResultTypeModule> GetModulesForTestRefValues()
        {
            return Modules.Values.Where(o => o.CanBeUsedInTestRefValues);
        }

        public static IEnumerable<IResultTypeModule> GetModulesForMethodTestLimitValues()
        {
            return Modules.Values.Where(o => o.CanBeUsedInMethodTestLimitValues);
        }
    }
}
