/*
 * Order record positions, from SpecimenId = 0 through SpecimenInstitution. Through the base
 * offset, value n is stored at fields[n + 1], so the 29 names give an array of 30 slots with the
 * sequence number first.
 */
using System.ComponentModel;

namespace AstmLib.Records
{
	[TypeConverter(typeof(Defines.LocalizedEnumConverter))]
	public enum AstmOrderRecordFields
    {

        SpecimenId = 0,
        InstrumentSpecimenId,
        UniversalTestId,
        Priority,
        OrderedDate,
        CollectionDate,
        CollectionEndTime,
        CollectionVolume,
        CollectorId,
        ActionCode,
        DangerCode,
        RelevantClinicalInfo,
        DateTimeSpecimenReceived,
        SpecimenDescriptor,
        OrderingPhysician,
        PhysicianPhoneNum,
        UserFieldNo1 ,
        UserFieldNo2,
        LaboratoryFieldNo1,
        LaboratoryFieldNo2,
        DateTimeResultReported,
        InstrumentCharge,
        InstrumentSectionId ,
        ReportTypes,
        ReservedField,
        LocationOfWard,
        NosocomialInfectionFlag,
        SpecimenService,
        SpecimenInstitution
    }
}
