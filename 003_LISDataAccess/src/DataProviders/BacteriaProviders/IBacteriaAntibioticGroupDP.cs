/*
 * Reads antibiotic groups by long id, and for one group lists its antibiotics and its bacteria.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.BacteriaEntities;

namespace LISDataAccess.DataProviders.BacteriaProviders
{
    public interface IBacteriaAntibioticGroupDP : ICommonDP<BacteriaAntibioticGroup, long>
    {
        IEnumerable<AntibioticInGroup> GetGroupAntibiotics(long idGroup);
        IEnumerable<BacteriaListed> GetGroupBacteries(long idGroup);

        /// <summary>
        /// Maps long keys to AntibioticLite lists for the given bacteria ids.
        /// </summary>
        Dictionary<long, IEnumerable<Entities.BacteriaEntities.AntibioticEntities.AntibioticLite>> GetGroupsByBacteries(
            IEnumerable<long> bacteries);
    }
}
