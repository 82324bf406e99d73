/*
 * Fixes the element type of ContainsFilterValue to long and passes each constructor's arguments,
 * optionally including a property name, straight to the base.
 */
using System.Collections.Generic;

namespace DataAccessBase.DataFilters
{
    public class ContainsLongFilterValue : ContainsFilterValue<long>
    {
        #region Constructor

        public ContainsLongFilterValue()
            : base()
        {
        }

        public ContainsLongFilterValue(IEnumerable<long> items)
            : base(items)
        {
        }

        public ContainsLongFilterValue(string propertyName, IEnumerable<long> items)
            : base(propertyName,items)
        {
        }
        #endregion
    }
}
