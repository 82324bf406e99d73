/*
 * Query response statuses and QAK field keys; RSPMessage sends OK as its text.
 */
namespace HL7Lib.Segments
{
    public enum ResponseStatus
    {
        OK, NF
    }

    public enum QAK
    {
        QueryTag,
        QueryResponseStatus,
        Field3,
        Field4,
        Field5
    }
}
