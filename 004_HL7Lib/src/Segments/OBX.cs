/*
 * OBX field keys; RSPMessage.Create fills SetId and ObservationIdentifier, the test code followed
 * by "^", for each distinct test code.
 */
using System;

namespace HL7Lib.Segments
{
    public enum OBX
	{
		SetId,
		ValueType,
		ObservationIdentifier,
		ObservationSubId,
		ObservationResults,
		Units,
		ReferenceRange,
		AbnormalFlags,
		Probability,
		NatureofAbnormalTest,
		ObservationResultStatus,
		DateLastNormalValue,
		UserDefinedAccessChecks,
		DateTimeofObservation,
		ProducerID,
		ResponsibleObserver,
		ObservationMethod,
		Flags
	}
}
