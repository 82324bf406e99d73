using DataAccessBase.Providers;
using LISDataAccess.Entities.ConsumablesEntities;

namespace LISDataAccess.DataProviders.ConsumableProviders
{
    /// <summary>
    /// Saves history entries of consumables lots; IConsumableHistoryDP is the read side.
    /// </summary>
    public interface IConsumablesHistoryManager : ISaveDP<ConsumablesHistory, long>
    {
    }
}
