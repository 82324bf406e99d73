/*
 * Base for filters that turn a property condition into a LINQ predicate. Subclasses build the
 * expression body against a given parameter, and the base wraps that body in a typed lambda.
 */
using System;
using System.Linq.Expressions;
using Utilities.Helpers;

namespace DataAccessBase.DataFilters
{
    public abstract class BasicFilterValue : NotifyPropertyChanged, IFilterValue
    {
        #region Implementation of IFilterValue

        public string PropertyName { get; set; }

        /// <summary>
        /// Builds a parameter named o and asks the subclass for a body. When the subclass has no
        /// condition it returns null instead of a lambda, so callers can skip the filter.
        /// </summary>
        public virtual Expression<Func<TEntityDB, bool>> GetFilterExpression<TEntityDB>()
        {
            var entityDb = Expression.Parameter(typeof(TEntityDB), "o");

            var body = GetFilterExpressionBody(entityDb);

            if (body == null)
            {
                return null;
            }

            var result = (Expression<Func<TEntityDB, bool>>) Expression.Lambda(body, entityDb);

            return result;
        }

        public abstract Expression GetFilterExpressionBody(ParameterExpression parameter);

        #endregion

        #region Overrides of Object

        public abstract override bool Equals(object obj);

        public abstract override int GetHashCode();

        #endregion
    }

}
