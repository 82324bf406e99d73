/*
 * Holds one date-time test result as a nullable double, checked against the limits of its
 * DateTimeResultType. When a method-test limit value is attached, each ResultValue change
 * re-derives the MethodTestLowLimit and MethodTestHighLimit flags. DisplayValue can then show the
 * exceeded method limit with a "<" or ">" prefix instead of the raw value. Comments, files and
 * their counts are kept in a TestResultWrapper built over this instance.
 */
using System;
using System.Collections.ObjectModel;
using Utilities.Helpers;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Enums;
using LISDataAccess.Localization;
using System.Linq.Expressions;

namespace LISDataAccess.Entities.ResultTypeEntities.DateTime
{
    public class DateTimeTestResultTypeValue : ResultTypeValueBase<double?, DateTimeResultType>, ITestResultTypeValue
    {
        private readonly TestResultWrapper extender;

        /// <summary>
        /// The formatted type limits are captured once in the constructor from Module and
        /// Data.Mask, for use in error messages.
        /// </summary>
        private string DisplayLowLimitValue { get; set; }

        private string DisplayHighLimitValue { get; set; }

        public override string DisplayValue
        {
            get
            {
                // Without a module nothing can be formatted, so null is returned.
                if (Module == null)
                {
                    return null;
                }
                if (IsFilled && IsValid && Flags.Has(TestResultFlags.MethodTestLowLimit | TestResultFlags.MethodTestHighLimit) && MethodTestLimitValue != null) 
                {
                    if (Flags.Has(TestResultFlags.MethodTestLowLimit))
                    {
                        // Shows the method low limit instead of the value. With method limits 10
                        // to 50, the text is "< " followed by 10 formatted with the mask.
                        return "< " + Module.ConvertToDisplayValue(MethodTestLimitValue.LowResultValue, Data.Mask); 
                    }
                    else if (Flags.Has(TestResultFlags.MethodTestHighLimit))
                    {
                        return "> " + Module.ConvertToDisplayValue(MethodTestLimitValue.HighResultValue, Data.Mask);
                    }
                }
                // Normal case: the stored value formatted with the type's mask.
                return Module.ConvertToDisplayValue(ResultValue, Data.Mask);
            }
        }

        /// <summary>
        /// Module is used here to format the display limits, so it must already be set when the
        /// base constructor returns.
        /// </summary>
        public DateTimeTestResultTypeValue(long id, long idEntity, string name, double? value, DateTimeResultType data, TestResultFlags flags) : base(id, idEntity, name, value, data)
        {
            extender = new TestResultWrapper(this);
            DisplayLowLimitValue = Module.ConvertToDisplayValue(Data.LowLimitValue, Data.Mask);
            DisplayHighLimitValue = Module.ConvertToDisplayValue(Data.HighLimitValue, Data.Mask);
            Flags = flags;
        }

        /// <summary>
        /// Only ResultValue is checked, and only when it is filled. The low bound is tested before
        /// the high one, and the first failure is returned.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == ExpressionHelper.GetPropetyName(o => ResultValue))
            {
                if (IsFilled)
                {
                    // long.MinValue and long.MaxValue work as "no limit" markers, and a null
                    // limit also means no limit.
                    if (Data.LowLimitValue.HasValue && Data.LowLimitValue.Value != long.MinValue)
                    {
                        // Example: a low limit of 100 and a value of 90 return the
                        // greater-or-equal error, with 90 and 100 formatted by the mask.
                        if (ResultValue < Data.LowLimitValue.Value)
                        {
                            return string.Format(ValidationErrors.ValueShouldBeGreaterOrEqualThan
                                , Module.ConvertToDisplayValue(ResultValue, Data.Mask)
                                , DisplayLowLimitValue);
                        }
                    }
                    if (Data.HighLimitValue.HasValue && Data.HighLimitValue.Value != long.MaxValue)
                    {
                        if (ResultValue > Data.HighLimitValue.Value)
                        {
                            return string.Format(ValidationErrors.ValueShouldBeLessOrEqualThan
                                , Module.ConvertToDisplayValue(ResultValue, Data.Mask)
                                , DisplayHighLimitValue);
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Runs for every property notification, but only ResultValue changes touch the flags. It
        /// updates them before the base call, so listeners see the new flags.
        /// </summary>
        protected override void OnPropertyChanged(Expression<Func<object, object>> property)
        {
            if (ExpressionHelper.GetPropetyName(property) == ExpressionHelper.GetPropetyName(o => ResultValue))
            {
                if (MethodTestLimitValue != null)
                {
                    // The low check wins, and at most one of the two flags is left set. Example:
                    // with method limits 10 to 50, a value of 5 sets the low flag, 60 sets the
                    // high flag, and 30 or an empty value clears both.
                    if (IsFilled && MethodTestLimitValue.LowResultValue != null && ResultValue < MethodTestLimitValue.LowResultValue)
                    {
                        Flags |= TestResultFlags.MethodTestLowLimit;
                        Flags &= ~TestResultFlags.MethodTestHighLimit;
                    }
                    else if (IsFilled && MethodTestLimitValue.HighResultValue != null && ResultValue > MethodTestLimitValue.HighResultValue)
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


        #region Implementation of ITestResultTypeValue

        public int CommentsCount
        {
            get
            {
                return extender.CommentsCount;
            }
            set
            {
                extender.CommentsCount = value;
            }
        }

        public int FilesCount
        {
            get
            {
                return extender.FilesCount;
            }
            set
            {
                extender.FilesCount = value;
            }
        }

        public ObservableCollection<Comment> Comments
        {
            get
            {
                return extender.Comments;
            }
            set
            {
                extender.Comments = value;
            }
        }

        public ObservableCollection<Resource> AttachedFiles
        {
            get
            {
                return extender.AttachedFiles;
            }
            set
            {
                extender.AttachedFiles = value;
            }
        }
        /// <summary>
        /// A date-time result has no measure unit.
        /// </summary>
        public string MeasureUnit => null;
        #endregion
    }
}
