/*
 * Print state: NotPrinted is 0 and All is 1; the enum has no Flags attribute.
 */
using System.ComponentModel;
using LISDataAccess.Converters;

namespace LISDataAccess.Enums
{
	[TypeConverter(typeof(LocalizedEnumConverter))]
	public enum PrintedState
    {
		NotPrinted = 0x0000,
	    All = 0x0001
    }
}
