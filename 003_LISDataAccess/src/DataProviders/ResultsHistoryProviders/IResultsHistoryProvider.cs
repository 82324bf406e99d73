/*
 * Paged read contract for ResultHistorySample keyed by long, plus a list of ResultHistorySample
 * for one directive line id.
 */
using System.Collections.Generic;

using DataAccessBase.Providers;
using LISDataAccess.Entities.ResultsHistoryEntities;

namespace LISDataAccess.DataProviders.ResultsHistoryProviders
{
    public interface IResultsHistoryProvider: IPagedDP<ResultHistorySample, long>, IResultDataProvider
    {
        IEnumerable<ResultHistorySample> GetRejectedSamplesData(long idDirectiveLine);
    }
}
