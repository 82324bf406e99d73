/*
 * Rack layout kind, stored as 0 for list or 1 for matrix.
 */
namespace LISDataAccess.Enums
{
    public enum RackType
    {
        List = 0,

        Matrix = 1
    }
}
