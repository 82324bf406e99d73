using DataAccessBase.Providers;
using LISDataAccess.Entities.EnumEntities;

namespace LISDataAccess.DataProviders.EnumValueProviders
{
    /// <summary>
    /// Enum values, paged and by id. Each lookup below returns null when nothing matches.
    /// </summary>
    public interface IEnumValueDP : IPagedDP<EnumValue, long>, IBasicDataProvider, IGetByIdDP<EnumValue, long>
    {
        /// <summary>
        /// Nalazi enum vrednost sa datim imenom
        /// </summary>
        /// <param name="name">ime enum vrednosti</param>
        /// <returns>EnumValue sa datim imenom, a null ukoliko ne postoji</returns>
        EnumValue FindByName(string name);

        /// <summary>
        /// Nalazi enum vrednost sa datim identifikatorom
        /// </summary>
        /// <param name="systemName">Sistemsko ime sa kojim pretazujemo</param>
        /// <returns>EnumValue sa datim identifikatorom, a null ukoliko ne postoji</returns>
        EnumValue FindBySystemName(string systemName);
    }
}
