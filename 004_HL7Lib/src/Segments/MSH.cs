/*
 * MSH header field keys used with the header indexer, such as header[MSH.MessageType]. Members
 * take implicit values from 0 in declaration order, so EncodingCharacters is 0.
 */
namespace HL7Lib.Segments
{
	public enum MSH
	{
		EncodingCharacters,
		SendingApplication,
		SendingFacility,
		ReceivingApplication,
		ReceivingFacility,
		DateTimeOfMessage,
		Security,
		MessageType,
		MessageControlID,
		ProcessingID,
		VersionID,
		SequenceNumber,
		ContinuationPointer,
		AcceptAcknowledgmentType,
		ApplicationAcknowledgmentType,
		CountryCode,
		CharacterSet,
		PrincipalLanguageOfMessage,
		AlternateCharacterSetHandlingScheme
	}
}
