/*
 * Builds an inclusive range test on a record property, open-ended when only one bound is set, with
 * ready-made specialisations for nullable doubles and nullable dates. Each bound is converted to
 * the property's underlying type and typed as the property type before comparison.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace DataAccessBase.DataFilters
{
    /// <summary>
    /// Nullable double bounds, converted per call to the target property's type.
    /// </summary>
    public class RangeFilterValue : BeetweenFilterValue<double?>
    {
    }

    public class DateRangeFilterValue : BeetweenFilterValue<DateTime?>
    {
    }

    /// <summary>
    /// Предоставляет возможность фильтрации данных с использованием диапазонов
    /// Вернет true для тех объектов-записей, для которых указанное в 
    /// <see cref="PropertyName"/> свойство попадает в диапазон между <see cref="MinValue"/> и <see cref="MaxValue"/>
    /// </summary>
    public class BeetweenFilterValue<T> : BasicFilterValue
    {
        public T MinValue { get; set; }

        public T MaxValue { get; set; }     

        public override bool Equals(object obj)
        {
            var filter = obj as BeetweenFilterValue<T>;

            if (filter == null) return false;

            // For nullable bounds, an unset bound equals only another unset bound.
            if (!MinValue.Equals(filter.MinValue)) return false;
            if (!MaxValue.Equals(filter.MaxValue)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            bool isMinNull = MinValue == null;
            bool isMaxNull = MaxValue == null;

            if (isMinNull && isMaxNull) return 0;
            if (isMinNull) return MaxValue.GetHashCode();
            if (isMaxNull) return MinValue.GetHashCode();

            // Min 1 and Max 10 hash as the string "110"; equal filters produce the same string.
            return (MinValue.ToString() + MaxValue.ToString()).GetHashCode();
        }

        public override Expression GetFilterExpressionBody(ParameterExpression parameter)
        {
            // если оба null - сброс фильтра
            if (MinValue == null && MaxValue == null) return null;

            var property = Expression.Property(parameter, PropertyName);
            var property_type = ((PropertyInfo)(property.Member)).PropertyType;
            var convert_type = Nullable.GetUnderlyingType(property_type) ?? property_type;

            Expression res;
            // With only Min set the test is property >= Min; conversion uses Convert.ChangeType,
            // so a Min of 2.5 against an int property becomes 2.
            if (MaxValue == null) res = Expression.GreaterThanOrEqual(property, Expression.Constant(Convert.ChangeType(MinValue, convert_type), property_type));
            else if (MinValue == null) res = Expression.LessThanOrEqual(property, Expression.Constant(Convert.ChangeType(MaxValue, convert_type), property_type));
            else
            {
                BinaryExpression greaterEq = Expression.GreaterThanOrEqual(property, Expression.Constant(Convert.ChangeType(MinValue, convert_type), property_type));
                Expression lessEq = Expression.LessThanOrEqual(property, Expression.Constant(Convert.ChangeType(MaxValue, convert_type), property_type));
                // And on two bool comparisons evaluates both sides; Min 1 and Max 10 give property
                // >= 1 & property <= 10, including both ends.
                res = Expression.And(greaterEq, lessEq);
            }

            return res;
        }
    }
}
