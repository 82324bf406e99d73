/*
 * Acknowledgment type codes whose ToString text is the two-letter member name.
 */
namespace HL7Lib.Segments
{
    public enum AcknowledgmentType
    {
        AL, NE, ER, SU
    }
}
