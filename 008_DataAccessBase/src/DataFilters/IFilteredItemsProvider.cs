using System.Collections.Generic;
using System.ComponentModel;

namespace DataAccessBase.DataFilters
{
    /// <summary>
    /// Предоставлющий доступ к отфильтрованным данным
    /// </summary>
    public interface IFilteredItemsProvider : INotifyPropertyChanged
    {
        /// <summary>
        /// Критерии фильтрации <see cref="IFilterValue"/>
        /// </summary>
        IEnumerable<IFilterValue> FilterData { get; set; }
    }
}
