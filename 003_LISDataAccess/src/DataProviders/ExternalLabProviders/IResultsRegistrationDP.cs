/*
 * Pages ResultExternalLabOrder records and reads the samples of an order, passing the whole order
 * rather than its id.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.ExternalLabEntities;

namespace LISDataAccess.DataProviders.ExternalLabProviders
{
    public interface IResultsRegistrationDP : IPagedDP<ResultExternalLabOrder, long>, IResultDataProvider
    {
        IEnumerable<ResultExternalLabOrderSample> GetSamples(ResultExternalLabOrder order);
    }
}
