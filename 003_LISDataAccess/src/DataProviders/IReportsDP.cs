/*
 * Builds report rows for a date range from min to max with a filter list: daily journal, work and
 * device statistics, test results and a samping journal.
 */
using System.Collections.Generic;
using DataAccessBase.DataFilters;
using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ReportsEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders
{
    public interface IReportsDP : IResultDataProvider
    {
        IEnumerable<DailyReportDataItem> GetDailyReportJournal(System.DateTime min, System.DateTime max,
            IEnumerable<IFilterValue> filterData, TestResultStatus[] statuses2Include);

        /// <summary>
        /// Work statistics filter by DirectiveLineStatus, while the other status-taking reports use
        /// TestResultStatus.
        /// </summary>
        IEnumerable<DailyReportDataItem> GetWorkStatistics(System.DateTime min, System.DateTime max,
            IEnumerable<IFilterValue> filterData, DirectiveLineStatus[] statuses2Include);

        IEnumerable<DailyReportDataItem> GetDeviceStatistics(System.DateTime min, System.DateTime max,
            IEnumerable<IFilterValue> filterData, TestResultStatus[] statuses2Include);

        IEnumerable<TestResultsItem> GetTestResults(System.DateTime min, System.DateTime max, IEnumerable<IFilterValue> filterdata, TestResultStatus[] statuses2Include);

        /// <summary>
        /// The only report here with no status list.
        /// </summary>
        IEnumerable<SampingItem> GetSampingJournal(System.DateTime min, System.DateTime max, IEnumerable<IFilterValue> filterdata);
    }
}
