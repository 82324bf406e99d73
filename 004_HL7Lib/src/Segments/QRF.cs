/*
 * QRF query filter field keys, paired with QRD segments in the SamplesRequested event.
 */
namespace HL7Lib.Segments
{
	public enum QRF
	{
        WhereSubjectFilter,
        WhenDataStart,
        WhenDataEnd,
        WhatUserQualifier,
        OtherQRYSubjectFilter,
        WhichDataQualifier,
        WhichDataStatusQualfier,
        DataSelectionQualifier,
        TempString
	}
}
