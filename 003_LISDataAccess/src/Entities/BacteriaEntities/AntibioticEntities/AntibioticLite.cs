/*
 * Lightweight antibiotic that carries only a long id and a name.
 */
using DataAccessBase;

namespace LISDataAccess.Entities.BacteriaEntities.AntibioticEntities
{
    public class AntibioticLite : NameEntity<long>, IAntibiotic
    {
    }
}
