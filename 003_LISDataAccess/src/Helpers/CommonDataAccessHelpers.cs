/*
 * Lazily finds and caches the result input presenter whose input type equals the given identifier;
 * First throws when no loaded module matches, leaving the cache null so a later read searches
 * again.
 */
using System.Linq;
using LISDataAccess.Entities.ResultInputEntities;
using Utilities.Extensions;

namespace LISDataAccess.Helpers
{
    public static class CommonDataAccessHelpers
    {
        private static IResultInputPresenter _manualInputPresenter;
        public static IResultInputPresenter ManualInputPresenter
        {
            get { return _manualInputPresenter ?? (_manualInputPresenter = ExtensionsManager.GetAllModules<IResultInputPresenter>().First(o => o.InputType == "{72019D78-872C-4e30-A2F9-FBD97443F85D}")); }
        }
    }
}
