/*
 * Contract for managing IMeasureUnitName entities keyed by long, built from the shared data,
 * delete, save and validate interfaces.
 */
using LISDataAccess.Entities.MeasureUnitEntities;
using LISDataAccess.Enums;
using DataAccessBase.Providers;

namespace LISDataAccess.DataProviders.MeasureUnitProviders
{
    public interface IMeasureUnitManager: 
        IDataManager<IMeasureUnitName, IMeasureUnitName, string, ValidationResult, long>,
        IDeleteDP<IMeasureUnitName, string, long>,
        ISaveDataManager<IMeasureUnitName, ValidationResult, long>,
        ISaveDP<IMeasureUnitName, long>,
        IValidateDP<IMeasureUnitName, ValidationResult, long>,
        IResultDataProvider
    {
        /// <summary>
        /// Takes no input and returns nothing, so whatever it does happens entirely inside the
        /// implementation.
        /// </summary>
        void CheckSystemMeasureUnits();
    }
}
