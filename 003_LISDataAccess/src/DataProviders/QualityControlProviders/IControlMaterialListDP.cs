/*
 * Read contract for ControlMaterialList keyed by long with paged, list and by-id access, plus two
 * batch lookups.
 */
using LISDataAccess.Entities.QualityControlEntities;
using DataAccessBase.Providers;
using System.Collections.Generic;
using System.Linq;

namespace LISDataAccess.DataProviders.QualityControlProviders
{
    public interface IControlMaterialListDP : IPagedDP<ControlMaterialList, long>, IGetDP<ControlMaterialList, long>, IGetByIdDP<ControlMaterialList, long>, IResultDataProvider
    {
        /// <summary>
        /// Takes an ILookup from long keys to groups of long values and returns a flat array.
        /// </summary>
        ControlMaterialList[] GetByTests(ILookup<long, long> methodTests);
        /// <summary>
        /// Returns a Dictionary keyed by long in which each entry holds a ControlMaterialList
        /// array, built for the given id array.
        /// </summary>
        Dictionary<long, ControlMaterialList[]> GetByItemForOperativeControl(long[] idItems);
    }
}
