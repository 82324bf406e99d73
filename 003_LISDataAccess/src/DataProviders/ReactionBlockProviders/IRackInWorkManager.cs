/*
 * Contract that saves or updates one RackInWork and returns its long key, and registers or deletes
 * racks given arrays of long ids.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.ReactionBlockEntities;

namespace LISDataAccess.DataProviders.ReactionBlockProviders
{
    public interface IRackInWorkManager : IResultDataProvider
    {
        long SaveOrUpdateRackInWork(RackInWork rack);
        long[] RegisterRackInWork(long[] rackId);
        void DeleteRackInWork(long[] rackId);
    }
}
