/*
 * Contract for an entity exposing a settable string CreatedBy value.
 */
namespace DataAccessBase
{
    public interface ICreatedByEntity
    {
        string CreatedBy { get; set; }
    }
}
