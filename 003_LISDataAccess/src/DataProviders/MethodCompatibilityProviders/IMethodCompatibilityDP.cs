/*
 * Read contract for MethodCompatibility that fetches one item by long id and lists long ids for a
 * given compatibility.
 */
using System.Collections.Generic;

using DataAccessBase.Providers;
using LISDataAccess.Entities.MethodCompatibilityEntities;

namespace LISDataAccess.DataProviders.MethodCompatibilityProviders
{
    public interface IMethodCompatibilityDP :
        IGetByIdDP<MethodCompatibility, long>,
        IResultDataProvider
    {
        /// <summary>
        /// Takes the IMethodCompatibility interface rather than the concrete type fetched by id,
        /// and returns the ids as long values.
        /// </summary>
        IEnumerable<long> GetBiomaterialTypes(IMethodCompatibility methodCompatibility);
    }
}
