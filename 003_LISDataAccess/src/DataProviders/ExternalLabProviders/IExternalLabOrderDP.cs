/*
 * Pages external lab orders and works with their lines: turns line orders into sample orders,
 * saves orders, builds report data and loads the lines of one external lab.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.ExternalLabEntities;

namespace LISDataAccess.DataProviders.ExternalLabProviders
{
    public interface IExternalLabOrderDP : IPagedDP<ExternalLabOrder, long>, IResultDataProvider
    {
        IEnumerable<SampleOrder> GetSampleOrders(IEnumerable<DirectiveLineOrder> lineOrders);

        /// <summary>
        /// Metoda za cuvanje eksternih poruzbina
        /// </summary>
        /// <param name="externalLabOrders">Lista eksternih porudzbina</param>
        void SaveExternalLabOrders(IEnumerable<ExternalLabSampleOrder> externalLabOrders);
        IEnumerable<ExternalLabOrderReport> GetOrderReportData(IEnumerable<long> externalLabOrderIds);

        IEnumerable<DirectiveLineOrder> LoadExternalLabLines(long idExternalLab);
    }
}
