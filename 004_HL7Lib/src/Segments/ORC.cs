/*
 * ORC field keys, implicitly numbered from 0 in declaration order.
 */
namespace HL7Lib.Segments
{
    public enum ORC
    {
        OrderControl,
        SampleId,
        Filler,
        OrderStatus
    }
}
