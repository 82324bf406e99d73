/*
 * Manages consumable lots through the shared data manager contract on IConsumableLot, and adds a
 * check whether a ConsumablesLot can be deleted.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.ConsumablesEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.ConsumableProviders
{
    public interface IConsumableLotManager : IDataManager<IConsumableLot, IConsumableLot, string, ValidationResult, long>
    {
        bool CanDeleteConsumable(ConsumablesLot lot);
    }
}
