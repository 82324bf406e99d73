/*
 * Implements read access for one entity type. Each public call opens a new data context, builds a
 * query from the subclass's CreateSelectQuery, applies sort, filters and paging, runs it, and
 * disposes the context in a finally block. Stored entities (TEntityDB) are mapped to access
 * entities (TEntityDA) by Convert, which hands back the same objects when both types coincide and
 * preparation is off. Filters are added one at a time as Where clauses, so the list acts as a
 * conjunction, and a filter is dropped when the entity type lacks the property it names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DataAccessBase.DataFilters;
using Utilities.Helpers;

namespace DataAccessBase.Providers
{
    public abstract class ADataProviderBase<TDataContext, TEntityDA, TEntityDB, TId> : IGetByIdDP<TEntityDA, TId>, IBasicDataProvider, IGetDP<TEntityDA, TId>, IPagedDP<TEntityDA, TId> , ISearchDP<TEntityDA, TId>
        where TDataContext : class, IDisposable, new()
        where TEntityDA: class, IBasicEntity<TId>, new()
        where TEntityDB : class, IIdEntity<TId>, new()
    {
        /// <summary>
        /// True when the two entity types differ, computed once in the constructor. When it is
        /// false and DoPrepareEntity is false, entities are passed through by cast.
        /// </summary>
        private readonly bool doConvert;

        /// <summary>
        /// Lets subclasses force the conversion path even when both entity types are the same.
        /// </summary>
        protected bool DoPrepareEntity;
        protected ADataProviderBase()
        {
            this.doConvert = typeof(TEntityDA) != typeof(TEntityDB);
        }


        /// <summary>
        /// The base mapping creates a TEntityDA holding only the Id. Any other field is filled only
        /// by an override.
        /// </summary>
        public virtual TEntityDA Convert(TDataContext context, TEntityDB entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (!doConvert && !this.DoPrepareEntity)
            {
                return entity as TEntityDA;
            }

            var result = new TEntityDA
            {
                Id = entity.Id
            };

            return result;
        }

        /// <summary>
        /// A null sequence gives an empty list. On the pass-through path every element, nulls
        /// included, is cast. The conversion path drops nulls before calling the single-entity
        /// Convert.
        /// </summary>
        public virtual IList<TEntityDA> Convert(TDataContext context, IEnumerable<TEntityDB> data)
        {
            if (data == null)
            {
                return new List<TEntityDA>();
            }

            if (!doConvert && !this.DoPrepareEntity)
            {
                return data.Cast<TEntityDA>().ToList();
            }

            return data.Where(entity => entity != null).Select(entity => Convert(context, entity)).ToList();
        }

        protected abstract IQueryable<TEntityDB> CreateSelectQuery(TDataContext context, IEnumerable<IFilterValue> filterData);

        /// <summary>
        /// Defaults to the select query. Subclasses can override it when counting can use a
        /// different query.
        /// </summary>
        protected virtual IQueryable<TEntityDB> CreateCountQuery(TDataContext context,
                                                  IEnumerable<IFilterValue> filterData)
        {
            return CreateSelectQuery(context, filterData);
        }

        /// <summary>
        /// Sorting is applied first and filters are appended after it as Where clauses. Without
        /// both a sort field and a direction the query is ordered by Id, which gives Skip and Take
        /// a stable order.
        /// </summary>
        protected void DoMakeSelectQuery(ref IQueryable<TEntityDB> query, ListSortDirection? sortDirection, string sortField, IEnumerable<IFilterValue> filterData)
        {
            if (sortField != null && sortDirection != null)
            {
                var entityType = typeof(TEntityDB);

                // The property is looked up on TEntityDB by its exact public name. A name missing
                // from that type throws here, unlike a missing filter property, which is silently
                // skipped.
                PropertyInfo sortPropertyInfo = entityType.GetProperty(sortField);

                if (sortPropertyInfo == null)
                {
                    throw new InvalidOperationException(string.Format("Property {0} not found in type {1}.", sortField,
                                                                      entityType));
                }

                Type sortPropertyType = sortPropertyInfo.PropertyType;

                var parameterExp = Expression.Parameter(entityType, "o");
                var sortPropertyExp = Expression.Property(parameterExp, sortPropertyInfo.Name);
                LambdaExpression sortLambda = Expression.Lambda(sortPropertyExp, parameterExp);
                // The key type is known only at run time, so the OrderBy or OrderByDescending call
                // is built by hand with the property type as the second type argument. Quote wraps
                // the lambda as the queryable operators expect.
                MethodCallExpression sortExpression = Expression.Call(typeof(Queryable),
                                                                      sortDirection == ListSortDirection.Ascending
                                                                          ? "OrderBy"
                                                                          : "OrderByDescending",
                                                                      new[] { query.ElementType, sortPropertyType },
                                                                      query.Expression,
                                                                      Expression.Quote(sortLambda));

                query = query.Provider.CreateQuery<TEntityDB>(sortExpression);
            }
            else
            {
                query = query.OrderBy(o => o.Id);
            }

            query = FilterQuery(query, filterData);
        }

        /// <summary>
        /// Aggregate threads the query through AddFilterConstraint once per filter, each adding its
        /// own Where. Null filterData leaves the query unchanged.
        /// </summary>
        protected static IQueryable<TEntityDB> FilterQuery(IQueryable<TEntityDB> query,
                                               IEnumerable<IFilterValue> filterData)
        {
            if (filterData != null)
            {
                query = filterData.Aggregate(query, AddFilterConstraint);
            }

            return query;
        }

        protected IQueryable<TEntityDB> MakeSelectQuery(TDataContext context, ListSortDirection? sortDirection,
                                        string sortField, IEnumerable<IFilterValue> filterData)
        {
            var query = CreateSelectQuery(context, filterData);

            DoMakeSelectQuery(ref query, sortDirection, sortField, filterData);

            return query;
        }

        /// <summary>
        /// A plain filter applies only when the element type has a property with its PropertyName,
        /// which must not be null because GetProperty throws on null. A composite is checked
        /// against the first leaf with a non-empty name. If the check fails, or the filter yields
        /// no expression, the query comes back unchanged; for example, a filter on Name against an
        /// entity without a Name property is dropped.
        /// </summary>
        protected static IQueryable<TEntityDB> AddFilterConstraint(IQueryable<TEntityDB> query,
                                                               IFilterValue filterValue)
        {
            var compositeFilter = filterValue as ComposeFiltersValue;

            bool canFilter = false;

            Expression<Func<TEntityDB, bool>> filterExpression = null;

            if (compositeFilter == null)
            {
                var propertyName = filterValue.PropertyName;
                canFilter = query.ElementType.GetProperty(propertyName) != null;

                if (canFilter)
                {
                    filterExpression = filterValue.GetFilterExpression<TEntityDB>();
                }
            }
            else
            {
                var firstNotCompositeFilter = GetFirstNotCompositeFilter(compositeFilter);
                if (firstNotCompositeFilter != null)
                {
                    canFilter = query.ElementType.GetProperty(firstNotCompositeFilter.PropertyName) != null;
                }

                if (canFilter)
                {
                    filterExpression = filterValue.GetFilterExpression<TEntityDB>();
                }
            }

            if (canFilter)
            {
                return filterExpression != null ? query.Where(filterExpression) : query;
            }

            return query;
        }

        /// <summary>
        /// Depth-first search in child order that descends into nested composites and returns the
        /// first non-composite child with a non-empty PropertyName. It returns null when no such
        /// child exists, which makes AddFilterConstraint skip the whole composite.
        /// </summary>
        private static IFilterValue GetFirstNotCompositeFilter(ComposeFiltersValue compositeFilter)
        {
            foreach (var filter in compositeFilter.Filters)
            {
                if (filter is ComposeFiltersValue)
                {
                    var childCompositeFilterValue = GetFirstNotCompositeFilter((ComposeFiltersValue)filter);
                    if (childCompositeFilterValue != null)
                    {
                        return childCompositeFilterValue;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(filter.PropertyName))
                    {
                        return filter;
                    }
                }
            }

            return null;
        }

        protected abstract TDataContext createDataContext();

        #region IDataProvider Members

        /// <summary>
        /// ToList runs the query inside the try block, before the finally block disposes the
        /// context.
        /// </summary>
        protected virtual IList<TEntityDA> GetEntities(ListSortDirection? sortDirection, string sortField, IEnumerable<IFilterValue> filterData)
        {
            var context = createDataContext();

            try
            {
                var query = MakeSelectQuery(context, sortDirection, sortField, filterData);

                return Convert(context, query.ToList<TEntityDB>());
            }
            finally
            {
                context?.Dispose();
            }
        }

        protected virtual IList<TEntityDA> GetPageEntities(int startIndex, int count, ListSortDirection? sortDirection, string sortField,
                                         IEnumerable<IFilterValue> filterData)
        {
            var context = createDataContext();

            try
            {
                var query = MakeSelectQuery(context, sortDirection, sortField, filterData);

                // Skip and Take apply to the order set by MakeSelectQuery. For example, startIndex
                // 40 with count 20 returns rows 41 to 60 of the sorted, filtered set.
                query = query.Skip(startIndex).Take(count);

                // Convert always returns a materialized list, so the page is read before the
                // context is disposed.
                return Convert(context, query);
            }
            finally
            {
                context?.Dispose();
            }
        }

        protected virtual int CountEntities(IEnumerable<IFilterValue> filterData)
        {
            var context = createDataContext();

            try
            {
                // No ordering is applied for counting. The count query gets the same filters as
                // the select query.
                var query = FilterQuery(CreateCountQuery(context, filterData), filterData);

                var result = query.Count();

                return result;
            }
            finally
            {
                context?.Dispose();
            }
        }

        #endregion
        #region IGetByIdDP<TData,TId> Members

        public virtual TEntityDA GetById(TId entityId)
        {
            var context = createDataContext();

            try
            {
                // No filters are passed to the select query; the Id match is applied afterwards.
                var entities = CreateSelectQuery(context, null);

                // SingleOrDefault throws if more than one entity has this Id. When none matches it
                // gives null, and the method then returns the default.
                var entity = entities.Where(o => Equals(o.Id, entityId)).SingleOrDefault();
                if (entity != null)
                {
                    // Converts only when the types differ or preparation is on. Otherwise the
                    // stored entity is returned as is.
                    return doConvert || this.DoPrepareEntity ? Convert(context, entity) : entity as TEntityDA;
                }
            }
            finally
            {
                context?.Dispose();
            }

            return default(TEntityDA);
        }

        #endregion
        #region IGetDP<TData> Members

        public IList<TEntityDA> GetAll()
        {
            return GetEntities(null, null, null);
        }

        /// <summary>
        /// A null direction ignores the field and falls back to Id order.
        /// </summary>
        public IList<TEntityDA> GetAll(ListSortDirection? sortDirection, string field)
        {
            if (sortDirection == null)
            {
                return GetEntities(null, null, null);
            }

            return GetEntities(sortDirection, field, null);
        }

        public IList<TEntityDA> Get(ListSortDirection? sortDirection, string sortField,
                                      IEnumerable<IFilterValue> filterData)
        {
            return GetEntities(sortDirection, sortField, filterData);
        }

        public IList<TEntityDA> Get(IEnumerable<IFilterValue> filterData)
        {
            return GetEntities(null, null, filterData);
        }

        public int Count(IEnumerable<IFilterValue> filterData)
        {
            return CountEntities(filterData);
        }
        #endregion
        #region IPagedDP<TData,TId> Members

        public IList<TEntityDA> GetPage(int startIndex, int count, ListSortDirection? sortDirection, string sortField,
                                          IEnumerable<IFilterValue> filterData)
        {
            return GetPageEntities(startIndex, count, sortDirection, sortField, filterData);
        }

        #endregion
        #region Implementation of ISearchDP<TEntityDA,TId>

        /// <summary>
        /// The query is ordered by Id, so when several entities match, the first in ascending Id
        /// order is returned.
        /// </summary>
        public TEntityDA FindSingle(IEnumerable<IFilterValue> searchCriteria)
        {
            var context = createDataContext();

            try
            {
                var entityDb = MakeSelectQuery(context, null, null, searchCriteria).FirstOrDefault();

                if (entityDb == null)
                {
                    return default(TEntityDA);
                }

                var result = Convert(context, entityDb);

                return result;
            }
            finally
            {
                context?.Dispose();
            }
        }

        public TEntityDA FindSingle(IFilterValue searchCriteria)
        {
            return FindSingle(new[] {searchCriteria});
        }

        /// <summary>
        /// Turns a property selector plus a value into an equality filter on that property's name.
        /// The name is read from TEntityDA but checked against TEntityDB, so both types need a
        /// property with that name or AddFilterConstraint drops the filter.
        /// </summary>
        public TEntityDA FindSingle<TKey>(Expression<Func<TEntityDA, TKey>> searchCriteria, TKey value)
        {
            var equalsFilterValue = new EqualsFilterValue<TKey>
                                    {
                                        PropertyName = ExpressionHelper.GetPropetyName(searchCriteria),
                                        Value = value
                                    };

            return FindSingle(new[] {equalsFilterValue});
        }

        /// <summary>
        /// Returns a materialized list rather than a deferred query, because the context is
        /// disposed on return.
        /// </summary>
        public IEnumerable<TEntityDA> FindMany(IEnumerable<IFilterValue> searchCriteria)
        {
            var context = createDataContext();

            try
            {
                var entities = MakeSelectQuery(context, null, null, searchCriteria);

                var result = Convert(context, entities);

                return result;
            }
            finally
            {
                context?.Dispose();
            }
        }

        public IEnumerable<TEntityDA> FindMany(IFilterValue searchCriteria)
        {
            return FindMany(new[] {searchCriteria});
        }

        public IEnumerable<TEntityDA> FindMany<TKey>(Expression<Func<TEntityDA, TKey>> searchCriteria, TKey value)
        {
            var equalsFilterValue = new EqualsFilterValue<TKey>
                                    {
                                        PropertyName = ExpressionHelper.GetPropetyName(searchCriteria),
                                        Value = value
                                    };

            return FindMany(new[] {equalsFilterValue});
        }

        #endregion
    }
}
