/*
 * Contract for a collection whose filter values can be read, applied and reset.
 */
using System.Collections.Generic;

namespace DataAccessBase.DataFilters
{
    public interface IBasicCollectionFilter
    {
        IEnumerable<IFilterValue> FilterData { get; }

        void ApplyFilter(IEnumerable<IFilterValue> filterData);

        void ResetFilter();
    }
}
