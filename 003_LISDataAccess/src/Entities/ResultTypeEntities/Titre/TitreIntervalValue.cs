/*
 * Titre reference interval with nullable double bounds, checked against the nullable limits of its
 * TitreResultType. For overlap and ordering an open low bound becomes double.MinValue and an open
 * high bound double.MaxValue, and the four values go to the base class's IsIntersect overload.
 * Validation rejects a low bound above the high bound, then checks both bounds against the type
 * limits.
 */
using System;
using System.Linq.Expressions;
using LISDataAccess.Enums;
using LISDataAccess.Entities.Base;
using LISDataAccess.Localization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Titre
{
    public class TitreIntervalValue : IntervalValueBase<double?, TitreResultType>
    {
        #region Construction
        public TitreIntervalValue(TitreResultType data, long? idEntity)
            : base(data, idEntity)
        {
        }
        #endregion
        #region Checks
        public override bool IsIntersect(IResultTypeIntervalValue otherValue)
        {
            TitreIntervalValue titreIntervalValue = otherValue as TitreIntervalValue;

            // Returns false when the other interval is of another kind or either side is not
            // filled.
            if (titreIntervalValue != null && IsFilled && titreIntervalValue.IsFilled)
            {
                // An open bound reaches the extreme double on its side, so a missing low bound
                // sits below every given value.
                double myLowResultValue = LowResultValue != null ? LowResultValue.Value : double.MinValue;
                double otherLowResultValue =
                    titreIntervalValue.LowResultValue != null ? titreIntervalValue.LowResultValue.Value : double.MinValue;
                double myHighResultValue = HighResultValue != null ? HighResultValue.Value : double.MaxValue;
                double otherHighResultValue = titreIntervalValue.HighResultValue != null
                                                  ? titreIntervalValue.HighResultValue.Value
                                                  : double.MaxValue;
                return IsIntersect(myLowResultValue, otherLowResultValue, myHighResultValue, otherHighResultValue);
            }

            return false;
        }

        public override int CompareTo(IResultTypeIntervalValue otherValue)
        {
            TitreIntervalValue titreIntervalValue = otherValue as TitreIntervalValue;

            if (titreIntervalValue != null && IsFilled && titreIntervalValue.IsFilled)
            {
                double myLowResultValue = LowResultValue != null ? LowResultValue.Value : double.MinValue;
                double otherLowResultValue =
                    titreIntervalValue.LowResultValue != null ? titreIntervalValue.LowResultValue.Value : double.MinValue;
                // Orders by low bound only; an interval with an open low bound sorts before any
                // with a given low bound.
                return myLowResultValue.CompareTo(otherLowResultValue);
            }

            // An interval of another kind, or one that is not filled, always compares as -1.
            return -1;
        }
        #endregion
        #region Validation

        protected override string GetPropertyError(string propertyName)
        {
            if(propertyName == ExpressionHelper.GetPropetyName<Object>(o=>HighResultValue) ||
               propertyName == ExpressionHelper.GetPropetyName<Object>(o => LowResultValue))
            {
                
                if (IsFilled)
                {
                    // The order check needs both bounds; an open bound cannot be out of order.
                    if (LowResultValue != null && HighResultValue != null)
                    {
                        if (LowResultValue.Value > HighResultValue.Value)
                        {
                            return ValidationErrors.LeftLimitValueIsGreaterThenRightLimitValue;
                        }
                    }
                    // A missing bound takes the type's own limit, so an open end always passes its
                    // own limit check. A type limit that is not set places no bound on that side.
                    double newLowValue = !LowResultValue.HasValue ? (Data.LowLimitValue ?? double.MinValue) : LowResultValue.Value;
                    double newHighValue = !HighResultValue.HasValue ? (Data.HighLimitValue ?? double.MaxValue) : HighResultValue.Value;

                    // Lifted comparisons with a null limit are false. Example: low limit 2 and a
                    // low bound of 1 gives 1 < 2 and the low-bound message.
                    if (newLowValue < Data.LowLimitValue)
                    {
                        return string.Format(ValidationErrors.LowResultValueShouldBeGreaterOrEqualThan,
                                             Module.ConvertToDisplayValue(Data.LowLimitValue));
                    }
                    // The high bound is also checked against the low limit, and the low bound
                    // against the high limit below, so a bound cannot sit outside the range on
                    // either side.
                    if (newHighValue < Data.LowLimitValue)
                    {
                        return string.Format(ValidationErrors.HighResultValueShouldBeGreaterOrEqualThan,
                                             Module.ConvertToDisplayValue(Data.LowLimitValue));
                    }
                    if (newHighValue > Data.HighLimitValue)
                    {
                        return string.Format(ValidationErrors.HighResultValueShouldBeLessOrEqualThan,
                                             Module.ConvertToDisplayValue(Data.HighLimitValue));
                    }
                    if (newLowValue > Data.HighLimitValue)
                    {
                        return string.Format(ValidationErrors.LowResultValueShouldBeLessOrEqualThan,
                                             Module.ConvertToDisplayValue(Data.HighLimitValue));
                    }
                }
            }

            return string.Empty;
        }

        #endregion

        #region Helpers

        protected override string LowLimitDisplayValue
        {
            get
            {
                // A missing or infinite limit shows as an empty string, so an unbounded end
                // displays no number.
                if (Data.LowLimitValue.HasValue && !Double.IsInfinity(Data.LowLimitValue.Value))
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
                if (Data.HighLimitValue.HasValue && !Double.IsInfinity(Data.HighLimitValue.Value))
                {
                    return Module.ConvertToDisplayValue(Data.HighLimitValue);
                }
                return string.Empty;
            }
        }

        #endregion
    }
}
