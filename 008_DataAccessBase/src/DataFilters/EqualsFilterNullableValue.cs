/*
 * Equality filter for Nullable<T> values. For a nullable property it compares against a constant
 * of the property's nullable type; for a non-nullable property it hands over to the base class.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace DataAccessBase.DataFilters
{
    public class EqualsFilterNullableValue<T> : EqualsFilterValue<Nullable<T>> where T : struct
    {
        public override Expression GetFilterExpressionBody(ParameterExpression parameter)
        {
            // As in the base class, a null Value drops the filter unless EqualsNull is set.
            if (!Value.HasValue && !EqualsNull) return null;

            var property = Expression.Property(parameter, PropertyName);
            var property_type = ((PropertyInfo)(property.Member)).PropertyType;
            var nullableType = Nullable.GetUnderlyingType(property_type);

            if (nullableType != null)
            {
                // A null Value stays null; otherwise it is converted to the underlying type and
                // typed as the property type, e.g. long 5 becomes int? 5 for an int? property.
                Expression rightSideExpression = Expression.TypeAs(Expression.Constant(!Value.HasValue ? Value : Convert.ChangeType(Value, nullableType)), property_type);

                if (!NotEquals) return Expression.Equal(property, rightSideExpression);
                else return Expression.NotEqual(property, rightSideExpression);
            }
            else return base.GetFilterExpressionBody(parameter);
        }
    }
}
