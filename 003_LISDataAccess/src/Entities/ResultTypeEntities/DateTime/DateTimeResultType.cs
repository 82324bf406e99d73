/*
 * Defines a date-time result type: a display mask, optional low and high limits and an optional
 * default, all stored as nullable doubles. The result-type module for this type is looked up in
 * the constructor and formats values for error messages. The limit setters raise change
 * notifications for all three related values so their checks are re-announced. GetPropertyError
 * returns the first error found for a property, or an empty string when the property is valid.
 */
using LISDataAccess.Enums;
using LISDataAccess.Localization;
using System;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.DateTime
{
    public class DateTimeResultType : ResultTypeDataBase<double?>
    {
        private string mask;
        private double? lowLimitValue;
        private double? highLimitValue;

        /// <summary>
        /// Looked up from the constant Type in the constructor and used only to format values
        /// inside error messages.
        /// </summary>
        private IResultTypeModule Module { get; set; }

        public DateTimeResultType()
        {
            Module = ResultTypeModuleManager.GetModuleByType(Type);
        }

        public string Mask
        {
            get
            {
                return mask;
            }
            set
            {
                // Notifies only on a real change.
                if (mask != value)
                {
                    mask = value;
                    OnPropertyChanged(o => Mask);
                }
            }
        }

        /// <summary>
        /// Setting this raises no change notification of its own. The limit setters announce it
        /// because its check depends on them.
        /// </summary>
        public double? DefaultValue { get; set; }

        public double? LowLimitValue
        {
            get
            {
                return lowLimitValue;
            }

            set
            {
                if (lowLimitValue != value)
                {
                    lowLimitValue = value;
                    // Each limit is validated against the other, and the default against both, so
                    // all three are re-announced.
                    OnPropertyChanged(o => LowLimitValue);
                    OnPropertyChanged(o => HighLimitValue);
                    OnPropertyChanged(o => DefaultValue);
                }
            }
        }

        public double? HighLimitValue
        {
            get
            {
                return highLimitValue;
            }

            set
            {
                if (highLimitValue != value)
                {
                    highLimitValue = value;
                    OnPropertyChanged(o => HighLimitValue);
                    OnPropertyChanged(o => LowLimitValue);
                    OnPropertyChanged(o => DefaultValue);
                }
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == ExpressionHelper.GetPropetyName(o => Mask))
            {
                if (string.IsNullOrEmpty(Mask))
                {
                    return ValidationErrors.NeedToFillMask;
                }
            }
            if (propertyName == ExpressionHelper.GetPropetyName(o => DefaultValue))
            {
                if (DefaultValue.HasValue)
                {
                    if (LowLimitValue.HasValue)
                    {
                        // Example: with limits 5 to 10, a default of 12 passes this check and
                        // fails the high-limit check below.
                        if (DefaultValue.Value < LowLimitValue.Value)
                        {
                            return string.Format(ValidationErrors.ValueShouldBeGreaterOrEqualThan
                                , Module.ConvertToDisplayValue(DefaultValue, Mask)
                                , Module.ConvertToDisplayValue(LowLimitValue, Mask));
                        }
                    }
                    if (HighLimitValue.HasValue)
                    {
                        if (DefaultValue.Value > HighLimitValue.Value)
                        {
                            return string.Format(ValidationErrors.ValueShouldBeLessOrEqualThan
                            , Module.ConvertToDisplayValue(DefaultValue, Mask)
                            , Module.ConvertToDisplayValue(HighLimitValue, Mask));
                        }
                    }
                }
            }
            if ((propertyName == ExpressionHelper.GetPropetyName(o => LowLimitValue)) || (propertyName == ExpressionHelper.GetPropetyName(o => HighLimitValue)))
            {
                if (LowLimitValue.HasValue)
                {
                    if (HighLimitValue.HasValue)
                    {
                        // Example: a low limit of 8 and a high limit of 3 give the order error on
                        // either limit property. Equal limits are allowed.
                        if (LowLimitValue.Value > HighLimitValue.Value)
                        {
                            return ValidationErrors.LeftLimitValueIsGreaterThenRightLimitValue;
                        }
                    }
                }
            }
            return string.Empty;
        }

        public override ResultType Type => ResultType.DateTime;

        /// <summary>
        /// A null DefaultValue means no default, and GetDefaultValue then returns null.
        /// </summary>
        public override bool HasDefaultValue => DefaultValue.HasValue;

        public override double? GetDefaultValue()
        {
            return DefaultValue;
        }
    }
}
