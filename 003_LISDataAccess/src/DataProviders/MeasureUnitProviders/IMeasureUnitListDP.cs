/*
 * Reads measure units by id, by page or per test, and parses a string to a unit.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.MeasureUnitEntities;

namespace LISDataAccess.DataProviders.MeasureUnitProviders
{
    public interface IMeasureUnitListDP : IPagedDP<MeasureUnitList, long>, IResultDataProvider, IGetByIdDP<MeasureUnitList, long>, IBasicDataProvider
    {
        /// <summary>
        /// Follows the TryParse pattern: the bool reports whether the string matched a unit.
        /// </summary>
        bool TryParse(string strMeasureUnit, out MeasureUnitList measureUnit);
        IEnumerable<MeasureUnitList> GetByTest(long idTest);
    }
}
