/*
 * Direction in which rack positions are filled: horizontal or vertical.
 */
namespace LISDataAccess.Enums
{
    public enum RackFillDirection
    {
        Horizontal = 0,

        Vertical = 1
    }
}
