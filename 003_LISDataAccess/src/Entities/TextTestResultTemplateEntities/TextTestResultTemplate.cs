/*
 * A named text template for test results whose validation adds one rule to the base checks: the
 * template text must not be empty.
 */
using System.Linq.Expressions;
using LISDataAccess.Entities.Base;
using LISDataAccess.Localization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.TextTestResultTemplateEntities
{
    /// <summary>
    /// Шаблон текстового результата теста.
    /// </summary>
    public class TextTestResultTemplate: NameEntity, ITextTestResultTemplate
    {
        /// <summary>
        /// Значение.
        /// </summary>
        public string Value { get; set; }

        protected override string GetPropertyError(string propertyName)
        {
            var errMsg = base.GetPropertyError(propertyName);
            if (!string.IsNullOrEmpty(errMsg))
                return errMsg;

            // Base errors take precedence; only when Value is the property being checked does a
            // null or empty text yield the fill-in message, and an empty string return means
            // valid.
            if (propertyName == ExpressionHelper.GetPropetyName<object>(o => Value))
            {
                if (string.IsNullOrEmpty(Value))
                    return ValidationErrors.NeedToFillTextTRTTemplate;
            }
            return string.Empty;
        }
    }
}
