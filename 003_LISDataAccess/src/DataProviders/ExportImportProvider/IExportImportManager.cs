/*
 * Exports directive lines, given by id, as ExportDirective lists and imports a PrintData from the
 * results delivery providers.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.ExportImportEntities;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.DataProviders.ResultsDeliveryProviders;

namespace LISDataAccess.DataProviders.ExportImportProvider
{
    public interface IExportImportManager : IResultDataProvider
    {
        List<ExportDirective> Export(IEnumerable<long> idDirectiveLines);
        void Import(PrintData printData);
    }
}
