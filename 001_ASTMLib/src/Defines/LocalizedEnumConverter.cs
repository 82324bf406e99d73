/*
 * An enum type converter that takes its display names from this library's resource table.
 */
using System;
using Utilities.Converters;

namespace AstmLib.Defines
{
    public class LocalizedEnumConverter: ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type type) : base(type, ASTMLib.Properties.Resource.ResourceManager)
        {
        }
    }
}
