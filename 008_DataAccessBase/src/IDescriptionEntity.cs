/*
 * Contract for an entity that has a settable string Description.
 */
namespace DataAccessBase
{
    public interface IDescriptionEntity
    {
        string Description { get; set; }
    }
}
