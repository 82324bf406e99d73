/*
 * Antibiotic entry within a group, holding only a long id and name.
 */
using DataAccessBase;

namespace LISDataAccess.Entities.BacteriaEntities
{
    public class AntibioticInGroup : BasicEntity<long>, INameEntity
    {
        public string Name { get; set; }
    }
}
