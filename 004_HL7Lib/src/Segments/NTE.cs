/*
 * NTE field keys, implicitly numbered from 0 in declaration order.
 */
using System;

namespace HL7Lib.Segments
{
	public enum NTE
	{
		SetId,
		ValueType,
		ObservationIdentifier,
		ObservationSubId
	}
}
