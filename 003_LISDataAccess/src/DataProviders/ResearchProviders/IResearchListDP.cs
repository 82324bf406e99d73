/*
 * Paged read contract for ResearchList keyed by long, with two calls that operate on a sequence of
 * ResearchList items.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.ResearchEntities;

namespace LISDataAccess.DataProviders.ResearchProviders
{
    public interface IResearchListDP :
        IPagedDP<ResearchList, long>,
        IResultDataProvider
    {
        void ReorderResearches(IEnumerable<ResearchList> researches, long startOrder);

        void SaveResearchesOrder(IEnumerable<ResearchList> researches);
    }
}
