/*
 * Rack lifecycle state, stored as 0 for new, 1 in work, 2 waste.
 */
namespace LISDataAccess.Enums
{
    public enum RackInWorkStatus
    {
        New = 0,

        InWork = 1,

        Waste = 2
    }
}
