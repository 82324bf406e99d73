/*
 * Describes the growth-units result type, which reports no validation errors and has no default
 * value.
 */
using System;

namespace LISDataAccess.Entities.ResultTypeEntities.Bacteria
{
    public class GrowthUnitsResultType : ResultTypeDataBase<GrowthUnitsValueData>
    {
        protected override string GetPropertyError(string propertyName)
        {
            return string.Empty;
        }

        public override Enums.ResultType Type => Enums.ResultType.GrowthUnits;

        public override bool HasDefaultValue => false;

        /// <summary>
        /// Callers must check HasDefaultValue first, because this type always throws here.
        /// </summary>
        public override GrowthUnitsValueData GetDefaultValue()
        {
            throw new InvalidOperationException();
        }
    }
}
