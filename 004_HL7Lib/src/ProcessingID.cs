/*
 * Processing mode choices, implicitly numbered 0 to 2 in declaration order.
 */
namespace HL7Lib
{
	public enum ProcessingID
	{
		Debugging, Production, Training
	}
}
