/*
 * Serves item counts and pages for a virtualized list by forwarding each request to a paged data
 * provider obtained from DataAccess. Every call passes the combined filter set, and page requests
 * also pass the current sort.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DataAccessBase.Providers;
using Utilities.DataVirtualization;

namespace DataAccessBase.DataVirtualization
{
    public class TypedItemsProvider<TEntity,TDataProvider,TId> : TypedItemsProviderBase<TEntity, TId>
        where TEntity: IBasicEntity<TId>
        where TDataProvider:class ,IResultDataProvider,IPagedDP<TEntity,TId>
    {
        public TDataProvider Provider
        {
            get { return this._provider; }
        }

        /// <summary>
        /// Fetched once per instance by the field initializer, which runs before any constructor
        /// body.
        /// </summary>
        private readonly TDataProvider _provider = DataAccess.GetDataProvider<TDataProvider>();

        #region Constructor
        public TypedItemsProvider(IEnumerable<DataAccessBase.DataFilters.IFilterValue> filter):base(filter)
        {
        }

        public TypedItemsProvider()
        {
        }

        public TypedItemsProvider(ListSortDirection sortDirection, string sortField)
            : base(sortDirection, sortField)
        {
        }



        #endregion
        #region Override

        #region Overrides of TypedItemsProviderBase<TData>

        public override int FetchCount()
        {
            return this._provider.Count(GetFilterData());
        }

        #endregion
        #region Overrides of TypedItemsProviderBase<TData>

        /// <summary>
        /// The lock on this instance serializes page fetches from concurrent callers. FetchCount
        /// does not take the lock.
        /// </summary>
        public override IList<TEntity> FetchRange(int startIndex, int count)
        {
            lock (this)
            {
                return this._provider.GetPage(startIndex, count, this.SortDirection, this.SortField,
                GetFilterData());
            }
        }

        #endregion

        #endregion
    }
}
