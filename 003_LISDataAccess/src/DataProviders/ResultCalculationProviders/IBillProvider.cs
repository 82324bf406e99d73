/*
 * Paged read contract for Bill keyed by long, where GetBillByDate takes the date as a long rather
 * than a DateTime.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.ResultCalculationEntities;

namespace LISDataAccess.DataProviders.ResultCalculationProviders
{
    public interface IBillProvider: IPagedDP<Bill, long>, IResultDataProvider
    {
        Bill GetBillByDate(long date);
    }    
}
