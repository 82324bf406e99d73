/*
 * EVN field keys; since field0 is 0, each fieldN has value N.
 */
namespace HL7Lib.Segments
{
	public enum EVN
	{
		field0,
		field1,
		field2,
		field3,
		field4,
		field5
	}
}
