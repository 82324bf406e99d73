/*
 * Contract for managing persons keyed by long. IDataManager is parameterised with both
 * IPersonMinimal and IPerson, save and validate use IPersonMinimal, and delete uses IPerson.
 */
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Enums;
using DataAccessBase.Providers;

namespace LISDataAccess.DataProviders.PersonProviders
{
    public interface IPersonManager :
        IDataManager<IPersonMinimal, IPerson, string, ValidationResult, long>,
        IDeleteDP<IPerson, string, long>,
        ISaveDataManager<IPersonMinimal, ValidationResult, long>,
        ISaveDP<IPersonMinimal, long>,
        IValidateDP<IPersonMinimal, ValidationResult, long>,
        IResultDataProvider
    {
        /// <summary>
        /// Returns PersonCreationData for a PersonCreateInfo, and the createIfNo flag is passed on
        /// to the implementation.
        /// </summary>
        PersonCreationData SearchPersonId(PersonCreateInfo personData, bool createIfNo);
    }
}
