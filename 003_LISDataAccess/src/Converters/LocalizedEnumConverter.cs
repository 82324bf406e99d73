/*
 * Hands any enum type to ResourceEnumConverter together with Resources.ResourceManager, so a
 * subclass only has to name its enum.
 */
using System;
using LISDataAccess.Properties;
using Utilities.Converters;

namespace LISDataAccess.Converters
{
    public class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type type) : base(type, Resources.ResourceManager)
        {
        }
    }
}
