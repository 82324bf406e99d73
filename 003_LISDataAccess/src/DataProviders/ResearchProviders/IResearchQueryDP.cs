/*
 * Query contract that lists ResearchLite by a long biomaterial type id and a byDepartment flag.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.ResearchEntities;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.ResearchProviders
{
    public interface IResearchQueryDP : IResultDataProvider
    {
        IEnumerable<ResearchLite> GetResearchesByBiomaterial(long idBiomaterialType, bool byDepartment);
    }
}
