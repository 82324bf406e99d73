/*
 * Paged read contract for ResearchLite, with two overloads that list the researches of a group,
 * either by ResearchGroup object or by long id.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.ResearchEntities;
using LISDataAccess.Entities.ResearchGroupEntities;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.ResearchProviders
{
    public interface IResearchLiteDP: IPagedDP<ResearchLite, long>, IResultDataProvider
    {
        IEnumerable<ResearchLite> GetResearchesByGroup(ResearchGroup group);

        IEnumerable<ResearchLite> GetResearchesByGroup(long idGroup);
    }
}
