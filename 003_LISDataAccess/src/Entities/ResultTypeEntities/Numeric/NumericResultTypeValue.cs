/*
 * Holds one numeric result value for a NumericResultType and checks it against that type's limits,
 * converting between units through a MeasureUnitHelper over the type's associated units. Saving
 * and restoring the original value work on copies, so later edits to the current value object
 * leave the saved one unchanged.
 */
using System;
using LISDataAccess.Enums;
using LISDataAccess.Helpers;
using LISDataAccess.Localization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Numeric
{
    public class NumericResultTypeValue : ResultTypeValueBase<NumericValue, NumericResultType>
    {
        protected readonly MeasureUnitHelper Converter;

        public override bool IsFilled => ResultValue != null && ResultValue.IsValueCompleted;

        public NumericResultTypeValue(long id, long idEntity, string name, NumericValue value, NumericResultType data)
            : base(id, idEntity, name, value, data)
        {
            // Created before Validate runs, because GetPropertyError compares through it.
            Converter = new MeasureUnitHelper(Data.AssociatedUnits);
            Validate(o => ResultValue);
        }

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == ExpressionHelper.GetPropetyName(o => ResultValue) && IsFilled && Converter != null)
            {
                // A limit equal to Double.MinValue or Double.MaxValue counts as no limit and is
                // skipped. The error message shows the limit converted into the result's own unit.
                if (Data.LowLimitValue.Value != Double.MinValue && Converter.IsLess(ResultValue, Data.LowLimitValue))
                {
                    NumericValue convertedLowLimUnit = Converter.ConvertToNumericValue(Data.LowLimitValue, ResultValue.MeasureUnit);
                    return string.Format(ValidationErrors.ValueShouldBeGreaterOrEqualThan,
                        Module.ConvertToDisplayValue(ResultValue),
                        Module.ConvertToDisplayValue(convertedLowLimUnit));
                }

                if (Data.HighLimitValue.Value != Double.MaxValue && Converter.IsGreater(ResultValue, Data.HighLimitValue))
                {
                    NumericValue convertedHighLimUnit = Converter.ConvertToNumericValue(Data.HighLimitValue, ResultValue.MeasureUnit);
                    return string.Format(ValidationErrors.ValueShouldBeLessOrEqualThan,
                        Module.ConvertToDisplayValue(ResultValue),
                        Module.ConvertToDisplayValue(convertedHighLimUnit));
                }
            }

            return string.Empty;
        }

        #region Методы

        //
        // Summary:
        //     Сохраняет оригинальное значение свойства результата теста
        public override void SaveOriginalValue()
        {
            if (ResultValue != null)
            {
                // A new NumericValue instance is stored, but it shares the measure unit reference
                // with the current value.
                OriginalResultValue = new NumericValue(ResultValue);
            }
            else
            {
                OriginalResultValue = null;
            }
        }

        public override void RestoreOriginalValue()
        {
            if (OriginalResultValue != null)
            {
                ResultValue = new NumericValue(OriginalResultValue);
            }
            else
            {
                ResultValue = null;
            }
        }
        #endregion
    }
}
