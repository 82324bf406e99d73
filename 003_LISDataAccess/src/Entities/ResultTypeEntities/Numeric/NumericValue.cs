/*
 * Holds a number paired with a measure unit and raises change notifications for each part and for
 * IsValueCompleted, which needs both. Equality compares the number and the unit, and the == and !=
 * operators go through Equals after handling nulls.
 */
using System;
using DataAccessBase;
using LISDataAccess.Entities.MeasureUnitEntities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Numeric
{
    public class NumericValue : NotifyPropertyChanged
    {
        #region Поле Value
        double? _value;
        /// <summary>
        /// Значение величины
        /// </summary>
        public double? Value
        {
            get => _value;
            set
            {
                if (_value != value)
                {
                    _value = value;
                    // IsValueCompleted depends on both Value and MeasureUnit, so each setter
                    // re-raises it.
                    OnPropertyChanged(o => Value);
                    OnPropertyChanged(o => IsValueCompleted);
                }
            }
        }
        #endregion

        #region Поле MeasureUnit
        IMeasureUnitName _measureUnit;
        /// <summary>
        /// Единица измерения
        /// </summary>
        public IMeasureUnitName MeasureUnit
        {
            get => _measureUnit;
            set
            {
                if (_measureUnit != value)
                {
                    _measureUnit = value;
                    OnPropertyChanged(o => MeasureUnit);
                    OnPropertyChanged(o => IsValueCompleted);
                }
            }
        }
        #endregion

        ///<summary>Указывает, заполнено ли значение</summary>
        public bool IsValueCompleted => Value.HasValue && MeasureUnit != null;

        ///<summary>Создает экземпляр дефолтного класса</summary>
        public NumericValue() { }

        ///<summary>Создает экземпляр класса из другого объекта</summary>
        public NumericValue(NumericValue otherValue)
        {
            // otherValue must not be null. The unit reference is shared, not copied.
            Value = otherValue.Value;
            MeasureUnit = otherValue.MeasureUnit;
        }

        ///<summary>Создает новый объект, заполнив значением из старого</summary>
        public NumericValue New(double newValue) => new NumericValue(this) { Value = newValue };

        public override string ToString()
        {
            if (!Value.HasValue || MeasureUnit == null) return String.Empty;
            // An incomplete value prints as empty. One unit, matched by its SystemName, prints the
            // number alone, and any other unit adds its name: Value 5 with a unit named mg gives
            // "5 mg".
            return MeasureUnit.SystemName == "{7611E48D-863D-4477-B93C-E4C958C1FE38}"
                ? Value.ToString()
                : Value + " " + MeasureUnit.Name;
        }

        public override bool Equals(object obj)
        {
            var measureUnitValue = obj as NumericValue;

            if (measureUnitValue == null)
                return base.Equals(obj);

            // An argument that is not a NumericValue falls back to the base Equals. Units are
            // compared after a cast to BasicEntity<long>, so each unit must be null or a
            // BasicEntity<long> for the cast to succeed.
            return Value == measureUnitValue.Value && (BasicEntity<long>)MeasureUnit == (BasicEntity<long>)measureUnitValue.MeasureUnit;
        }

        public override int GetHashCode()
        {
            // Values that are equal under Equals have the same number, so hashing the number alone
            // gives them equal hashes. The unit is hashed only when there is no number.
            if (Value.HasValue)
            {
                return Value.GetHashCode();
            }

            if (MeasureUnit != null)
            {
                return MeasureUnit.GetHashCode();
            }

            return base.GetHashCode();
        }

        public static bool operator ==(NumericValue a, NumericValue b)
        {
            if (ReferenceEquals(a, b))
                return true;

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(NumericValue a, NumericValue b)
        {
            return !(a == b);
        }
    }
}
