/*
 * Joins a composite filter's child conditions with short-circuit logical AND, so every non-null
 * child condition must hold.
 */
using System.Linq.Expressions;

namespace DataAccessBase.DataFilters
{
    public class AndFiltersValue : ComposeFiltersValue
    {
        #region Overrides of CompositeFilterValue

        protected override Expression ComposeParts(Expression left, Expression right)
        {
            return Expression.AndAlso(left, right);
        }

        #endregion
    }
}
