using System;
using System.ComponentModel;
using System.Globalization;

namespace Utilities.Converters
{
    /// <summary>
    /// Base of converters that show a TEnum value by their own rule; TSelf is the converter itself.
    /// </summary>
    public abstract class BasicEnumConverter<TSelf, TEnum> : EnumConverter
        where TSelf : BasicEnumConverter<TSelf, TEnum>, new()
        where TEnum : struct, Enum
    {
        protected BasicEnumConverter() : base(typeof(TEnum))
        {
        }

        public abstract string ConvertToString(TEnum value);

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is TEnum)
                return ConvertToString((TEnum)value);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public static class EnumConverterExtensions
    {
        /// <summary>
        /// The value as shown by the TypeConverter its enum names.
        /// </summary>
        public static string StaticConvertToString(this Enum value)
        {
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToString(value);
        }
    }
}
