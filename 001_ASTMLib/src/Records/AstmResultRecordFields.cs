/*
 * Result record positions; UniversalTestID = 0 is stored at fields[1] and Data at fields[2], after
 * the sequence number.
 */
using System.ComponentModel;

namespace AstmLib.Records
{
	[TypeConverter(typeof(Defines.LocalizedEnumConverter))]
	public enum AstmResultRecordFields
    {

        UniversalTestID = 0,
        Data,
        Units,
        ReferenceRanges,
        ResultAbnormalFlags,
        NatureOfAbnormalityTesting,
        ResultStatus,
        DateOfChangeInInstrumentsNormalValuesOrUnits,
        OperatorID,
        DateTimeTestStarted,
        DateTimeTestCompleted,
        InstrumentID
    }
}
