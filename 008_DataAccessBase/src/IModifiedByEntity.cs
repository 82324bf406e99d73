/*
 * Contract for an entity exposing a settable string ModifiedBy value.
 */
namespace DataAccessBase
{
    public interface IModifiedByEntity
    {
        string ModifiedBy { get; set; }
    }
}
