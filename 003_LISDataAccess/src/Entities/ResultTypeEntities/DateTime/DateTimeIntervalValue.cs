/*
 * Describes a date-time interval: a low and a high result stored as nullable doubles and checked
 * against the limits and mask of its DateTimeResultType. Display strings come from the result-type
 * module using the type's mask, and an infinite limit is shown as empty text. IsIntersect and
 * CompareTo treat a missing end as unbounded by replacing it with Double.MinValue or
 * Double.MaxValue. GetPropertyError validates both ends together whenever either one is asked for.
 */
using LISDataAccess.Enums;
using LISDataAccess.Localization;
using System;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.DateTime
{
    public class DateTimeIntervalValue : IntervalValueBase<double?, DateTimeResultType>
    {
        /// <summary>
        /// The formatted low limit is captured once in the constructor and used in the range error
        /// messages.
        /// </summary>
        private string DisplayLowLimitValue { get; set; }

        private string DisplayHighLimitValue { get; set; }

        protected override string LowResultDisplayValue
        {
            get
            {
                return Module.ConvertToDisplayValue(LowResultValue, Data.Mask);
            }
        }

        protected override string HighResultDisplayValue
        {
            get
            {
                return Module.ConvertToDisplayValue(HighResultValue, Data.Mask);
            }
        }

        /// <summary>
        /// Empty when the limit is null or infinite, so an unbounded side shows no text.
        /// </summary>
        protected override string LowLimitDisplayValue
        {
            get
            {
                if (Data.LowLimitValue.HasValue)
                {
                    if (!double.IsInfinity(Data.LowLimitValue.Value))
                    {
                        return Module.ConvertToDisplayValue(Data.LowLimitValue, Data.Mask);
                    }
                }
                return string.Empty;
            }
        }

        protected override string HighLimitDisplayValue
        {
            get
            {
                if (Data.HighLimitValue.HasValue)
                {
                    if (!double.IsInfinity(Data.HighLimitValue.Value))
                    {
                        return Module.ConvertToDisplayValue(Data.HighLimitValue, Data.Mask);
                    }
                }
                return string.Empty;
            }
        }

        public DateTimeIntervalValue(DateTimeResultType data, long? idEntity) : base(data, idEntity)
        {
            DisplayLowLimitValue = Module.ConvertToDisplayValue(Data.LowLimitValue, Data.Mask);
            DisplayHighLimitValue = Module.ConvertToDisplayValue(Data.HighLimitValue, Data.Mask);
        }
        
        /// <summary>
        /// Returns false unless the other value is also a DateTimeIntervalValue and both are
        /// filled. A null end becomes Double.MinValue or Double.MaxValue, so an interval with no
        /// high end reaches the top of the double range before the four ends go to the base
        /// IsIntersect overload.
        /// </summary>
        public override bool IsIntersect(IResultTypeIntervalValue otherValue)
        {
            var otherTypedValue = otherValue as DateTimeIntervalValue;
            if (otherTypedValue != null)
            {
                if (IsFilled && otherTypedValue.IsFilled)
                {
                    var lowResult = LowResultValue.HasValue ? LowResultValue.Value : Double.MinValue;
                    var otherLowResult = otherTypedValue.LowResultValue.HasValue ? otherTypedValue.LowResultValue.Value : Double.MinValue;
                    var highResult = HighResultValue.HasValue ? HighResultValue.Value : Double.MaxValue;
                    var otherHighResult = otherTypedValue.HighResultValue.HasValue ? otherTypedValue.HighResultValue.Value : Double.MaxValue;
                    return IsIntersect(lowResult, otherLowResult, highResult, otherHighResult);
                }
            }
            return false;
        }

        /// <summary>
        /// Orders filled intervals of this type by their low end only, and a missing low end sorts
        /// first as Double.MinValue. In every other case it returns -1.
        /// </summary>
        public override int CompareTo(IResultTypeIntervalValue otherValue)
        {
            var otherTypedValue = otherValue as DateTimeIntervalValue;
            if (otherTypedValue != null)
            {
                if (IsFilled && otherTypedValue.IsFilled)
                {
                    var lowResult = LowResultValue.HasValue ? LowResultValue.Value : Double.MinValue;
                    var otherLowResult = otherTypedValue.LowResultValue.HasValue ? otherTypedValue.LowResultValue.Value : Double.MinValue;
                    return lowResult.CompareTo(otherLowResult);
                }
            }
            return -1;
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Both ends share one check, so an error is reported whichever of the two properties
            // is validated.
            if ((propertyName == ExpressionHelper.GetPropetyName(o => HighResultValue)) || (propertyName == ExpressionHelper.GetPropetyName(o => LowResultValue)))
            {
                if (IsFilled)
                {
                    if (LowResultValue.HasValue)
                    {
                        if (HighResultValue.HasValue)
                        {
                            // Checked first, so an inverted interval reports the order error
                            // rather than a range error.
                            if (LowResultValue.Value > HighResultValue.Value)
                            {
                                return ValidationErrors.LeftLimitValueIsGreaterThenRightLimitValue;
                            }
                        }
                    }
                    // An open end is replaced by the type's limit, or by the full double range if
                    // that limit is null too.
                    var lowResult = !LowResultValue.HasValue ? (Data.LowLimitValue ?? Double.MinValue) : LowResultValue.Value;
                    var highResult = !HighResultValue.HasValue ? (Data.HighLimitValue ?? Double.MaxValue) : HighResultValue.Value;
                    // With a null type limit the lifted comparison is false, so no error is
                    // raised. Example: limits 10 to 20, an open low end and a high end of 25 give
                    // lowResult 10 and highResult 25. Both low-limit checks pass, and the first
                    // high-limit check reports the high-value error.
                    if (lowResult < Data.LowLimitValue)
                    {
                        return string.Format(ValidationErrors.LowResultValueShouldBeGreaterOrEqualThan, DisplayLowLimitValue);
                    }
                    if (highResult < Data.LowLimitValue)
                    {
                        return string.Format(ValidationErrors.HighResultValueShouldBeGreaterOrEqualThan, DisplayLowLimitValue);
                    }

                    if (highResult > Data.HighLimitValue)
                    {
                        return string.Format(ValidationErrors.HighResultValueShouldBeLessOrEqualThan, DisplayHighLimitValue);
                    }
                    if (lowResult > Data.HighLimitValue)
                    {
                        return string.Format(ValidationErrors.LowResultValueShouldBeLessOrEqualThan, DisplayHighLimitValue);
                    }
                }
            }
            return string.Empty;
        }
    }
}
