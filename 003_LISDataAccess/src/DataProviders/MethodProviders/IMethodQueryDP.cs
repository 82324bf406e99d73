/*
 * Query-only contract that returns MethodNameData for a research id, offered in two overloads.
 */
using System.Collections.Generic;

using LISDataAccess.Entities.MethodEntities;
using DataAccessBase.Providers;

namespace LISDataAccess.DataProviders.MethodProviders
{
    public interface IMethodQueryDP: IResultDataProvider
    {
        IEnumerable<MethodNameData> GetMethodsByResearch(long IdResearch, bool byDepartment);
        /// <summary>
        /// Adds a nullable biomaterial type id, so callers may pass null; how null is handled is up
        /// to the implementation.
        /// </summary>
        IEnumerable<MethodNameData> GetMethodsByResearch(long idResearch, long? idBiomaterialType, bool byDepartment);
    }
}
