/*
 * Read contract for Research by long id, plus a batch lookup of ResearchTest collections.
 */
using System.Collections.Generic;

using DataAccessBase.Providers;
using LISDataAccess.Entities.ResearchEntities;
using LISDataAccess.Entities.TestEntities;

namespace LISDataAccess.DataProviders.ResearchProviders
{
    public interface IResearchDP :
        IGetByIdDP<Research, long>,
        IResultDataProvider
    {
        /// <summary>
        /// Result is a dictionary keyed by long in which each value is an ICollection of
        /// ResearchTest.
        /// </summary>
        Dictionary<long, ICollection<ResearchTest>> GetResearchesTests(IEnumerable<long> researchIds);
    }
}
