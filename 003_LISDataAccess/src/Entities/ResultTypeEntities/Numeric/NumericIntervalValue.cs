/*
 * Models a numeric reference interval whose two bounds are NumericValue objects carrying a measure
 * unit, checked against the limits and units of its NumericResultType. A MeasureUnitHelper built
 * from the type's associated units does every comparison. An open bound, one whose value is not
 * completed, is replaced by the type's own low or high limit on a working copy before overlap
 * tests, ordering and limit validation, so an open end behaves as reaching the type's limit.
 * Validation first rejects a low bound above the high bound, then checks each bound against the
 * type's limits, low bound first.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using LISDataAccess.Entities.Base;
using LISDataAccess.Helpers;
using LISDataAccess.Localization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Numeric
{
    public class NumericIntervalValue : IntervalValueBase<NumericValue, NumericResultType>
    {
        #region Private fields

        /// <summary>
        /// Every comparison between bounds and limits goes through this helper, passing each value
        /// with its own MeasureUnit instead of comparing raw numbers.
        /// </summary>
        private readonly MeasureUnitHelper _converter;

        #endregion
        #region Construction
        public NumericIntervalValue(NumericResultType data, long? idEntity)
            : base(data, idEntity)
        {
            _converter = new MeasureUnitHelper(Data.AssociatedUnits);
            // Both bounds start empty in the type's basic unit; First throws if the basic unit's
            // Id is not among AssociatedUnits.
            LowResultValue = new NumericValue { MeasureUnit = Data.AssociatedUnits.First(o => o.Id == Data.BasicMeasureUnit.Id) };
            HighResultValue = new NumericValue { MeasureUnit = Data.AssociatedUnits.First(o => o.Id == Data.BasicMeasureUnit.Id) };
            LowDefaultResultValue = LowResultValue;
            HighDefaultResultValue = HighResultValue;
        }

        #endregion

        #region Checks
        public override bool IsIntersect(IResultTypeIntervalValue otherValue)
        {
            NumericIntervalValue numericIntervalValue = otherValue as NumericIntervalValue;

            // Returns false when the other interval is of another kind or either side is not
            // filled.
            if (numericIntervalValue != null && IsFilled && numericIntervalValue.IsFilled)
            {
                // Works on copies so that filling an open bound with the type's limit leaves the
                // stored bound untouched.
                NumericValue myLowResultValue = new NumericValue(LowResultValue);
                if (!LowResultValue.IsValueCompleted)
                {
                    myLowResultValue.Value = Data.LowLimitValue.Value;
                    myLowResultValue.MeasureUnit = Data.LowLimitValue.MeasureUnit;
                }
                NumericValue myHighResultValue = new NumericValue(HighResultValue);
                if (!HighResultValue.IsValueCompleted)
                {
                    myHighResultValue.Value = Data.HighLimitValue.Value;
                    myHighResultValue.MeasureUnit = Data.HighLimitValue.MeasureUnit;
                }
                NumericValue otherLowResultValue = new NumericValue(numericIntervalValue.LowResultValue);
                if (!numericIntervalValue.LowResultValue.IsValueCompleted)
                {
                    otherLowResultValue.Value = numericIntervalValue.Data.LowLimitValue.Value;
                    otherLowResultValue.MeasureUnit = numericIntervalValue.Data.LowLimitValue.MeasureUnit;
                }
                NumericValue otherHighResultValue = new NumericValue(numericIntervalValue.HighResultValue);
                if (!numericIntervalValue.HighResultValue.IsValueCompleted)
                {
                    otherHighResultValue.Value = numericIntervalValue.Data.HighLimitValue.Value;
                    otherHighResultValue.MeasureUnit = numericIntervalValue.Data.HighLimitValue.MeasureUnit;
                }

                // The four tests cover: my low inside the other, my high inside the other, mine
                // inside the other, the other inside mine. Shared ends do not count: for [1,5] and
                // [5,10], 1 >= 5 fails, 5 > 5 fails, 1 >= 5 fails, and 10 <= 5 fails, so the
                // result is false.
                if (_converter.IsGreaterOrEqual(myLowResultValue, otherLowResultValue) &&
                    _converter.IsLess(myLowResultValue, otherHighResultValue))
                    return true;
                if (_converter.IsGreater(myHighResultValue, otherLowResultValue) && _converter.IsLessOrEqual(myHighResultValue, otherHighResultValue))
                    return true;
                if (_converter.IsGreaterOrEqual(myLowResultValue, otherLowResultValue) && _converter.IsLessOrEqual(myHighResultValue, otherHighResultValue))
                    return true;
                if (_converter.IsGreaterOrEqual(otherLowResultValue, myLowResultValue) &&
                    _converter.IsLessOrEqual(otherHighResultValue, myHighResultValue))
                    return true;
            }

            return false;
        }
        public override int CompareTo(IResultTypeIntervalValue otherValue)
        {
            NumericIntervalValue numericIntervalValue = otherValue as NumericIntervalValue;

            // Orders intervals by their low bound only, with an open low bound taken as the type's
            // low limit; any interval of another kind or unfilled on either side compares as -1.
            if (numericIntervalValue != null && IsFilled && numericIntervalValue.IsFilled)
            {
                NumericValue myLowResultValue = new NumericValue(LowResultValue);
                if (!LowResultValue.IsValueCompleted)
                {
                    myLowResultValue.Value = Data.LowLimitValue.Value;
                    myLowResultValue.MeasureUnit = Data.LowLimitValue.MeasureUnit;
                }
                NumericValue otherLowResultValue = new NumericValue(numericIntervalValue.LowResultValue);
                if (!numericIntervalValue.LowResultValue.IsValueCompleted)
                {
                    otherLowResultValue.Value = numericIntervalValue.Data.LowLimitValue.Value;
                    otherLowResultValue.MeasureUnit = numericIntervalValue.Data.LowLimitValue.MeasureUnit;
                }
                return _converter.Compare(myLowResultValue, otherLowResultValue);
            }

            return -1;
        }
        #endregion
        #region Validation

        protected override string GetPropertyError(string propertyName)
        {
            // Only the two bound properties are validated here; any other property name yields an
            // empty string.
            if (propertyName == ExpressionHelper.GetPropetyName<Object>(o => HighResultValue) ||
                propertyName == ExpressionHelper.GetPropetyName<Object>(o => LowResultValue))
            {
                if (IsFilled)
                {
                    // The order check runs only when both bounds are completed; an open bound
                    // cannot be out of order.
                    if (LowResultValue.IsValueCompleted && HighResultValue.IsValueCompleted)
                    {
                        if (_converter.IsGreater(LowResultValue, HighResultValue))
                        {
                            return ValidationErrors.LeftLimitValueIsGreaterThenRightLimitValue;
                        }
                    }

                    // The low bound's error wins; the high bound is checked only when the low one
                    // passes.
                    string validationLowError = CheckValueForLimits(LowResultValue, true);
                    if (!string.IsNullOrEmpty(validationLowError))
                    {
                        return validationLowError;
                    }
                    return CheckValueForLimits(HighResultValue, false);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Checks one bound against both type limits and returns the first message, or an empty
        /// string. An open bound takes the type's limit on its own side, in the unit of the limit
        /// it is compared with, so an open low bound is first compared with the low limit itself
        /// and passes.
        /// </summary>
        private string CheckValueForLimits(NumericValue value, bool isLowValue)
        {
            NumericValue myLowResultValue = new NumericValue(value);
            if (!value.IsValueCompleted)
            {
                myLowResultValue.Value = isLowValue ? Data.LowLimitValue.Value : Data.HighLimitValue.Value;
                // The unit is set for the comparison with the low limit; it is switched to the
                // high limit's unit before the second comparison.
                myLowResultValue.MeasureUnit = Data.LowLimitValue.MeasureUnit;
            }
            if (_converter.IsLess(myLowResultValue, Data.LowLimitValue))
            {
                return string.Format(isLowValue ? ValidationErrors.LowResultValueShouldBeGreaterOrEqualThan : ValidationErrors.HighResultValueShouldBeGreaterOrEqualThan,
                                        Module.ConvertToDisplayValue(Data.LowLimitValue));
            }

            if (!value.IsValueCompleted)
            {
                // With the high limit's unit, an open high bound is compared with the high limit
                // itself and so passes that check.
                myLowResultValue.MeasureUnit = Data.HighLimitValue.MeasureUnit;
            }
            if (_converter.IsGreater(myLowResultValue, Data.HighLimitValue))
            {
                return string.Format(isLowValue ? ValidationErrors.LowResultValueShouldBeLessOrEqualThan : ValidationErrors.HighResultValueShouldBeLessOrEqualThan,
                                        Module.ConvertToDisplayValue(Data.HighLimitValue));
            }
            return string.Empty;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A bound whose NumericValue is not completed never counts as filled, whatever the base
        /// rules say.
        /// </summary>
        protected override bool IsLowResultValueFilled
        {
            get
            {
                if (!LowResultValue.IsValueCompleted)
                {
                    return false;
                }
                return base.IsLowResultValueFilled;
            }
        }
        protected override bool IsHighResultValueFilled
        {
            get
            {
                if (!HighResultValue.IsValueCompleted)
                {
                    return false;
                }
                return base.IsHighResultValueFilled;
            }
        }
        protected override string LowLimitDisplayValue
        {
            get
            {
                // A missing or infinite limit shows as an empty string, so an unbounded end
                // displays no number.
                if (Data.LowLimitValue.Value.HasValue && !Double.IsInfinity(Data.LowLimitValue.Value.Value))
                {
                    return Module.ConvertToDisplayValue(Data.LowLimitValue);
                }
                return string.Empty;
            }
        }
        protected override string HighLimitDisplayValue
        {
            get
            {
                if (Data.HighLimitValue.Value.HasValue && !Double.IsInfinity(Data.HighLimitValue.Value.Value))
                {
                    return Module.ConvertToDisplayValue(Data.HighLimitValue);
                }
                return string.Empty;
            }
        }

        #endregion
    }
}
