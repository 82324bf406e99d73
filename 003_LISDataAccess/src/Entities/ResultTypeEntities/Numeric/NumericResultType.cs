/*
 * Describes a numeric result type: a required base measure unit, a default value, low and high
 * limits, and a list of alternative units with conversion coefficients. AssociatedUnitsInternal
 * holds a coefficient entry for the base unit plus every alternative unit, and the
 * MeasureUnitHelper built over it compares and converts values across those units. Changes to the
 * alternative list, to a coefficient's A or B, or to the base unit pass through event handlers
 * into that list and then into property-change notifications, so the default and limits are
 * validated again. GetPropertyError holds the rules and returns an empty string when a property is
 * valid.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using LISDataAccess.Entities.MeasureUnitEntities;
using LISDataAccess.Enums;
using LISDataAccess.Helpers;
using LISDataAccess.Localization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Numeric
{
    /// <summary>
    /// Описательная характеристика типа результата "числовой"
    /// </summary>
    public class NumericResultType : ResultTypeDataBase<NumericValue>
    {
        /// <summary>
        /// Created in the constructor over AssociatedUnitsInternal and used by GetPropertyError to
        /// compare the default and limits and to convert them between units.
        /// </summary>
        readonly MeasureUnitHelper _converter;

        #region Поле BasicMeasureUnit
        MeasureUnitList _basicMeasureUnit;
        /// <summary>
        /// Базовая единица измерения
        /// </summary>
        public MeasureUnitList BasicMeasureUnit
        {
            get => _basicMeasureUnit;
            // Changing the base unit rebuilds the unit setup: saved alternative units are dropped,
            // the old base coefficient is replaced, and the default and limits are rebound to the
            // new base.
            set
            {
                if (_basicMeasureUnit != value)
                {
                    // Only units already saved (IsNew false) are removed, and units that are still
                    // new get the new base id below. ToList takes a snapshot first, because the
                    // loop removes items from the collection it filters.
                    foreach (var item in AlternativeUnits.Where(o => !o.IsNew).ToList())
                    {
                        AlternativeUnits.Remove(item);
                        AssociatedUnitsInternal.Remove(item);
                    }
                    if (_basicMeasureUnit != null)
                    {
                        // The old base coefficient is found by name, so the associated list must
                        // hold an entry with that name, or First throws InvalidOperationException.
                        var associatedUnit = AssociatedUnitsInternal.First(o => o.Name == _basicMeasureUnit.Name);

                        AssociatedUnitsInternal.Remove(associatedUnit);
                        // Unsubscribed so that renaming the previous unit no longer changes this
                        // type's coefficients.
                        _basicMeasureUnit.PropertyChanged -= OnBasicMeasureUnitPropertyChanged;
                    }
                    _basicMeasureUnit = value;
                    OnPropertyChanged(o => BasicMeasureUnit);
                    // Stays null when the base unit is cleared, so the default and limits below
                    // lose their unit too.
                    MeasureUnitCoefficient baseCoefficient = null;
                    if (value != null)
                    {
                        _basicMeasureUnit.PropertyChanged += OnBasicMeasureUnitPropertyChanged;
                        // The base unit enters the associated list as a coefficient that carries
                        // only Id, Name and SystemName, with no CoefficientA or CoefficientB set
                        // here.
                        baseCoefficient = new MeasureUnitCoefficient
                        {
                            Id = value.Id,
                            Name = value.Name,
                            SystemName = value.SystemName
                        };

                        AssociatedUnitsInternal.Add(baseCoefficient);

                        // добавляем базовую единицу измерения в только что созданные альтернативные еиницы
                        foreach (var newItem in AlternativeUnits.Where(o => o.IsNew))
                        {
                            newItem.IdBaseMeasureUnit = value.Id;
                        }
                    }
                    // The numbers are kept and only the unit is swapped, with no conversion: a
                    // default of 5 in the old base unit becomes 5 in the new one. Each new object
                    // goes through its setter, which notifies when it differs from the current
                    // value.
                    DefaultValue = new NumericValue{Value = DefaultValue.Value, MeasureUnit = baseCoefficient};
                    LowLimitValue = new NumericValue{Value = LowLimitValue.Value, MeasureUnit = baseCoefficient};
                    HighLimitValue = new NumericValue{Value = HighLimitValue.Value, MeasureUnit = baseCoefficient};
                }
            }
        }
        #endregion

        #region Поле DefaultValue
        NumericValue _defaultValue;
        /// <summary>
        /// Значение по умолчанию
        /// </summary>
        public NumericValue DefaultValue
        {
            get => _defaultValue;
            set
            {
                if (_defaultValue != value)
                {
                    _defaultValue = value;
                    OnPropertyChanged(o => DefaultValue);
                }
            }
        }
        #endregion

        #region Поле LowLimitValue
        NumericValue _lowLimitValue;
        /// <summary>
        /// Нижняя граничная величина
        /// </summary>
        public NumericValue LowLimitValue
        {
            get => _lowLimitValue;
            set
            {
                if (_lowLimitValue != value)
                {
                    _lowLimitValue = value;
                    OnPropertyChanged(o => LowLimitValue);
                    // Each limit also re-raises the other limit and the default, because
                    // GetPropertyError checks for those properties read both limits.
                    OnPropertyChanged(o => HighLimitValue);
                    OnPropertyChanged(o => DefaultValue);
                }
            }
        }
        #endregion

        #region Поле HighLimitValue
        NumericValue _highLimitValue;
        /// <summary>
        /// Верхняя граничная величина
        /// </summary>
        public NumericValue HighLimitValue
        {
            get => _highLimitValue;
            set
            {
                if (_highLimitValue != value)
                {
                    _highLimitValue = value;
                    OnPropertyChanged(o => HighLimitValue);
                    OnPropertyChanged(o => LowLimitValue);
                    OnPropertyChanged(o => DefaultValue);
                }
            }
        }
        #endregion

        #region Свойство AlternativeUnits
        /// <summary>
        /// Альтернативные единицы измерения
        /// </summary>
        public ObservableCollection<MeasureUnitCoefficient> AlternativeUnits { get; private set; }
        #endregion

        #region Свойство AssociatedUnitsInternal
        /// <summary>
        /// Holds the base-unit coefficient when a base unit is set, plus every alternative unit,
        /// and is kept in step by the handlers in this class.
        /// </summary>
        private ObservableCollection<MeasureUnitCoefficient> AssociatedUnitsInternal { get; set; }

        /// <summary>
        /// Read-only view over the internal list that NumericResultTypeValue passes to its
        /// converter; changes to the internal list show through it.
        /// </summary>
        public ReadOnlyObservableCollection<MeasureUnitCoefficient> AssociatedUnits { get; private set; }
        #endregion

        private IResultTypeModule Module { get; set; }

        ///<summary>Создает экземпляр класса</summary>
        public NumericResultType()
        {
            Module = ResultTypeModuleManager.GetModuleByType(Type);
            // The three values start as empty instances (no number, no unit), which the
            // BasicMeasureUnit setter and GetPropertyError read without null checks.
            DefaultValue = new NumericValue();
            LowLimitValue = new NumericValue();
            HighLimitValue = new NumericValue();

            AlternativeUnits = new ObservableCollection<MeasureUnitCoefficient>();
            // Subscribed before any item is added, so every alternative unit is copied into
            // AssociatedUnitsInternal.
            AlternativeUnits.CollectionChanged += OnAlternativeUnitsCollectionChanged;

            AssociatedUnitsInternal = new ObservableCollection<MeasureUnitCoefficient>();
            AssociatedUnits = new ReadOnlyObservableCollection<MeasureUnitCoefficient>(AssociatedUnitsInternal);
            _converter = new MeasureUnitHelper(AssociatedUnitsInternal);
        }

        /// <summary>
        /// Subscribed only to the current base unit by the BasicMeasureUnit setter, and it acts
        /// only on a Name change.
        /// </summary>
        void OnBasicMeasureUnitPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ExpressionHelper.GetPropetyName<MeasureUnitList>(o => o.Name))
            {
                // The base unit coefficient is the only associated entry that is not an
                // alternative unit, so it is found that way and takes the new name.
                AssociatedUnitsInternal.First(o => !AlternativeUnits.Contains(o)).Name = BasicMeasureUnit.Name;
            }
        }

        void OnAlternativeUnitsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised for every action, and the OnPropertyChanged override turns it into
            // notifications for the default and both limits. Actions other than Add, Remove and
            // Reset change nothing else here.
            OnPropertyChanged(o => AlternativeUnits);
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                        foreach (MeasureUnitCoefficient newItem in e.NewItems)
                        {
                            // Each added unit is watched for coefficient edits and joins the
                            // associated list used for conversion.
                            newItem.PropertyChanged += OnCoefficienPropertyChanged;
                            AssociatedUnitsInternal.Add(newItem);
                        }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null)
                        foreach (MeasureUnitCoefficient oldItem in e.OldItems)
                        {
                            oldItem.PropertyChanged -= OnCoefficienPropertyChanged;
                            AssociatedUnitsInternal.Remove(oldItem);
                        }

                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset gives no old items, so every associated entry other than the base
                    // unit coefficient is detached and removed here.
                    foreach (var oldItem in AssociatedUnitsInternal.Where(o => BasicMeasureUnit == null || o.Name != BasicMeasureUnit.Name).ToList())
                    {
                        oldItem.PropertyChanged -= OnCoefficienPropertyChanged;
                        AssociatedUnitsInternal.Remove(oldItem);
                    }
                    break;
            }
        }

        /// <summary>
        /// Editing CoefficientA or CoefficientB re-raises AlternativeUnits, which runs the
        /// missing-coefficient check and the default and limit checks again.
        /// </summary>
        void OnCoefficienPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (
                e.PropertyName == ExpressionHelper.GetPropetyName<MeasureUnitCoefficient>(o => o.CoefficientA) ||
                e.PropertyName == ExpressionHelper.GetPropetyName<MeasureUnitCoefficient>(o => o.CoefficientB))
            {
                OnPropertyChanged(o => AlternativeUnits);
            }
        }

        protected override void OnPropertyChanged(System.Linq.Expressions.Expression<System.Func<object, object>> property)
        {
            // A change to the unit list re-raises the default and both limits, because their
            // comparisons go through the coefficients. The nested calls name other properties, so
            // they never come back into this branch.
            if (ExpressionHelper.GetPropetyName(property) == ExpressionHelper.GetPropetyName(o => AlternativeUnits))
            {
                OnPropertyChanged(o => DefaultValue);
                OnPropertyChanged(o => LowLimitValue);
                OnPropertyChanged(o => HighLimitValue);
            }

            base.OnPropertyChanged(property);
        }

        protected override string GetPropertyError(string propertyName)
        {
            // A missing base unit is reported only for that property.
            if (propertyName == ExpressionHelper.GetPropetyName(o => BasicMeasureUnit) && BasicMeasureUnit == null) return ValidationErrors.NeedToSelectBaseMeasureUnit;

            // The default is checked only when it has both a number and a unit, and against each
            // limit only when that limit is complete too. If both limits apply, the low-limit
            // error is returned.
            if (propertyName == ExpressionHelper.GetPropetyName(o => DefaultValue) && DefaultValue.IsValueCompleted)
            {
                if (LowLimitValue.IsValueCompleted && _converter.IsLess(DefaultValue, LowLimitValue))
                {
                    // The limit is converted into the default's unit, so the message shows both
                    // numbers in the same unit.
                    NumericValue convertedLowLimUnitValue = _converter.ConvertToNumericValue(LowLimitValue, DefaultValue.MeasureUnit);
                    return string.Format(ValidationErrors.ValueShouldBeGreaterOrEqualThan,
                        Module.ConvertToDisplayValue(DefaultValue),
                        Module.ConvertToDisplayValue(convertedLowLimUnitValue));
                }

                if (HighLimitValue.IsValueCompleted && _converter.IsGreater(DefaultValue, HighLimitValue))
                {
                    NumericValue convertedHighLimUnitValue = _converter.ConvertToNumericValue(HighLimitValue, DefaultValue.MeasureUnit);
                    return string.Format(ValidationErrors.ValueShouldBeLessOrEqualThan,
                        Module.ConvertToDisplayValue(DefaultValue),
                        Module.ConvertToDisplayValue(convertedHighLimUnitValue));
                }
            }

            // Both limit properties share this check, so an inverted range is reported on each of
            // them.
            if (propertyName == ExpressionHelper.GetPropetyName(o => HighLimitValue) || propertyName == ExpressionHelper.GetPropetyName(o => LowLimitValue))
            {
                if (LowLimitValue.IsValueCompleted && HighLimitValue.IsValueCompleted)
                {
                    if (_converter.IsGreater(LowLimitValue, HighLimitValue))
                    {
                        return ValidationErrors.LeftLimitValueIsGreaterThenRightLimitValue;
                    }
                }
            }

            if (propertyName == ExpressionHelper.GetPropetyName(o => AlternativeUnits))
            {
                // One alternative unit that lacks either coefficient marks the whole list invalid
                // with the fixed key "CoefficientsError".
                if (AlternativeUnits.Any(o => o.CoefficientA == null || o.CoefficientB == null)) return "CoefficientsError";
            }

            return string.Empty;
        }

        ///<summary>Тип результата</summary>
        public override ResultType Type => ResultType.Numeric;
        ///<summary>Есть ли у результата значение по-умолчанию</summary>
        public override bool HasDefaultValue => true;

        ///<summary/>
        public override NumericValue GetDefaultValue() => DefaultValue;
    }
}
