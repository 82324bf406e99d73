/*
 * Titre test result value with its result flags, whose display and flags follow the method test
 * limits when these are present. Whenever ResultValue changes, the overridden OnPropertyChanged
 * sets at most one of the MethodTestLowLimit and MethodTestHighLimit flags by comparing the result
 * with those limits, then passes the notification on. DisplayValue then shows "<" or ">" with the
 * limit in place of the number. Validation checks the result against the type's limits.
 */
using System;
using System.Linq.Expressions;
using Utilities.Helpers;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Enums;
using LISDataAccess.Localization;

namespace LISDataAccess.Entities.ResultTypeEntities.Titre
{
    public class TitreTestResultTypeValue : ResultTypeValueBase<double?, TitreResultType>, ITestResultTypeValue
    {
        #region Private fields
        /// <summary>
        /// Holds the comments and attached files; every ICommentable and IAttachable member below
        /// reads and writes through it.
        /// </summary>
        private readonly TestResultWrapper extender;
        #endregion

        #region Construction
        public TitreTestResultTypeValue(long id, long idEntity, string name, double? value, TitreResultType data, TestResultFlags flags)
            : base(id, idEntity, name, value, data)
        {
            extender = new TestResultWrapper(this);
            Flags = flags;
        }
        #endregion


        #region Display Value
        public override string DisplayValue
        {
            get
            {
                // Without a module nothing can be formatted, so the display value is null.
                if (Module == null)
                {
                    return null;
                }
                if (IsFilled && IsValid && Flags.Has(TestResultFlags.MethodTestLowLimit | TestResultFlags.MethodTestHighLimit) && MethodTestLimitValue != null)
                {
                    // The low flag is checked first; the flag update below never leaves both set.
                    // Example: method test low limit 1 and result 0.5 show "<" followed by the
                    // formatted 1.
                    if (Flags.Has(TestResultFlags.MethodTestLowLimit))
                    {
                        return "< " + Module.ConvertToDisplayValue(MethodTestLimitValue.LowResultValue);
                    }
                    if (Flags.Has(TestResultFlags.MethodTestHighLimit))
                    {
                        return "> " + Module.ConvertToDisplayValue(MethodTestLimitValue.HighResultValue);
                    }
                }
                // Any other case, including an invalid or empty result, uses the base display.
                return base.DisplayValue;
            }
        }
        #endregion

        #region Validation

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == ExpressionHelper.GetPropetyName<object>(o => ResultValue))
            {
                // An empty result passes; only a filled result is compared with the limits.
                if (IsFilled)
                {
                    // These checks treat long.MinValue and long.MaxValue as "no limit". A limit
                    // without a value leaves that side open.
                    if (Data.LowLimitValue.HasValue && Data.LowLimitValue.Value != long.MinValue)
                    {
                        // Example: low limit 2 and result 1 gives the greater-or-equal message
                        // with 1 and 2 formatted by the module.
                        if (ResultValue.Value < Data.LowLimitValue.Value)
                        {
                            return string.Format(ValidationErrors.ValueShouldBeGreaterOrEqualThan,
                                                 Module.ConvertToDisplayValue(ResultValue),
                                                 Module.ConvertToDisplayValue(Data.LowLimitValue));
                        }
                    }
                    if (Data.HighLimitValue.HasValue && Data.HighLimitValue.Value != long.MaxValue)
                    {
                        if (ResultValue.Value > Data.HighLimitValue.Value)
                        {
                            return string.Format(ValidationErrors.ValueShouldBeLessOrEqualThan,
                                                 Module.ConvertToDisplayValue(ResultValue),
                                                 Module.ConvertToDisplayValue(Data.HighLimitValue));
                        }
                    }
                }
            }
            return string.Empty;
        }
        protected override void OnPropertyChanged(Expression<Func<object, object>> property)
        {
            // Flags are updated only for ResultValue changes and only when method test limits
            // exist.
            if (ExpressionHelper.GetPropetyName(property) == ExpressionHelper.GetPropetyName<object>(o => ResultValue) && MethodTestLimitValue != null)
            {
                // Example with method test limits 1 and 100: result 0.5 sets the low flag, 150
                // sets the high flag, and 50 or an empty result clears both. Setting one flag
                // clears the other.
                if (IsFilled && MethodTestLimitValue.LowResultValue.HasValue &&
                    ResultValue.Value < MethodTestLimitValue.LowResultValue.Value)
                {
                    Flags = Flags | TestResultFlags.MethodTestLowLimit;
                    Flags = Flags & ~TestResultFlags.MethodTestHighLimit;
                }
                else if (IsFilled && MethodTestLimitValue.HighResultValue.HasValue &&
                         ResultValue.Value > MethodTestLimitValue.HighResultValue.Value)
                {
                    Flags = Flags | TestResultFlags.MethodTestHighLimit;
                    Flags = Flags & ~TestResultFlags.MethodTestLowLimit;
                }
                else
                {
                    Flags = Flags & ~TestResultFlags.MethodTestLowLimit;
                    Flags = Flags & ~TestResultFlags.MethodTestHighLimit;
                }
            }
            // The flags are updated before the base notification, so anything reacting to the new
            // result already sees them.
            base.OnPropertyChanged(property);
        }
        #endregion

        #region ICommentable & IAttachable

        public int CommentsCount
        {
            get { return extender.CommentsCount; }
            set { extender.CommentsCount = value; }
        }

        public int FilesCount
        {
            get { return extender.FilesCount; }
            set { extender.FilesCount = value; }
        }

        public System.Collections.ObjectModel.ObservableCollection<Comment> Comments
        {
            get { return extender.Comments; }
            set { extender.Comments = value; }
        }

        public System.Collections.ObjectModel.ObservableCollection<Resource> AttachedFiles
        {
            get { return extender.AttachedFiles; }
            set { extender.AttachedFiles = value; }
        }

        #endregion

        #region IMeasureUnit

        public string MeasureUnit
        {
            // Titre results have no measure unit, so this is always null.
            get { return null; }
        }

        #endregion
    }
}
