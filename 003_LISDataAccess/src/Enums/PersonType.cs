/*
 * Person kinds Common (0) and Doctor (1), converted by LocalizedEnumConverter.
 */
using System.ComponentModel;
using LISDataAccess.Converters;

namespace LISDataAccess.Enums
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PersonType
    {
        Common,
        Doctor
    }
}
