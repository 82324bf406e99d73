using System.Collections.Generic;
using DataAccessBase.DataFilters;
using DataAccessBase.Providers;
using LISDataAccess.Entities.ReportFileEntities;

namespace LISDataAccess.DataProviders.ReportFileProviders
{
    /// <summary>
    /// Read side of the report files.
    /// </summary>
    public interface IReportFileDP : ICommonDP<ReportFile, long>
    {
        /// <summary>
        /// Report files that match one filter.
        /// </summary>
        IList<ReportFile> Get(IFilterValue filterData);
    }
}
