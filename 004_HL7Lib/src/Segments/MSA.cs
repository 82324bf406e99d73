/*
 * MSA field keys; RSPMessage.Create fills the code, control ID, text and error fields.
 */
namespace HL7Lib.Segments
{
    public enum MSA
    {
        AcknowledgmentCode,
        MessageControlID,
        TextMessage,
        ExpectedSequenceNumber,
        DelayedACKType,
        ErrorCondition
    }
}
