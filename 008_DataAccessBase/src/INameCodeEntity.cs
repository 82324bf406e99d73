/*
 * Combines the Name of INameEntity with a settable string Code.
 */
namespace DataAccessBase
{
    public interface INameCodeEntity : INameEntity
    {
        string Code { get; set; }
    }
}
