/*
 * SPM field keys field1 to field29, valued 0 to 28; RSPMessage.Create writes the biomaterial code
 * to field4, whose value is 3.
 */
namespace HL7Lib.Segments
{
	public enum SPM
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
		field29
	}
}
