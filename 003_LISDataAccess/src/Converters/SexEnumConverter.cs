using LISDataAccess.Enums;
using LISDataAccess.Properties;
using System;
using System.ComponentModel;
using System.Globalization;

namespace LISDataAccess.Converters
{
    /// <summary>
    /// Converts an enum to another type
    /// </summary>
    public class SexEnumConverter : TypeConverter
    {
        /// <summary>
        /// A single shared instance, created by the static constructor.
        /// </summary>
        private static readonly SexEnumConverter instance;

        static SexEnumConverter()
        {
            instance = new SexEnumConverter();
        }

        public static SexEnumConverter Instance => instance;

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <returns>
        /// The converted value.    
        /// </returns>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <exception cref="T:System.NotSupportedException">The conversion cannot be performed.</exception>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Dots become spaces and the result is trimmed, so abbreviated input with a trailing
            // dot still matches the short forms. For example, a short form followed by "." lowers
            // to the short form plus a space, and Trim removes that space.
            var valueString = ((string)value).ToLower().Replace(".", " ").Trim();
            // Each sex accepts four spellings: the enum name, the full display text and two short
            // resource forms.
            if (valueString == Sex.Male.ToString().ToLower()
                || valueString == LISDataAccess.Properties.Resources.Sex_MaleText.ToLower()
                || valueString == LISDataAccess.Properties.Resources.Sex_MaleShort.ToLower()
                || valueString == LISDataAccess.Properties.Resources.Sex_MaleShort2.ToLower())
            {
                return Sex.Male;
            }
            if (valueString == Sex.Female.ToString().ToLower()
                || valueString == LISDataAccess.Properties.Resources.Sex_FemaleText.ToLower()
                || valueString == LISDataAccess.Properties.Resources.Sex_FemaleShort.ToLower()
                || valueString == LISDataAccess.Properties.Resources.Sex_FemaleShort2.ToLower())
            {
                return Sex.Female;
            }
            // Input that matches none of the spellings falls back to Undefined instead of
            // throwing.
            return Sex.Undefined;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <returns>
        /// The converted value.
        /// </returns>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the <paramref name="value"/> parameter to.</param>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="destinationType"/> parameter is null.</exception>
        /// <exception cref="T:System.NotSupportedException">The conversion cannot be performed.</exception>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // This method has no null check, unlike the document-type converter, so unboxing a
            // null value throws. Undefined and any unknown value display as an empty string.
            switch ((Sex)value)
            {
                case Sex.Male:
                    return Resources.Sex_MaleText;
                case Sex.Female:
                    return Resources.Sex_FemaleText;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param><param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are accepted as input, which matches the unchecked string cast in
            // ConvertFrom.
            return sourceType == typeof(string);
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param><param name="destinationType">A <see cref="T:System.Type"/> that represents the type you want to convert to.</param>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Output is always display text, whatever destination type is requested.
            return destinationType == typeof(string);
        }
    }
}
