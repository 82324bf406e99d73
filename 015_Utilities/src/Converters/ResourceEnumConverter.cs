/*
 * Turns enum values into display text taken from a ResourceManager, and text back into values.
 * GetText builds each key from the enum type name and the value's name and falls back to that
 * name. ConvertTo uses GetText for single values. For a Flags enum whose value has no name of its
 * own, it joins the texts of the nonzero members contained in the value. ConvertFrom matches each
 * comma-separated part against every member's text and ORs the matched numbers. Unmatched text and
 * non-string input or output go to EnumConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace Utilities.Converters
{
    /// <summary>
    /// Shows enum values by their resource text, key "{EnumType}_{Value}" (the value's name where the
    /// resources have none), and reads them back from that text. A combination of flags is shown
    /// as its texts joined by ", ".
    /// </summary>
    public class ResourceEnumConverter : EnumConverter
    {
        private readonly ResourceManager _resourceManager;

        public ResourceEnumConverter(Type type, ResourceManager resourceManager) : base(type)
        {
            _resourceManager = resourceManager;
        }

        private bool IsFlags
        {
            get { return EnumType.IsDefined(typeof(FlagsAttribute), false); }
        }

        private string GetText(CultureInfo culture, object value)
        {
            // Enum.GetName gives null for a value that is not exactly one member, such as an
            // undefined number, so ToString is used instead.
            var name = Enum.GetName(EnumType, value) ?? value.ToString();
            // For enum Color and value Red the key is "Color_Red"; when the resources have no such
            // string, the name itself is shown.
            return _resourceManager.GetString(EnumType.Name + "_" + name, culture) ?? name;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string) || value == null || !EnumType.IsInstanceOfType(value))
                return base.ConvertTo(context, culture, value, destinationType);
            if (IsFlags && Enum.GetName(EnumType, value) == null)
            {
                // A member counts when all of its bits are in the value. Zero members are left out
                // because they would match any value. With Read = 1, Write = 2 and value 3, both
                // texts are joined.
                var bits = Convert.ToInt64(value);
                var parts = Enum.GetValues(EnumType).Cast<object>()
                    .Where(v => Convert.ToInt64(v) != 0 && (bits & Convert.ToInt64(v)) == Convert.ToInt64(v))
                    .Select(v => GetText(culture, v)).ToList();
                if (parts.Count > 0)
                    return string.Join(", ", parts);
            }
            return GetText(culture, value);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            long result = 0;
            foreach (var part in IsFlags ? text.Split(',').Select(p => p.Trim()) : new[] { text })
            {
                // The part is compared exactly, in the same culture, with each member's text, and
                // the first member giving that text is taken.
                var match = Enum.GetValues(EnumType).Cast<object>().FirstOrDefault(v => GetText(culture, v) == part);
                if (match == null)
                    return base.ConvertFrom(context, culture, value);
                result |= Convert.ToInt64(match);
            }
            return Enum.ToObject(EnumType, result);
        }
    }
}
