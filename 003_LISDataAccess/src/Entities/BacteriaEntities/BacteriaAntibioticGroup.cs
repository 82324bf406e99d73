/*
 * Named, described group that links a set of antibiotics to a set of bacteria, both held as
 * lightweight id-and-name references.
 */
using System.Collections.Generic;
using DataAccessBase;

namespace LISDataAccess.Entities.BacteriaEntities
{
    public class BacteriaAntibioticGroup : NameDescriptionEntity<long>, IBacteriaAntibioticGroup
    {
        public IEnumerable<AntibioticInGroup> Antibiotics { get; set; }

        public IEnumerable<BacteriaListed> Bacteries { get; set; }
    }
}
