/*
 * Contract for an entity whose Type is held as an int.
 */
namespace DataAccessBase
{
    public interface IEnumTypedEntity
    {
        int Type { get; set; }
    }
}
