/*
 * Keeps the sort settings and filter state of a virtualized item source and merges them into one
 * filter list for each fetch, leaving the count and range fetches to subclasses. Changeable
 * filters live in FilterData, which raises PropertyChanged when replaced. Filters given to the
 * constructor stay fixed. Items listed in ExceptItems are left out through an exclusion filter on
 * Id.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DataAccessBase.DataFilters;
using Utilities.DataVirtualization;

namespace DataAccessBase.DataVirtualization
{
    public abstract class TypedItemsProviderBase<TEntity, TId> : IItemsProvider<TEntity>, IBasicItemsProvider,IFilteredItemsProvider, INotifyPropertyChanged
        where TEntity : IBasicEntity<TId> 
        
    {

        #region Filter

        #region Implementation of IFilteredItemsProvider

        public string SortField
        {
            get;
            set;
        }

        public ListSortDirection? SortDirection
        {
            get;
            set;
        }

        private IEnumerable<IFilterValue> _filterData;
        /// <summary>
        /// Only entries implementing IBasicEntity&lt;TId&gt; contribute Ids to the exclusion
        /// filter. Any other object in the list is ignored by GetFilterData.
        /// </summary>
        public List<object> ExceptItems { get; private set; }

        public IEnumerable<IFilterValue> FilterData
        {
            get
            {
                return _filterData;
            }
            set
            {
                // Compares references, so assigning a distinct sequence with the same contents
                // still raises the event.
                if (_filterData != value)
                {
                    _filterData = value;
                    this.PropertyChanged(this, new PropertyChangedEventArgs("FilterData"));
                }
            }
        }

        private readonly IEnumerable<IFilterValue> _constFilterData;
        public IEnumerable<IFilterValue> ConstFilterData { get { return _constFilterData; } }

        /// <summary>
        /// Builds a new list on each call, so callers never change FilterData. The order is user
        /// filters, then constant ones, then the exclusion filter. Example: two FilterData entries,
        /// one constant filter and ExceptItems holding entities with Id 4 and 9 give four filters,
        /// the last on Id with NotContains set over 4 and 9.
        /// </summary>
        protected IEnumerable<IFilterValue> GetFilterData()
        {
            var result = FilterData == null ? new List<IFilterValue>() : FilterData.ToList();
            if (_constFilterData != null)
            {
                result.AddRange(_constFilterData);
            }

            if (this.ExceptItems.Count > 0)
            {
                ContainsFilterValue<TId> exceptFilter = new ContainsFilterValue<TId>()
                {
                    PropertyName = "Id",
                    NotContains = true
                };
                exceptFilter.Items.AddRange(this.ExceptItems.OfType<IBasicEntity<TId>>().Select(o => o.Id));
                result.Add(exceptFilter);
            }
            return result;
        }
        #endregion

        #region Implementation of IContainsItem<TData>

        /// <summary>
        /// Answers true for any item without inspecting it.
        /// </summary>
        public bool Contains(TEntity item)
        {
            return true;
        }

        #endregion

        #endregion
        #region Implementation of INotifyPropertyChanged
        /// <summary>
        /// Starts with an empty handler so the FilterData setter can raise the event without a null
        /// check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (a, b) => { };
        #endregion
        #region Constructor

        /// <summary>
        /// ExceptItems is created here, and the other constructors chain to this one, so
        /// GetFilterData can always read its Count.
        /// </summary>
        protected TypedItemsProviderBase()
        {
            ExceptItems = new List<object>();
        }

        protected TypedItemsProviderBase(IEnumerable<IFilterValue> filter)
            : this()
        {
            _constFilterData = filter;
        }

        protected TypedItemsProviderBase(ListSortDirection sortDirection, string sortField)
            : this()
        {
            SortDirection = sortDirection;
            SortField = sortField;
        }

        #endregion
        #region Abstract

        #region Implementation of IItemsProvider

        public abstract int FetchCount();

        #endregion
        #region Implementation of IItemsProvider

        public abstract IList<TEntity> FetchRange(int startIndex, int count);

        #endregion

        #endregion
    }
}
