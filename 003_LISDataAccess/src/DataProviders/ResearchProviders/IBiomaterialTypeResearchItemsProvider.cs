using DataAccessBase.Providers;
using LISDataAccess.Entities.ResearchEntities;

namespace LISDataAccess.DataProviders.ResearchProviders
{
    /// <summary>
    /// Pages of researches for one biomaterial type.
    /// </summary>
    public interface IBiomaterialTypeResearchItemsProvider : IPagedDP<ResearchLite, long>, IResultDataProvider
    {
    }
}
