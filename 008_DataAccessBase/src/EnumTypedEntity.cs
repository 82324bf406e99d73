/*
 * Entity carrying an integer Type alongside its generic Id, without change notification.
 */
namespace DataAccessBase
{
    public class EnumTypedEntity<TId> : BasicEntity<TId>, IEnumTypedEntity
    {
        public int Type { get; set; }
    }
}
