/*
 * Joins each pair of parts given to ComposeParts with OrElse, so the right part runs only when the
 * left is false.
 */
using System.Linq.Expressions;

namespace DataAccessBase.DataFilters
{
    /// <summary>
    /// Реализует дизъюнкцию (or) добавляемых фтильтров
    /// </summary>
    public class OrFiltersValue : ComposeFiltersValue
    {
        protected override Expression ComposeParts(Expression left, Expression right)
        {
            return Expression.OrElse(left, right);
        }
    }
}
