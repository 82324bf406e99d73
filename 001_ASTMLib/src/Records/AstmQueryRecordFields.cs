/*
 * Query record positions; value n is stored at fields[n + 1], so StartingRangeId sits right after
 * the sequence number.
 */
using System.ComponentModel;

namespace AstmLib.Records
{
	[TypeConverter(typeof(Defines.LocalizedEnumConverter))]
	public enum AstmQueryRecordFields
    {

        StartingRangeId = 0,
        EndingRangeId,
        UniversalTestId,
        RequestTimeLimits,
        BeginningRequestResults,
        EndingRequestResults,
        PhysicianName,
        PhysicianPhoneNo,
        UserField1,
        UserField2,
        RequestInfoStatusCodes

    }
}
