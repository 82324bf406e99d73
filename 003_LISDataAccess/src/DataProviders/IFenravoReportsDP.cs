using System.Collections.Generic;
using DataAccessBase.DataFilters;
using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ReportsEntities;

namespace LISDataAccess.DataProviders
{
    /// <summary>
    /// Fenravo variant of the daily report. It takes a plain date range, or a range plus filter
    /// values for the journal form.
    /// </summary>
    public interface IFenravoReportsDP : IResultDataProvider
    {
        /// <summary>
        /// Gives no way to pass filters or statuses, unlike GetDailyReportJournal below.
        /// </summary>
        IEnumerable<FenravoDailyReportItem> GetDailyReport(System.DateTime from, System.DateTime to);
        IEnumerable<FenravoDailyReportItem> GetDailyReportJournal(System.DateTime min, System.DateTime max,
            IEnumerable<IFilterValue> filterData);
    }
}
