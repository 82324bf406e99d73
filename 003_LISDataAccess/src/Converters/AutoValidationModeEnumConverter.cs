/*
 * Passes the AutoValidationMode enum type to LocalizedEnumConverter, which supplies this library's
 * resource manager.
 */
using LISDataAccess.Enums;

namespace LISDataAccess.Converters
{
    public class AutoValidationModeEnumConverter : LocalizedEnumConverter
    {
        public AutoValidationModeEnumConverter() : base(typeof(AutoValidationMode))
        {
        }
    }
}
