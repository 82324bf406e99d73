/*
 * Extends a numeric result with test-result data: flags, method-test limits, comments and attached
 * files. When ResultValue changes, the OnPropertyChanged override sets or clears the
 * MethodTestLowLimit and MethodTestHighLimit flags by comparing the result with
 * MethodTestLimitValue. DisplayValue reads those flags to show either the limit with a "<" or ">"
 * prefix or the result in the base unit. Comment and file members are forwarded to a
 * TestResultWrapper, and saving or restoring the original value also saves or restores the flags.
 */
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Enums;
using System;
using System.Collections.ObjectModel;
using LISDataAccess.Entities.MeasureUnitEntities;
using LISDataAccess.Helpers;
using LISDataAccess.Localization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Numeric
{
    public class NumericTestResultTypeValue : NumericResultTypeValue, ITestResultTypeValue
    {
        /// <summary>
        /// Holds the comment and file data that the interface members below forward to.
        /// </summary>
        private readonly TestResultWrapper _extender;
        #region Свойство DisplayValue

        public override string DisplayValue
        {
            get
            {
                // Without a module no text can be formatted, so null is returned rather than the
                // base text.
                if (Module == null)
                {
                    return null;
                }

                if (IsFilled && IsValid)
                {
                    NumericValue displayValue = null;
                    byte test = 1;// 0 - низкий предел, 1 - основное значение, 2 - высокий предел
                    //если тест в нестандартном диапазоне - отображаем граничную величину
                    if (Flags.Has(TestResultFlags.MethodTestLowLimit))
                    {
                        test = 0;
                        if (MethodTestLimitValue != null)
                        {
                            displayValue = MethodTestLimitValue.LowResultValue;
                        }
                    }
                    else if (Flags.Has(TestResultFlags.MethodTestHighLimit))
                    {
                        test = 2;
                        if (MethodTestLimitValue != null)
                        {
                            displayValue = MethodTestLimitValue.HighResultValue;
                        }
                    }
                    // Reached when no limit flag is set, or when a flag is set but
                    // MethodTestLimitValue is null. The result is then shown in the base unit, and
                    // a set flag still adds its prefix.
                    if (displayValue == null)
                    {
                        if (!Equals(ResultValue.MeasureUnit, Data.BasicMeasureUnit))
                        {
                            displayValue = Converter.ConvertToNumericValue(ResultValue, Data.BasicMeasureUnit);
                        }
                        else
                        {
                            displayValue = ResultValue;
                        }
                    }
                    if (displayValue != null)
                    {
                        // For example, with MethodTestLowLimit set the text is "<" followed by the
                        // module's display text of the low limit value. With no flag there is no
                        // prefix.
                        return $"{(test == 1 ? "" : test == 0 ? "<" : ">")}{Module.ConvertToDisplayValue(displayValue)}";
                    }
                }

                // Results that are unfilled or invalid fall back to the base display text.
                return base.DisplayValue;
            }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="NumericTestResultTypeValue"/>.
        /// </summary>
        /// <param name="id">Идентификатор значения результата с типом "числовой".</param>
        /// <param name="idEntity">Идентификатор сущности.</param>
        /// <param name="name">Имя сущности.</param>
        /// <param name="value">Значение результата теста.</param>
        /// <param name="data">Описательная характеристика типа результата с описательной "числовой".</param>
        /// <param name="flags">Флаги результата теста.</param>
        public NumericTestResultTypeValue(long id, long idEntity, string name, NumericValue value, NumericResultType data, TestResultFlags flags)
            : base(id, idEntity, name, value, data)
        {
            _extender = new TestResultWrapper(this);
            Flags = flags;
        }

        #endregion

        protected override void OnPropertyChanged(System.Linq.Expressions.Expression<Func<object, object>> property)
        {
            // Flags are recomputed on each ResultValue change before the base raises the
            // notification, and only when MethodTestLimitValue is set; otherwise they are left as
            // they are.
            if (ExpressionHelper.GetPropetyName(property) == ExpressionHelper.GetPropetyName(o => ResultValue))
            {
                if (MethodTestLimitValue != null)
                {
                    if (IsFilled && MethodTestLimitValue.LowResultValue.IsValueCompleted &&
                        Converter.IsLess(ResultValue, MethodTestLimitValue.LowResultValue))
                    {
                        // The low limit is checked first, and the two flags exclude each other:
                        // setting one clears the other. A result within both limits, or an
                        // unfilled one, clears both.
                        Flags |= TestResultFlags.MethodTestLowLimit;
                        Flags &= ~TestResultFlags.MethodTestHighLimit;
                    }
                    else if (IsFilled && MethodTestLimitValue.HighResultValue.IsValueCompleted &&
                             Converter.IsGreater(ResultValue, MethodTestLimitValue.HighResultValue))
                    {
                        Flags |= TestResultFlags.MethodTestHighLimit;
                        Flags &= ~TestResultFlags.MethodTestLowLimit;
                    }
                    else
                    {
                        Flags &= ~TestResultFlags.MethodTestLowLimit;
                        Flags &= ~TestResultFlags.MethodTestHighLimit;
                    }
                }
            }
            base.OnPropertyChanged(property);
        }

        public override void SaveOriginalValue()
        {
            base.SaveOriginalValue();
            //Сохраняем дефолтный флаг
            DefaultFlags = Flags;
        }

        public override void RestoreOriginalValue()
        {
            base.RestoreOriginalValue();
            // The saved flags are assigned after the value is restored, so they stay even if the
            // value change recomputed them. DisplayValue is re-raised because it depends on the
            // flags.
            Flags = DefaultFlags;
            OnPropertyChanged(o => DisplayValue);
        }

        #region Члены ITestResult
        /// <summary>
        /// Получает или задает mCount для результата теста
        /// </summary>
        public int CommentsCount { get { return _extender.CommentsCount; } set { _extender.CommentsCount = value; } }
        /// <summary>
        /// Получает или задает fCount для результата теста
        /// </summary>
        public int FilesCount { get { return _extender.FilesCount; } set { _extender.FilesCount = value; } }
        /// <summary>
        /// Получает или задает комментарии
        /// </summary>
        public ObservableCollection<Comment> Comments { get { return _extender.Comments; } set { _extender.Comments = value; } }
        /// <summary>
        /// Получает или задает прикрепленные файлы
        /// </summary>
        public ObservableCollection<Resource> AttachedFiles { get { return _extender.AttachedFiles; } set { _extender.AttachedFiles = value; } }
        /// <summary>
        /// Получает единицу измерения результата теста
        /// </summary>
        public string MeasureUnit => Data.BasicMeasureUnit?.Name;

        /// <summary>
        /// Получает или задает методические флаги результата
        /// </summary>
        public MethodTestFlags MethodTestFlags { get; set; }
        #endregion
    }
}
