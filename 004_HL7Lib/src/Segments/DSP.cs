/*
 * Field keys for DSP segments, numbered from 0 in declaration order.
 */
namespace HL7Lib.Segments
{
	public enum DSP
	{
		SetIdDSP,
		DisplayLevel,
		DataLine,
		LogicaBreakPoint,
		ResultID
	}
}
