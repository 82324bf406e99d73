/*
 * QRD query field keys; the host driver's SamplesRequested event pairs each QRD segment with its
 * QRF segment.
 */
namespace HL7Lib.Segments
{
	public enum QRD
	{
        QueryTime,
        QueryFormatCode,
        QueryPriority,
        QueryID,
        DeferredResponseType,
        DeferredResponseTime,
        QuantityLimitedRequest,
        WhoSubjectFilter,
        WhatSubjectFilter,
        WhatDepartmentDataCode,
        WhatDataCodeValueQual,
        QueryResultsLevel
	}
}
