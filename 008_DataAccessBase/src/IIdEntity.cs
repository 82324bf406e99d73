/*
 * Contract for an entity with a settable Id of type T.
 */
namespace DataAccessBase
{
    public interface IIdEntity<T>
    {
        T Id { get; set; }
    }
}
