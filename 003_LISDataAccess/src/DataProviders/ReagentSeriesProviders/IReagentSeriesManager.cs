/*
 * Contract for managing ReagentSeries keyed by long. Delete uses ReagentSeriesLite, save and
 * validate take ReagentSeries, and IDataManager is parameterised with both types.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.ReagentSeriesEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.ReagentSeriesProviders
{
    public interface IReagentSeriesManager :
        IDataManager<ReagentSeries, ReagentSeriesLite, string, ValidationResult, long>,
        IDeleteDP<ReagentSeriesLite, string, long>,
        ISaveDataManager<ReagentSeries, ValidationResult, long>,
        ISaveDP<ReagentSeries, long>,
        IValidateDP<ReagentSeries, ValidationResult, long>,
        IResultDataProvider
    {
        ParameterValueData[] GetParametersValues(ReagentSeries series);

        ReagentSeriesMethods GetMethods();

        /// <summary>
        /// Takes only a long series id and returns nothing.
        /// </summary>
        void SetActive(long seriesId);
    }
}
