/*
 * Binds ResourceEnumConverter to this assembly's resource manager; DeviceAddressType and
 * DeviceWorkMode use it as their type converter.
 */
using System;
using Utilities.Converters;

namespace DriversBase
{
    public class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type type) : base(type, Resources.ResourceManager)
        {
            
        }
    }
}
