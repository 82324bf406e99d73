/*
 * Titre result type holding a default value and optional low and high limits, each stored as a
 * nullable double. A change to either limit raises change notifications for both limits and the
 * default, because the errors of all three depend on the limits. Validation keeps the default
 * within whichever limits are set and rejects a low limit above the high limit. Display conversion
 * uses the result type module looked up for the Titre type.
 */
using System.Linq.Expressions;
using LISDataAccess.Enums;
using LISDataAccess.Localization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Titre
{
    public class TitreResultType : ResultTypeDataBase<double?>
    {
        #region Properties
        public double? DefaultValue { get; set; }
        private double? lowLimitValue;
        public double? LowLimitValue
        {
            get { return lowLimitValue; }
            set
            {
                // Nothing is raised when the value is unchanged; null equals null here.
                if (lowLimitValue != value)
                {
                    lowLimitValue = value;
                    // The low limit changes the errors of the high limit and the default, so their
                    // notifications are raised too, prompting anything reading their errors to
                    // re-read them.
                    OnPropertyChanged(o => LowLimitValue);
                    OnPropertyChanged(o => HighLimitValue);
                    OnPropertyChanged(o => DefaultValue);
                }
            }
        }
        private double? highLimitValue;
        public double? HighLimitValue
        {
            get { return highLimitValue; }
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

        private IResultTypeModule Module { get; set; }
        #endregion

        #region Construction
        public TitreResultType()
        {
            // Type returns a constant, so reading it from the constructor already gives the Titre
            // module.
            Module = ResultTypeModuleManager.GetModuleByType(Type);
        }
        #endregion

        #region Validation
        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == ExpressionHelper.GetPropetyName<object>(o => DefaultValue))
            {
                // An empty default passes; a set default is checked only against limits that have
                // values.
                if (DefaultValue.HasValue)
                {
                    if (LowLimitValue.HasValue)
                    {
                        // Example: low limit 2 and default 1 gives the greater-or-equal message
                        // with both values formatted by the module.
                        if (DefaultValue.Value < LowLimitValue.Value)
                        {
                            return string.Format(ValidationErrors.ValueShouldBeGreaterOrEqualThan,
                                                 Module.ConvertToDisplayValue(DefaultValue),
                                                 Module.ConvertToDisplayValue(LowLimitValue));
                        }
                    }
                    if (HighLimitValue.HasValue)
                    {
                        if (DefaultValue.Value > HighLimitValue.Value)
                        {
                            return string.Format(ValidationErrors.ValueShouldBeLessOrEqualThan,
                                                 Module.ConvertToDisplayValue(DefaultValue),
                                                 Module.ConvertToDisplayValue(HighLimitValue));
                        }
                    }
                }
            }
            if (propertyName == ExpressionHelper.GetPropetyName<object>(o => LowLimitValue) || propertyName == ExpressionHelper.GetPropetyName<object>(o => HighLimitValue))
            {
                // The order check needs both limits; a single limit cannot be out of order.
                if (LowLimitValue.HasValue)
                {
                    if (HighLimitValue.HasValue)
                    {
                        if (LowLimitValue.Value > HighLimitValue.Value)
                        {
                            return ValidationErrors.LeftLimitValueIsGreaterThenRightLimitValue;
                        }
                    }
                }
            }

            return string.Empty;
        }
        #endregion

        #region IResultType

        public override ResultType Type
        {
            get { return ResultType.Titre; }
        }
        public override bool HasDefaultValue
        {
            get { return DefaultValue.HasValue; }
        }
        public override double? GetDefaultValue()
        {
            return DefaultValue;
        }
        #endregion
    }
}
