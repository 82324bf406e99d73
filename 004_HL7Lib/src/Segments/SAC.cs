/*
 * SAC field keys named by position, field1 through field43. They take implicit values 0 to 42 in
 * declaration order, so fieldN has value N minus 1.
 */
namespace HL7Lib.Segments
{
	public enum SAC
	{
		field1,
		field2,
		field3,
		field4,
		field5,
		field6,
		field7,
		field8,
		field9,
		field10,
		field11,
		field12,
		field13,
		field14,
		field15,
		field16,
		field17,
		field18,
		field19,
		field20,
		field21,
		field22,
		field23,
		field24,
		field25,
		field26,
		field27,
		field28,
		field29,
		field30,
		field31,
		field32,
		field33,
		field34,
		field35,
		field36,
		field37,
		field38,
		field39,
		field40,
		field41,
		field42,
		field43
	}
}
