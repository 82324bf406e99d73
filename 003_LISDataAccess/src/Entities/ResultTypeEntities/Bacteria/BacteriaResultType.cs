/*
 * Result type for bacteria values. It reports the Bacteria type and returns no error for any
 * property. It has no default value, so GetDefaultValue throws InvalidOperationException and
 * callers must check HasDefaultValue first.
 */
using System;
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.ResultTypeEntities.Bacteria
{
    public class BacteriaResultType : ResultTypeDataBase<BacteriaValueData>
    {
        protected override string GetPropertyError(string propertyName)
        {
            return string.Empty;
        }

        public override ResultType Type
        {
            get { return ResultType.Bacteria; }
        }

        public override bool HasDefaultValue
        {
            get { return false; }
        }

        public override BacteriaValueData GetDefaultValue()
        {
            throw new InvalidOperationException();
        }
    }
}
