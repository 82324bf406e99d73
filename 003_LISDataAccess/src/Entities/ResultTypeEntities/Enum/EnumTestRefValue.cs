/*
 * Holds an enumeration reference value: a selected EnumValueEx for one reference entity, compared
 * with other values only by the selected choice. It records an original value for later restore,
 * and a default taken from the result type at construction. Display text and parsing from a
 * unified result value go through the enumeration module looked up in the constructor.
 */
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Enum
{
    public class EnumTestRefValue : NameEntity, IResultTypeValue<EnumValueEx, EnumResultType>
    {
        /// <summary>
        /// True when the selected choice equals the default choice. It compares ResultValue with
        /// DefaultResultValue.
        /// </summary>
        public bool IsDefaultValue => Equals(ResultValue, DefaultResultValue);

        /// <summary>
        /// Backing field. It holds null instead of any choice flagged IsNew.
        /// </summary>
        private EnumValueEx resultValue;
        public EnumValueEx OriginalResultValue { get; set; }

        public EnumValueEx DefaultResultValue { get; private set; }

        public EnumResultType Data { get; private set; }

        public virtual bool IsFilled => !Equals(ResultValue, null);

        public virtual bool IsNotOriginalValue => !Equals(ResultValue, OriginalResultValue);

        public bool IsValid => Errors.Count == 0;

        protected IResultTypeModule Module { get; private set; }

        /// <summary>
        /// Null when there are no errors; otherwise it is the first error entry's Value.
        /// </summary>
        public string AdditionalInfo
        {
            get
            {
                if (Errors.Count > 0)
                {
                    return Errors.First().Value;
                }
                return null;
            }
        }

        public EnumValueEx ResultValue
        {
            get
            {
                return resultValue;
            }
            set
            {
                if (!Equals(resultValue, value))
                {
                    // A choice marked IsNew is stored as null, so the value reads as not filled.
                    // Notifications still fire in that case.
                    resultValue = value != null && value.IsNew ? null : value;
                    OnPropertyChanged(o => ResultValue);
                    OnPropertyChanged(o => IsFilled);
                }
            }
        }

        public ResultType Type => ResultType.Enum;

        public virtual string DisplayValue
        {
            get
            {
                if (Module == null)
                {
                    return null;
                }
                if (!IsFilled)
                {
                    // An empty selection shows as "*".
                    return "*";
                }
                return Module.ConvertToDisplayValue(ResultValue);
            }
        }

        public EnumTestRefValue(EnumResultType data, long? idRefChar)
        {
            Module = ResultTypeModuleManager.GetModuleByType(Type);
            Data = data;
            IdEntity = idRefChar;
            Childs = new List<IResultTypeIntervalValue>();
            // The default is captured once here, and DefaultResultValue is not reassigned
            // afterwards.
            if (data.HasDefaultValue)
            {
                DefaultResultValue = data.GetDefaultValue();
            }
        }

        public void SaveOriginalValue()
        {
            OriginalResultValue = ResultValue;
        }

        public void RestoreOriginalValue()
        {
            // Goes through the ResultValue setter, so IsNew handling and change notifications
            // apply.
            ResultValue = OriginalResultValue;
        }

        public long? IdEntity { get; private set; }

        public IResultTypeIntervalValue Parent { get; set; }

        public List<IResultTypeIntervalValue> Childs { get; private set; }

        /// <summary>
        /// Copies only from another EnumTestRefValue; any other argument leaves this value
        /// unchanged.
        /// </summary>
        public void CopyValue(IResultTypeIntervalValue fromValue)
        {
            var intervalValue = fromValue as EnumTestRefValue;
            if (intervalValue != null)
            {
                ResultValue = intervalValue.ResultValue;
            }
        }

        /// <summary>
        /// For choices, intersection means the same selection.
        /// </summary>
        public bool IsIntersect(IResultTypeIntervalValue otherValue)
        {
            return IsValueEqual(otherValue);
        }

        /// <summary>
        /// Orders filled values by the Id of the selected choice. It returns -1 when the other
        /// value is not of this type or either side is empty.
        /// </summary>
        public int CompareTo(IResultTypeIntervalValue otherValue)
        {
            var otherTypedValue = otherValue as EnumTestRefValue;
            if (otherTypedValue != null)
            {
                if (IsFilled && otherTypedValue.IsFilled)
                {
                    return ResultValue.Id.CompareTo(otherTypedValue.ResultValue.Id);
                }
            }
            return -1;
        }

        public string TrySetValueFromURV(UnifiedResultValue value)
        {
            return Module.TryParseFromURV(value, this);
        }

        /// <summary>
        /// The same reference is equal. Otherwise the selections are compared with object.Equals,
        /// so two empty values are equal.
        /// </summary>
        public bool IsValueEqual(IResultTypeValue value)
        {
            if (!(value is EnumTestRefValue))
            {
                return false;
            }
            if (this == value)
            {
                return true;
            }
            var typedOtherValue = (value as EnumTestRefValue);
            if (Type != typedOtherValue.Type)
            {
                return false;
            }
            return Equals(ResultValue, typedOtherValue.ResultValue);
        }

        /// <summary>
        /// Returns 0 when the selections are equal and 1 otherwise. A null argument throws
        /// ArgumentException.
        /// </summary>
        public int CompareIntervalTo(object b)
        {
            var valueB = b as EnumTestRefValue;
            if (b != null)
            {
                return !IsValueEqual(valueB) ? 1 : 0;

            }
            throw new ArgumentException("wrong type to compare");
        }
    }
}
