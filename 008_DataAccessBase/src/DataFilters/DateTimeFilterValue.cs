/*
 * Filters a DateTime property to a range whose lower bound is inclusive and whose upper bound
 * covers the whole Max day. Either bound may be left unset, and changing a bound raises a property
 * change notification.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace DataAccessBase.DataFilters
{
    public class DateTimeFilterValue : BasicFilterValue
    {
        #region MinValue

        private DateTime? minValue;
        public DateTime? MinValue
        {
            get { return this.minValue; }
            set
            {
                // Notifies only when the value actually changes, including a change to or from
                // null.
                if (this.minValue != value)
                {
                    this.minValue = value;
                    this.OnPropertyChanged(o => MinValue);
                }
            }
        }

        #endregion

        #region MaxValue

        private DateTime? maxValue;
        public DateTime? MaxValue
        {
            get { return this.maxValue; }
            set
            {
                if (this.maxValue != value)
                {
                    this.maxValue = value;
                    this.OnPropertyChanged(o => MaxValue);
                }
            }
        }

        #endregion

        #region Overrides of DataFilterValueBase

        /// <summary>
        /// Two filters are equal when both bounds match, with null matching null. PropertyName
        /// takes no part in the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as DateTimeFilterValue;
            if (other == null)
            {
                return false;
            }

            if ((MinValue == other.MinValue) &&
                (MaxValue == other.MaxValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hashes only the bounds that are set. With both set it hashes the concatenation of their
        /// string forms, which are built with the current culture's formatting.
        /// </summary>
        public override int GetHashCode()
        {
            if ((!MinValue.HasValue) && (!MaxValue.HasValue))
            {
                return 0;
            }

            if (!MinValue.HasValue)
            {
                return MaxValue.Value.GetHashCode();
            }

            if (!MaxValue.HasValue)
            {
                return MinValue.Value.GetHashCode();
            }

            return (MinValue.Value.ToString() + MaxValue.Value.ToString()).GetHashCode();
        }

        /// <summary>
        /// Returns null when no bound is set, and AddFilterConstraint then leaves the query
        /// unchanged.
        /// </summary>
        public override Expression GetFilterExpressionBody(ParameterExpression parameter)
        {
            if ((!MinValue.HasValue) && (!MaxValue.HasValue))
            {
                return null;
            }

            var member = Expression.Property(parameter, PropertyName);

            var memberType = ((PropertyInfo) member.Member).PropertyType;

            // For a DateTime? property the comparison goes through Value, so the member type
            // matches the plain DateTime constants.
            if (memberType.IsGenericType && memberType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                member = Expression.Property(member, "Value");
            }

            Expression body = null;

            // Only Min set: the member must be at or after Min, time of day included.
            if (MaxValue == null)
            {
                body = Expression.GreaterThanOrEqual(member, Expression.Constant(MinValue.Value));
            }

            if (MinValue == null)
            {
                // The upper bound moves to midnight of the next day, so the whole Max day counts.
                // Max 5 March 14:00 becomes before 6 March 00:00, exclusive.
                body = Expression.LessThan(member, Expression.Constant(MaxValue.Value.Date.AddDays(1)));
            }

            // Both set: the two comparisons are joined with Expression.And, which on two booleans
            // yields their conjunction. Min 3 March 08:00 and Max 5 March 14:00 keep values from 3
            // March 08:00 up to, but not including, 6 March 00:00.
            if ((MinValue != null) && (MaxValue != null))
            {
                body = Expression.And(Expression.GreaterThanOrEqual(member, Expression.Constant(MinValue.Value)),
                                    Expression.LessThan(member, Expression.Constant(MaxValue.Value.Date.AddDays(1))));
            }

            return body;
        }

        #endregion
    }
}
