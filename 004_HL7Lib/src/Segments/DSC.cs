/*
 * Key for the DSC segment's single field, Continuation, valued 0.
 */
namespace HL7Lib.Segments
{
	public enum DSC
	{
		Continuation
	}
}
