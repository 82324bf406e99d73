/*
 * Contract for managing items keyed by long. Save and validate take IRefCharacteristicFull, delete
 * takes IRefCharacteristic, and there is one extra operation without parameters.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.RefCharacteristicEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.RefCharProviders
{
    public interface IRefCharacteristicManager :
        IDataManager<IRefCharacteristicFull, IRefCharacteristic, string, ValidationResult, long>,
        IDeleteDP<IRefCharacteristic, string, long>,
        ISaveDataManager<IRefCharacteristicFull, ValidationResult, long>,
        ISaveDP<IRefCharacteristicFull, long>,
        IValidateDP<IRefCharacteristicFull, ValidationResult, long>,
        IResultDataProvider
    {
        /// <summary>
        /// Takes no input and returns nothing.
        /// </summary>
        void CheckSystemRefChars();
    }
}
