/*
 * Read contract for ControlMaterial keyed by long with paged, list and by-id access, plus a
 * TestList array for a research id.
 */
using LISDataAccess.Entities.QualityControlEntities;
using DataAccessBase.Providers;
using LISDataAccess.Entities.TestEntities;

namespace LISDataAccess.DataProviders.QualityControlProviders
{
    public interface IControlMaterialDP : IPagedDP<ControlMaterial, long>, IGetDP<ControlMaterial, long>, IGetByIdDP<ControlMaterial, long>, IResultDataProvider
    {
        TestList[] GetTests(long idResearch);
    }
}
