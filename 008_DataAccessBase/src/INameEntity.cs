/*
 * Contract for an entity that has a settable string Name.
 */
namespace DataAccessBase
{
    public interface INameEntity
    {
        string Name { get; set; }
    }
}
