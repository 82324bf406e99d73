using LISDataAccess.Enums;
using System;
using System.ComponentModel;
using System.Globalization;
using LISDataAccess.Properties;

namespace LISDataAccess.Converters
{
    /// <summary>
    /// Converts an enum to another type
    /// </summary>
    public class DocumentTypeEnumConverter : TypeConverter
    {
        /// <summary>
        /// A shared instance, built once by the static constructor, so callers need not create a
        /// converter of their own.
        /// </summary>
        private static readonly DocumentTypeEnumConverter instance;

        static DocumentTypeEnumConverter()
        {
            instance = new DocumentTypeEnumConverter();
        }

        public static DocumentTypeEnumConverter Instance => instance;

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
            // Matching ignores case: the input is lowered, then compared with the enum name and
            // the two resource spellings for each type. A null value throws here, because ToLower
            // is called on it without a check.
            var valueString = ((string)value).ToLower();
            // Each type accepts three spellings: the enum member name, its main display text and
            // an alternative text.
            if (valueString == DocumentType.Passport.ToString().ToLower()
                || valueString == Resources.DocumentType_PassportText.ToLower()
                || valueString == Resources.DocumentType_PassportText1.ToLower())
            {
                return DocumentType.Passport;
            }
            if (valueString == DocumentType.BirthCertificate.ToString().ToLower()
                || valueString == Resources.DocumentType_BirthCertificate.ToLower()
                || valueString == Resources.DocumentType_BirthCertificate1.ToLower())
            {
                return DocumentType.BirthCertificate;
            }
            if (valueString == DocumentType.InternationalPassport.ToString().ToLower()
                || valueString == Resources.DocumentType_InternationalPassportText.ToLower()
                || valueString == Resources.DocumentType_InternationalPassportText1.ToLower())
            {
                return DocumentType.InternationalPassport;
            }
            if (valueString == DocumentType.DriverLicense.ToString().ToLower()
                || valueString == Resources.DocumentType_DriverLicenseText.ToLower()
                || valueString == Resources.DocumentType_DriverLicenseText1.ToLower())
            {
                return DocumentType.DriverLicense;
            }
            if (valueString == DocumentType.MilitaryCard.ToString().ToLower()
                || valueString == Resources.DocumentType_MilitaryCardText.ToLower()
                || valueString == Resources.DocumentType_MilitaryCardText1.ToLower())
            {
                return DocumentType.MilitaryCard;
            }
            if (valueString == DocumentType.Temporal.ToString().ToLower()
                || valueString == Resources.DocumentType_TemporalText.ToLower()
                || valueString == Resources.DocumentType_TemporalText1.ToLower())
            {
                return DocumentType.Temporal;
            }
            // Any text that matches none of the known spellings, including an empty string,
            // becomes Other. This means the Other display text also maps back to Other.
            return DocumentType.Other;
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
            // A null value gives an empty string rather than an exception. The destination type is
            // not checked, and the result is always a string.
            if (value == null)
            {
                return "";
            }
            switch ((DocumentType)value)
            {
                case DocumentType.Passport:
                    return LISDataAccess.Properties.Resources.DocumentType_PassportText;
                case DocumentType.InternationalPassport:
                    return LISDataAccess.Properties.Resources.DocumentType_InternationalPassportText;
                case DocumentType.BirthCertificate:
                    return LISDataAccess.Properties.Resources.DocumentType_BirthCertificate;
                case DocumentType.DriverLicense:
                    return LISDataAccess.Properties.Resources.DocumentType_DriverLicenseText;
                case DocumentType.MilitaryCard:
                    return LISDataAccess.Properties.Resources.DocumentType_MilitaryCardText;
                case DocumentType.Temporal:
                    return LISDataAccess.Properties.Resources.DocumentType_TemporalText;
                case DocumentType.Other:
                    return LISDataAccess.Properties.Resources.DocumentType_OtherText;
                // Values that are not defined members of DocumentType also display as an empty
                // string.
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
            // Only strings can be converted from; ConvertFrom casts its value to string without
            // checking.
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
            // Only strings can be produced; ConvertTo always returns display text whatever
            // destination type is asked for.
            return destinationType == typeof(string);
        }
    }
}
