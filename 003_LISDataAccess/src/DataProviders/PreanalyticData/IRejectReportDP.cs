/*
 * Report contract that returns RejectReportData rows for a period given by two DateTime bounds.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities;
using System;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.PreanalyticData
{
    public interface IRejectReportDP: IResultDataProvider
    {
        IEnumerable<RejectReportData> GetBioReportData(DateTime dateFrom, DateTime dateTo);
    }
}
