/*
 * Reads consumable history by long id and builds two reports over a date range: write-off rows and
 * month data.
 */
using System;
using System.Collections.Generic;
using DataAccessBase.DataFilters;
using DataAccessBase.Providers;
using LISDataAccess.Entities.ConsumablesEntities;

namespace LISDataAccess.DataProviders.ConsumableProviders
{
    public interface IConsumableHistoryDP : ICommonDP<ConsumablesHistory, long>
    {
        List<ConsumablesHistoryReport> GetWriteOffReportData(DateTime dateFrom, DateTime dateTo,
            IEnumerable<IFilterValue> filterData);

        /// <summary>
        /// Unlike the write-off report, filterData defaults to null here.
        /// </summary>
        List<MonthConsumablesData> GetMonthReportData(DateTime dateFrom, DateTime dateTo,
            IEnumerable<IFilterValue> filterData = null);
    }
}
