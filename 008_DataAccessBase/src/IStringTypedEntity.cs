/*
 * Contract for an entity whose Type is held as a string.
 */
namespace DataAccessBase
{
    public interface IStringTypedEntity
    {
        string Type { get; set; }
    }
}
