/*
 * Builds a LINQ expression that tests whether a record's property value is in a fixed list of
 * items, optionally negated. The class with a collection type parameter holds the list and does
 * the work. The one-parameter class fixes the collection to List<T>, and the int class fixes T to
 * int. Items is filled in the constructors and later read by GetFilterExpressionBody, which embeds
 * the list object as a constant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Reflection;

namespace DataAccessBase.DataFilters
{
    public class ContainsIntFilterValue : ContainsFilterValue<int>
    {
        public ContainsIntFilterValue() : base() { }

        public ContainsIntFilterValue(IEnumerable<int> items) : base(items) { }
        
        public ContainsIntFilterValue(string propertyName, IEnumerable<int> items) : base(propertyName, items) { }
    }

    public class ContainsFilterValue<T> : ContainsFilterValue<List<T>, T>
    {
        public ContainsFilterValue() { }

        public ContainsFilterValue(IEnumerable<T> items) : base(items) { }

        public ContainsFilterValue(string propertyName, IEnumerable<T> items) : base(items)
        {
            PropertyName = propertyName;
        }
    }

    /// <summary>
    /// Предоставляет возможность фильтрации данных в соответсвтии с 
    /// заранее определенной коллекцией элементов указанного типа
    /// Вернет true для тех объектов-записей, для которых указанное в 
    /// <see cref="PropertyName"/> свойство содержится загаранее определенной коллекции
    /// </summary>
    public class ContainsFilterValue<TCollection, T> : BasicFilterValue
       where TCollection : class, IList<T>, new()
    {
        public TCollection Items { get; private set; }

        public bool NotContains { get; set; }

        public ContainsFilterValue() { Items = new TCollection(); }

        /// <summary>
        /// Chains to the parameterless constructor so Items exists before the copy; a null sequence
        /// fails in the foreach.
        /// </summary>
        public ContainsFilterValue(IEnumerable<T> items) : this()
        {
            foreach (T item in items) Items.Add(item);
        }

        public override bool Equals(object obj)
        {
            var filter = obj as ContainsFilterValue<TCollection, T>;

            if (filter == null) return false;

            if (Items == null && filter.Items == null) return true;

            if (Items == null) return false;
            if (filter.Items == null) return false;

            if (Items.Count != filter.Items.Count) return false;

            // Count check plus membership, so [1,1,2] and [1,2,2] compare equal; PropertyName and
            // NotContains take no part.
            return Items.All(item => filter.Items.Contains(item));
        }

        public override int GetHashCode()
        {
            if (Items == null) return 0;

            // Equals ignores the order of the items, so only the count agrees across equal filters.
            return Items.Count;
        }

        public override Expression GetFilterExpressionBody(ParameterExpression parameter)
        {
            // An empty list builds no condition and returns null.
            if (Items.Count == 0) return null;

            Expression property = Expression.Property(parameter, PropertyName);

            Type itemsType = typeof(int);

            var propType = Items.GetType();

            if (propType.HasElementType) itemsType = propType.GetElementType();

            else if (propType.IsGenericType) itemsType = propType.GetGenericArguments()[0];

            // For List<int> items and an int? property, the property is converted to int so its
            // type matches the Contains parameter.
            if (itemsType != ((PropertyInfo)((MemberExpression)property).Member).PropertyType) property = Expression.Convert(property, itemsType);

            var method = Items.GetType().GetMethod("Contains");

            // The constant refers to the Items object itself, so items added later show up in an
            // expression built earlier.
            Expression result = Expression.Call(Expression.Constant(Items), method, property);

            if (NotContains) result = Expression.Not(result);

            return result;
        }
    }
}
