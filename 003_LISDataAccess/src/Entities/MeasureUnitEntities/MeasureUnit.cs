/*
 * An editable measure unit that can be linked to a base unit through a scale coefficient A and an
 * offset coefficient B. The coefficients are validated only when a base unit is set and that base
 * unit is not new. The constructor marks the unit as deletable, sets the offset to 0 and creates
 * an empty synonym collection. Changing the base unit also raises notifications for both
 * coefficients, since their validation depends on it.
 */
using System.Collections.ObjectModel;

using LISDataAccess.Entities.Base;
using Utilities.Helpers;

namespace LISDataAccess.Entities.MeasureUnitEntities
{
    /// <summary>
    /// Единица измерения
    /// </summary>
    public class MeasureUnit : NameDescriptionEntity, IMeasureUnitDescription, IMeasureUnitCoefficients
    {
        #region SystemName

        /// <summary>
        /// Название, генерируемое системой
        /// </summary>
        public string SystemName { get; set; }

        #endregion

        #region BaseMeasureUnit

        private MeasureUnitList baseMeasureUnit;
        /// <summary>
        /// Систеная ЕИ
        /// </summary>
        public MeasureUnitList BaseMeasureUnit
        {
            get
            {
                return baseMeasureUnit;
            }
            set
            {
                if (this.baseMeasureUnit != value)
                {
                    this.baseMeasureUnit = value;
                    this.OnPropertyChanged(o => this.BaseMeasureUnit);

                    // Whether the coefficients count as errors depends on BaseMeasureUnit, so
                    // bindings on them are told to re-read.
                    this.OnPropertyChanged(o => this.CoefficientA);
                    this.OnPropertyChanged(o => this.CoefficientB);
                }
            }
        }

        #endregion

        #region CoefficientA

        /// <summary>
        /// Коэффициент масштабирования
        /// </summary>
        public double? CoefficientA { get; set; }

        #endregion

        #region CoefficientB

        /// <summary>
        /// Смещение значения
        /// </summary>
        public double? CoefficientB { get; set; }

        #endregion

        #region IsNotHaveChilds

        /// <summary>
        /// У единицы измерения нет дочерних, можно удалять
        /// </summary>
        public bool IsNotHaveChilds { get; set; }

        #endregion

        /// <summary>
        /// .ctor
        /// </summary>
        public MeasureUnit()
        {
            IsNotHaveChilds = true;
            // The offset starts filled with 0. CoefficientA stays null and must be entered once a
            // saved base unit is chosen.
            CoefficientB = 0;
            Synonyms = new ObservableCollection<MeasureUnitSynonym>();
        }

        /// <summary>
        /// .ctor с установкой имени
        /// </summary>
        /// <param name="name"></param>
        public MeasureUnit(string name)
            : this()
        {
            this.Name = name;
        }

        #region Synonyms

        /// <summary>
        /// Синонимы
        /// </summary>
        public ObservableCollection<MeasureUnitSynonym> Synonyms { get; set; }

        #endregion

        #region Validation

        /// <summary>
        /// Провал проверки полей
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected override string GetPropertyError(string propertyName)
        {
            // An error from the base class takes precedence over the coefficient checks.
            string error = base.GetPropertyError(propertyName);
            if (!string.IsNullOrEmpty(error))
            {
                return error;
            }

            // With no base unit, or a base unit that IsNew, coefficients are not checked, so null
            // values pass.
            if (BaseMeasureUnit != null && !BaseMeasureUnit.IsNew)
            {
                // Example with a saved base unit: A null gives NeedToFillCoefficient, A 0 gives
                // CoefficientACannotBeZero, and A 2.5 passes.
                if (propertyName == ExpressionHelper.GetPropetyName(o => this.CoefficientA))
                {
                    if (!this.CoefficientA.HasValue)
                    {
                        return Localization.ValidationErrors.NeedToFillCoefficient;
                    }
                    else
                    {
                        if (this.CoefficientA.Value == 0)
                        {
                            return Localization.ValidationErrors.CoefficientACannotBeZero;
                        }
                    }
                }

                // B may be zero; only a missing value fails.
                if (propertyName == ExpressionHelper.GetPropetyName(o => this.CoefficientB))
                {
                    if (!this.CoefficientB.HasValue)
                    {
                        return Localization.ValidationErrors.NeedToFillCoefficient;
                    }
                }
            }

            // At this point the base result for this property was null or empty, so that result is
            // returned again.
            return base.GetPropertyError(propertyName);
        }

        #endregion
    }
}
