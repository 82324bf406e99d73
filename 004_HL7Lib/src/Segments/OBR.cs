/*
 * OBR field keys. RSPMessage.Create adds OBR segments without setting any of these fields, only a
 * VisibleRecords count of 21. Members take implicit values in declaration order, from SetId at 0
 * to PlannedPatientTransportComment at 44, so reordering them changes every later value.
 */
namespace HL7Lib.Segments
{
	public enum OBR
	{
		SetId,
		PlacerOrderNumber,
		FillerOrderNumber,
		UniversalServiceID,
		Priority,
		RequestedDateTime,
		ObservationDateTime,
		ObservationEndDateTime,
		CollectionVolume,
		CollectorIdentifier,
		SpecimenActionCode,
		DangerCode,
		RelevantClinicalInfo,
		SpecimenRcvDateTime,
		SpecimenSource,
		OrderingProvider,
		OrderCallbackPhoneNumber,
		PlacersField1,
		PlacersField2,
		FillerField1,
		FillerField2,
		ResultsRptStatusChange,
		ChargetoPractice,
		DiagnosticServiceSectID,
		ResultStatus,
		ParentResult,
		QuantityTiming,
		ResultCopiesto,
		ParentNumber,
		TransportationMode,
		ReasonforStudy,
		PrincipalResultInterpreter,
		AssistantResultInterpreter,
		Technician,
		Transcriptionist,
		ScheduledDateTime,
		NumberofSampleContainers,
		TransportLogisticsofCollected,
		Sample,
		CollectorComment,
		TransportArrangement,
		Responsibility,
		TransportArranged,
		EscortRequired,
		PlannedPatientTransportComment
	}
}
