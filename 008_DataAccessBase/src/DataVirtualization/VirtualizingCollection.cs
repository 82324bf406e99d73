/*
 * Binds the synchronous virtualizing collection to a TypedItemsProvider for one entity and data
 * provider type. Entities must also be IDataWrapper with a parameterless constructor. Filters
 * passed in become the provider's constant filters.
 */
using System.Collections.Generic;
using DataAccessBase.DataFilters;
using Utilities.DataVirtualization;
using Utilities.Helpers;

namespace DataAccessBase.DataVirtualization
{
    public class VirtualizingCollection<TEntity, TDataProvider, TId> : VirtualizingCollection<TEntity>
        where TEntity: class, IBasicEntity<TId>, IDataWrapper, new()
        where TDataProvider : class, DataAccessBase.Providers.IResultDataProvider, DataAccessBase.Providers.IPagedDP<TEntity, TId>
    {
        public new TypedItemsProvider<TEntity, TDataProvider,TId> ItemsProvider
        {
            get { return (TypedItemsProvider<TEntity, TDataProvider,TId>)base.ItemsProvider; }
        }


        #region Constructor

        public VirtualizingCollection() : base(new TypedItemsProvider<TEntity, TDataProvider,TId>())
        {

        }

        /// <summary>
        /// Wraps the single filter in a one-element array and chains to the list constructor.
        /// </summary>
        public VirtualizingCollection(IFilterValue filter)
            : this(new[] { filter })
        {
        }

        public VirtualizingCollection(IEnumerable<IFilterValue> filter)
            : base(new TypedItemsProvider<TEntity, TDataProvider,TId>(filter))
        {
        }

        #endregion
    }
}
