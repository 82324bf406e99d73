/*
 * Termination record position; TerminationCode is stored at fields[1].
 */
using System.ComponentModel;

namespace AstmLib.Records
{
	[TypeConverter(typeof(Defines.LocalizedEnumConverter))]
	public enum AstmTerminationRecordFields
    {

        TerminationCode = 0

    }
}
