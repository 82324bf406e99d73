/*
 * Four auto-validation choices, ranging from accepting all to doing nothing; AcceptAll is 0, the
 * default.
 */
using System.ComponentModel;
using LISDataAccess.Converters;

namespace LISDataAccess.Enums
{
	[TypeConverter(typeof(AutoValidationModeEnumConverter))]
	public enum AutoValidationMode
	{
		AcceptAll,
		AcceptByTestRefValueAndAcceptOthers,
		AcceptByTestRefValueAndNotAcceptOthers,
		DoNothing
	}
}
