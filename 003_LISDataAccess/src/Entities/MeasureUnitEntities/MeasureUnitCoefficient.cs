/*
 * Conversion coefficients of a unit relative to a base unit identified by IdBaseMeasureUnit. Each
 * coefficient setter raises notifications for the coefficient and for IsFilled, because IsFilled
 * is computed from both. Unlike MeasureUnit, the coefficient checks here apply unconditionally,
 * and the base class validation is not consulted. The constructor sets the offset to 0, so only
 * the scale must be entered.
 */
using LISDataAccess.Entities.Base;
using Utilities.Helpers;

namespace LISDataAccess.Entities.MeasureUnitEntities
{
    /// <summary>
    /// Коэффициент пересчета единицы измерения
    /// </summary>
    public class MeasureUnitCoefficient : NameEntity, IMeasureUnitName, IMeasureUnitCoefficients
    {
        #region IMeasureUnitName

        /// <summary>
        /// Название, генерируемое системой
        /// </summary>
        public string SystemName { get; set; }

        #endregion

        #region IdBaseMeasureUnit

        /// <summary>
        /// ИД базовой единицы измерения
        /// </summary>
        public long? IdBaseMeasureUnit { get; set; }

        #endregion

        #region CoefficientA

        private double? coefficientA;
        /// <summary>
        /// Коэффициент масштабирования
        /// </summary>
        public double? CoefficientA
        {
            get
            {
                return coefficientA;
            }
            set
            {
                // Nullable comparison treats null versus 0 as a change, so clearing or setting a
                // value always notifies.
                if (this.coefficientA != value)
                {
                    this.coefficientA = value;
                    this.OnPropertyChanged(o => this.CoefficientA);
                    // IsFilled has no setter or backing field, so it must be announced whenever an
                    // input changes.
                    this.OnPropertyChanged(o => this.IsFilled);
                }
            }
        }

        #endregion

        #region CoefficientB

        private double? coefficientB;
        /// <summary>
        /// Смещение значения
        /// </summary>
        public double? CoefficientB
        {
            get
            {
                return coefficientB;
            }
            set
            {
                if (this.coefficientB != value)
                {
                    this.coefficientB = value;
                    this.OnPropertyChanged(o => this.CoefficientB);
                    this.OnPropertyChanged(o => this.IsFilled);
                }
            }
        }

        #endregion

        #region IsFilled

        /// <summary>
        /// Заполнены все коэффициенты пересчета
        /// </summary>
        public bool IsFilled
        {
            get
            {
                // Example: A=2, B=0 gives true; A=0, B=5 gives false; A=null gives false. This is
                // true exactly when neither coefficient reports an error in GetPropertyError.
                return this.CoefficientA.HasValue && this.CoefficientB.HasValue && this.CoefficientA.Value != 0;
            }
        }

        #endregion

        /// <summary>
        /// .ctor
        /// </summary>
        public MeasureUnitCoefficient()
        {
            // The assignment goes through the setter, so notifications for CoefficientB and
            // IsFilled are already raised during construction.
            this.CoefficientB = 0;
        }

        #region Validations

        /// <summary>
        /// Провал проверки полей
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected override string GetPropertyError(string propertyName)
        {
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

            if (propertyName == ExpressionHelper.GetPropetyName(o => this.CoefficientB))
            {
                if (!this.CoefficientB.HasValue)
                {
                    return Localization.ValidationErrors.NeedToFillCoefficient;
                }
            }

            // Any other property name, and coefficients that pass their checks, report no error.
            return string.Empty;
        }

        #endregion

        #region ConfirmRemoveQuestion

        /// <summary>
        /// Вопрос при удалении сущности
        /// </summary>
        public override string ConfirmRemoveQuestion
        {
            // The confirmation text comes from localized resources.
            get { return Localization.EntitiesResources.MeasureUnitCoefficientRemoveQuestion; }
        }

        #endregion
    }
}
