/*
 * SFT field keys, implicitly numbered 0 to 5 in declaration order.
 */
using System;

namespace HL7Lib.Segments
{
	public enum SFT
	{
		SetId,
		ValueType,
		ObservationIdentifier,
		ObservationSubId,
		ObservationResults,
		Units
	}
}
