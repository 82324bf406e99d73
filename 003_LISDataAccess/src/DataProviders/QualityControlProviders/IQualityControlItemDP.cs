/*
 * Read contract for QualityControlItem keyed by long with paged, list and by-id access, plus three
 * queries that return MethodNFirstBM, ItemInfoLight and result-input data.
 */
using System.Collections.Generic;

using LISDataAccess.Entities.QualityControlEntities;
using DataAccessBase.Providers;

namespace LISDataAccess.DataProviders.QualityControlProviders
{
    public interface IQualityControlItemDP : IPagedDP<QualityControlItem, long>, IGetDP<QualityControlItem, long>, IGetByIdDP<QualityControlItem, long>, IResultDataProvider
    {
        IEnumerable<MethodNFirstBM> GetMethodsByResearch(long idResearch);

        ItemInfoLight[] GetItemInfoLight(long idPack);

        /// <summary>
        /// Uses dedicated request and response types, GetResultInputByMethodsData and
        /// GetResultInputByMethodsRet.
        /// </summary>
        GetResultInputByMethodsRet GetResultInputByMethods(GetResultInputByMethodsData data);
    }
}
