/*
 * Key for the ERR segment's only field, ErrorCodeAndLocation, valued 0.
 */
namespace HL7Lib.Segments
{
	public enum ERR
	{
		ErrorCodeAndLocation
	}
}
