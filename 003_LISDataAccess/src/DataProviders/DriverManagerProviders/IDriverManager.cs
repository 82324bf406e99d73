/*
 * Manages drivers through the shared data manager contract keyed by long and adds
 * CheckSystemDrivers, which takes and returns nothing.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.DriverManagerEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.DriverManagerProviders
{
    public interface IDriverManager : IDataManager<Driver, IDriver, string, ValidationResult, long>
    {
        void CheckSystemDrivers();
    }
}
