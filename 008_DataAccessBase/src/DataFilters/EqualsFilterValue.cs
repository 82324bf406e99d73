using System;
using System.Linq.Expressions;
using System.Reflection;

namespace DataAccessBase.DataFilters
{
    /// <summary>
    /// Предоставляет возможность фильтрации данных в том числе с учетом null
    /// для случаев, когда необходима фильтрация с учетом только определенных/известных атрибутов или иных состояний объекта
    /// Вернет true для тех объектов-записей, для которых указанное в 
    /// <see cref="PropertyName"/> свойство совпадает с <see cref="Value"/>
    /// Может выполнять инверсию результата, если установить <see cref="NotEquals"/> в true
    /// Для условия пустого (null) значения установите <see cref="EqualsNull"/> в true
    /// </summary>
    public class EqualsFilterValue<T> : BasicFilterValue
    {
        private T _value;
        /// <summary>
        /// The change notification fires only on a real change, so setting the same value again
        /// raises no event.
        /// </summary>
        public virtual T Value
        {
            get { return _value; }
            set
            {
                if (!object.Equals(_value, value))
                {
                    _value = value;
                    OnPropertyChanged(o => Value);
                }
            }
        }

        /// <summary>
        /// Only a null Value is affected: with this set, the filter compares with null instead of
        /// being dropped.
        /// </summary>
        public bool EqualsNull { get; set; }

        public bool NotEquals { get; set; }

        public override bool Equals(object obj)
        {
            var filter = obj as EqualsFilterValue<T>;

            if (filter == null) return false;
            // Reference equality catches the case where both values are null and the case where
            // both are the same instance.
            if ((object)Value == (object)filter.Value) return true;
            if (object.Equals(Value, null) || object.Equals(filter.Value, null)) return false;

            return Value.Equals(filter.Value);
        }

        public override int GetHashCode()
        {
            // Null values hash to 0, which matches Equals treating two nulls as equal.
            if (object.Equals(Value, null)) return 0;

            return Value.GetHashCode();
        }

        public override Expression GetFilterExpressionBody(ParameterExpression parameter)
        {
            //// если null сброс фильтра
            if ((object.Equals(Value, null)) && (!EqualsNull)) return null; 

            var property = Expression.Property(parameter, PropertyName);
            var property_type = ((PropertyInfo)(property.Member)).PropertyType;
            // Value is converted to the property type (its underlying type when nullable), so a
            // double 5 can be compared with an int property.
            var value_type = Nullable.GetUnderlyingType(property_type) ?? property_type;
            Expression rightSideExpression = Expression.Constant(Convert.ChangeType(Value, value_type), property_type);

            if (!NotEquals) return Expression.Equal(property, rightSideExpression);
            else return Expression.NotEqual(property, rightSideExpression);
        }
    }
}
