/*
 * Kinds of test result value, numbered 0 to 6 for storage.
 */
namespace LISDataAccess.Enums
{
    public enum ResultType
    {
        Text = 0,

        Titre = 1,

        Enum = 2,

        Numeric = 3,

        DateTime = 4,

        Bacteria = 5,

        GrowthUnits = 6
    }
}
