/*
 * Narrower contract than IRefCharValueDP that offers one update per DirectiveLine, driven by two
 * sets of string codes, plus the same two GetRefCharValues overloads.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.RefCharProviders
{
    public interface IRefCharValueManager: IResultDataProvider
    {
        /// <summary>
        /// The invalidated codes arrive as an IReadOnlyCollection, while the new codes are a plain
        /// IEnumerable.
        /// </summary>
        void UpdateRefChars(DirectiveLine directiveLine,
            IReadOnlyCollection<string> invalidateRefCharsCodes, 
            IEnumerable<string> newCalculatedRefCharsCodes);

        IEnumerable<IRefCharResultTypeValue> GetRefCharValues(long idMethod, long idDirective, long idSample);

        IEnumerable<IRefCharResultTypeValue> GetRefCharValues(long idSample);
    }
}
