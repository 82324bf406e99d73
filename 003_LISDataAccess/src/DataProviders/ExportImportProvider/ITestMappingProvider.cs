/*
 * Reads and searches TestMappingCorporation records by long id and adds GetCommonMapping, which
 * takes no arguments.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.ExportImportEntities;

namespace LISDataAccess.DataProviders.ExportImportProvider
{
    public interface ITestMappingProvider : IGetByIdDP<TestMappingCorporation, long>, ISearchDP<TestMappingCorporation, long>
    {
        TestMappingCorporation GetCommonMapping();
    }
}
