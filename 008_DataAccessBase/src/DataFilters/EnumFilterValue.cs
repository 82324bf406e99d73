/*
 * Specializes the two-argument ContainsFilterValue to int items held in an ObservableCollection.
 * Both constructors only forward to the base.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DataAccessBase.DataFilters
{
    public class EnumFilterValue : ContainsFilterValue<ObservableCollection<int>,int>
    {
        #region Constructor

        public EnumFilterValue()
            : base()
        {
        }

        public EnumFilterValue(IEnumerable<int> items)
            : base(items)
        {
        }
        #endregion
    }
}
