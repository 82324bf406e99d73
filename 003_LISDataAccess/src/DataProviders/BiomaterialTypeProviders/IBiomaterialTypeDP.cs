/*
 * Generic reader of biomaterial types for any T implementing IBiomaterialTypeEx, adding a lookup
 * of children under a parent id.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.BiomaterialTypeEntities;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.BiomaterialTypeProviders
{
    public interface IBiomaterialTypeDP<T> : ICommonDP<T, long> where T : IBiomaterialTypeEx
    {
        IEnumerable<T> GetChildren(long idParent);
    }

}
