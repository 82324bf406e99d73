/*
 * Query contract that builds one DirectivePaper from a sequence of long ids.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities.DirectivePaper;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.PreanalyticData
{
    public interface IDirectiveQueryDP : IResultDataProvider
    {
        /// <summary>
        /// The parameter is named entity but holds long ids, and one DirectivePaper comes back for
        /// the whole sequence.
        /// </summary>
        DirectivePaper GetDirectivePaper(IEnumerable<long> entity);
    }
}
