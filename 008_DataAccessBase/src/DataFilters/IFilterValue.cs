using System;
using System.Linq.Expressions;

namespace DataAccessBase.DataFilters
{
    /// <summary>
    /// Обобщенный интерфейс описывающий механизм фильтрации данных для объектов любого типа
    /// </summary>
    public interface IFilterValue
    {
        /// <summary>
        /// Имя свойства объекта, по которому будет осуществляться фильтрация <see cref="PropertyName"/>
        /// </summary>
        string PropertyName { get; set; }

        /// <summary>
        /// Wraps the body in a lambda over T. The body may be null when the filter sets no
        /// condition.
        /// </summary>
        Expression<Func<T, bool>> GetFilterExpression<T>();
        /// <summary>
        /// Returns null when the filter adds no condition; callers must then leave it out of any
        /// composition.
        /// </summary>
        Expression GetFilterExpressionBody(ParameterExpression parameter);
    }
}
