/*
 * Acknowledgment codes; ToString yields the code text, as RSPMessage uses with AA.
 */
namespace HL7Lib.Segments
{
    public enum AcknoledgmentCode
    {
        AR, AA, AE, CA, CE, CR
    }
}
