/*
 * Lightweight bacteria entry holding only a long id and name.
 */
using DataAccessBase;

namespace LISDataAccess.Entities.BacteriaEntities
{
    public class BacteriaListed : BasicEntity<long>, INameEntity
    {
        public string Name { get; set; }
    }
}
