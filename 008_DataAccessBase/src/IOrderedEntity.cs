/*
 * Contract for an entity with a settable int Order value.
 */
namespace DataAccessBase
{
    public interface IOrderedEntity
    {
        int Order { get; set; }
    }
}
