/*
 * QPD field keys; RSPMessage.Create fills MessageQuerry and Container, the sample barcode.
 */
namespace HL7Lib.Segments
{
	public enum QPD
	{
		MessageQuerry,
		QuerryTag,
		Patient,
		Container,
		Position
	}
}
