using System;
using System.Linq.Expressions;

namespace Utilities.Helpers
{
    /// <summary>
    /// Gives the name of the member a lambda such as o => o.Name points at.
    /// </summary>
    public static class ExpressionHelper
    {
        public static string GetPropetyName(this Expression<Func<object, object>> property)
        {
            return GetMemberName(property.Body);
        }

        public static string GetPropetyName<T>(Expression<Func<T, object>> property)
        {
            return GetMemberName(property.Body);
        }

        public static string GetPropetyName<T, TKey>(Expression<Func<T, TKey>> property)
        {
            return GetMemberName(property.Body);
        }

        /// <summary>
        /// Skips the boxing conversion a value-typed member gets, then takes the member's name.
        /// </summary>
        internal static string GetMemberName(Expression body)
        {
            var unary = body as UnaryExpression;
            if (unary != null && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;
            var member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("The expression does not name a property: " + body);
            return member.Member.Name;
        }
    }
}
