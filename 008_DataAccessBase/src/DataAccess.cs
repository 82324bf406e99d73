/*
 * Looks up data providers by type through the extension manager's module registry.
 */
using Utilities.Extensions;
using DataAccessBase.Providers;

namespace DataAccessBase
{
    public class DataAccess
    {
        public static T GetDataProvider<T>() where T : class, IResultDataProvider
        {
            return ExtensionsManager.GetModule<T>();
        }
    }
}
