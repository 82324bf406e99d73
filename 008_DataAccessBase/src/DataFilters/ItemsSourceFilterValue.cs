/*
 * Filter value holding an items list and a source property name, compared by content but producing
 * no expression condition.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace DataAccessBase.DataFilters
{
    public class ItemsSourceFilterValue : BasicFilterValue
    {
        public string ItemsSourcePropertyName { get; set; }

        /// <summary>
        /// Null and empty are distinct for Equals, and null matches only another null.
        /// </summary>
        public ObservableCollection<object> Items { get; set; }

        public override bool Equals(object obj)
        {
            var filter = obj as ItemsSourceFilterValue;

            if (filter == null) return false;

            // Different source property names never compare equal, whatever the items.
            if (ItemsSourcePropertyName != filter.ItemsSourcePropertyName) return false;

            if (Items == null && filter.Items == null) return true;

            if (Items == null) return false;

            if (filter.Items == null) return false;

            if (Items.Count != filter.Items.Count) return false;

            // Count check plus membership, so [a,a,b] and [a,b,b] compare equal.
            return Items.All(item => filter.Items.Contains(item));
        }

        public override int GetHashCode()
        {
            if (Items == null) return 0;

            // Equals ignores order and repeated items, so only the count agrees across equal filters.
            return Items.Count;
        }

        public override Expression GetFilterExpressionBody(ParameterExpression parameter)
        {
            // Returns null for every instance, so no condition is built from Items.
            return null;
        }
    }
}
