/*
 * Entity carrying a string Type alongside its generic Id, without change notification.
 */
namespace DataAccessBase
{
    public class StringTypedEntity<TId> : BasicEntity<TId>, IStringTypedEntity
    {
        public string Type { get; set; }
    }
}
