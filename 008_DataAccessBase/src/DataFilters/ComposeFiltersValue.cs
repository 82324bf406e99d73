/*
 * Holds a set of child filters and folds their expression bodies into one, with each subclass
 * choosing the binary operator. All children receive the caller's parameter, so the combined body
 * fits in a single lambda.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DataAccessBase.DataFilters
{
    public abstract class ComposeFiltersValue : BasicFilterValue
    {
        public IEnumerable<IFilterValue> Filters { get; set; }

        #region Overrides of DataFilterValueBase

        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            throw new NotImplementedException();
        }

        public override int GetHashCode()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Left fold over the children: bodies A, B and C become op(op(A, B), C). Children whose
        /// body is null are skipped, and if every body is null, or Filters is empty, the result is
        /// null. Filters must be set before this runs.
        /// </summary>
        public override Expression GetFilterExpressionBody(ParameterExpression parameter)
        {
            Expression result = null;
            foreach (var filter in Filters)
            {
                var compositeFilter = filter as ComposeFiltersValue;

                var body = compositeFilter != null ? compositeFilter.GetFilterExpressionBody(parameter) : filter.GetFilterExpressionBody(parameter);

                if (body != null)
                {
                    result = result == null ? body : ComposeParts(result, body);
                }
            }

            return result;
        }

        #endregion


        protected abstract Expression ComposeParts(Expression left, Expression right);
    }
}
