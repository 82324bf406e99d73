/*
 * Binds the generic asynchronous virtualizing collection to a TypedItemsProvider for one entity
 * and data provider type. Pages come from that provider, together with any fixed filters passed at
 * construction.
 */
using System.Collections.Generic;
using DataAccessBase.DataFilters;
using Utilities.DataVirtualization;
using Utilities.Helpers;


namespace DataAccessBase.DataVirtualization
{
    public class AsyncVirtualizingCollection<TEntity,TDataProvider,TId> : AsyncVirtualizingCollection<TEntity>
        where TEntity: class,IBasicEntity<TId>
        where TDataProvider: class,DataAccessBase.Providers.IResultDataProvider, DataAccessBase.Providers.IPagedDP<TEntity,TId>
    {
        /// <summary>
        /// Re-exposes the base provider under its concrete type. The cast holds because both
        /// constructors create exactly this provider type.
        /// </summary>
        public new TypedItemsProvider<TEntity, TDataProvider,TId> ItemsProvider
        {
            get { return (TypedItemsProvider<TEntity, TDataProvider,TId>)base.ItemsProvider; }
        }

        #region Constructor

        public AsyncVirtualizingCollection():base(new TypedItemsProvider<TEntity, TDataProvider,TId>())
        {
        }

        public AsyncVirtualizingCollection(IEnumerable<IFilterValue> filter)
            : base(new TypedItemsProvider<TEntity, TDataProvider,TId>(filter))
        {
        }
        #endregion
    }

}
