/*
 * Builds a case-insensitive string test on a record property: starts-with, ends-with, contains or
 * equality, with null property values never matching. The three-argument constructor can pick the
 * mode from percent signs around the property name and strips them before the property is used.
 * GetFilterExpressionBody lowercases both sides and puts a null check first. The converter parses
 * mode names and shows localized labels.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace DataAccessBase.DataFilters
{
    [TypeConverter(typeof(TextFilterModeEnumConverter))]
    public enum TextFilterMode
    {
        StartsWith,
        EndsWith,
        Contains,
        Equal,
        /// <summary>
        /// Not a comparison of its own; the three-argument constructor resolves it from percent
        /// signs.
        /// </summary>
        Auto
    }

    public class TextFilterModeEnumConverter : TypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return Enum.Parse(typeof(TextFilterMode), (string)value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            switch ((TextFilterMode)value)
            {
                case TextFilterMode.StartsWith: return Resource.TextFilterMode_StartsWith;
                case TextFilterMode.EndsWith: return Resource.TextFilterMode_EndsWith;
                case TextFilterMode.Contains: return Resource.TextFilterMode_Contains;
                case TextFilterMode.Equal: return Resource.TextFilterMode_Equal;
                // Auto, and any value outside the enum, shows as an empty label.
                default: return "";
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }
    }

    /// <summary>
    /// Предоставляет возможность текстового поиска. Вернет True для тех, для которых свойство, указанное в <see cref="IFilterValue.PropertyName"/>,
    /// удовлетворяет в соответсвтии с <see cref="TextFilterMode"/> тексту <see cref="Text"/>
    /// </summary>
    public class TextFilterValue : BasicFilterValue
    {
        /// <summary>
        /// Leaves PropertyName unset and keeps the mode as given, so Auto passed here later acts as
        /// Equal.
        /// </summary>
        public TextFilterValue(string text, TextFilterMode mode)
        {
            Text = text;
            Mode = mode;
        }

        public TextFilterValue(string text, TextFilterMode mode, string property)
        {
            PropertyName = property;
            Text = text;
            // PropertyName is assigned before Mode because GetAutoFilterMode reads and rewrites
            // it; a percent sign anywhere in the name triggers auto mode even when another mode
            // was passed.
            Mode = mode == TextFilterMode.Auto || (PropertyName != null && PropertyName.Contains("%"))
                ? GetAutoFilterMode()
                : mode;
        }

        /// <summary>
        /// Определить режим фильтра по символам %
        /// </summary>
        private TextFilterMode GetAutoFilterMode()
        {
            var startsWith = PropertyName.StartsWith("%");
            var endsWith   = PropertyName.EndsWith("%");

            // With no percent at either end the result is Equal and the name is left unchanged, so
            // "Na%me" stays as it is.
            if (!startsWith && !endsWith)
            {
                return TextFilterMode.Equal;
            }

            // Removes every percent sign, inner ones too: "%Na%me%" becomes "Name" with Contains.
            PropertyName = PropertyName.Replace("%", "");
            
            if (startsWith && endsWith)
            {
                return TextFilterMode.Contains;
            }
            else if (!startsWith)
            {
                // Reached only with a trailing percent: "Name%" means values starting with the
                // text, and a leading-only percent falls through to EndsWith.
                return TextFilterMode.StartsWith;
            }

            return TextFilterMode.EndsWith;
        }

        public string Text { get; set; }

        public TextFilterMode Mode { get; private set; }

        public override bool Equals(object obj)
        {
            var filter = obj as TextFilterValue;

            if (filter == null) return false;

            // PropertyName takes no part, so filters on different properties with the same text
            // and mode compare equal.
            return this.Text == filter.Text && this.Mode == filter.Mode;
        }

        public override int GetHashCode()
        {
            // A null Text hashes like an empty string whatever the Mode, which stays consistent
            // with Equals.
            return (this.Text == null ? string.Empty : Mode.ToString() + this.Text).GetHashCode();
        }

        public override Expression GetFilterExpressionBody(ParameterExpression parameter)
        {
            //// если null сброс фильтра
            if (Text == null) return null;

            string text2filter = Text.ToLower();

            var property = Expression.Property(parameter, PropertyName);
            var property2lowercase = Expression.Call(property, typeof(string).GetMethod("ToLower", new Type[] { }));

            Expression leftSide;
            MethodInfo containsMethod;

            switch (Mode)
            {
                case TextFilterMode.StartsWith:
                    containsMethod = typeof(string).GetMethod("StartsWith", new Type[] { typeof(string) });
                    leftSide = Expression.Call(property2lowercase, containsMethod, Expression.Constant(text2filter));
                    break;

                case TextFilterMode.EndsWith:
                    containsMethod = typeof(string).GetMethod("EndsWith", new Type[] { typeof(string) });
                    leftSide = Expression.Call(property2lowercase, containsMethod, Expression.Constant(text2filter));
                    break;

                case TextFilterMode.Contains:
                    containsMethod = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
                    leftSide = Expression.Call(property2lowercase, containsMethod, Expression.Constant(text2filter));
                    break;

                default: //Equal
                    // Covers Equal and an unresolved Auto.
                    leftSide = Expression.Equal(property2lowercase, Expression.Constant(text2filter));
                    break;
            }

            // The null check comes first so AndAlso skips ToLower on a null value; Text "AbC" with
            // Contains gives x.Prop != null && x.Prop.ToLower().Contains("abc").
            return Expression.AndAlso(Expression.NotEqual(property, Expression.Constant(null)), leftSide);
        }
    }
}
