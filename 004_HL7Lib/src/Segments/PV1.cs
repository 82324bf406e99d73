/*
 * PV1 field keys, implicitly numbered 0 to 2 in declaration order.
 */
namespace HL7Lib.Segments
{
	public enum PV1
	{
        SetId,
        EmptyField,
        AssignedPatientLocation
	}
}
