/*
 * Contract for managing QualityControlStage keyed by long through the shared data, save, delete
 * and validate interfaces. It adds three operations, each taking either a data object or an item
 * id.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.QualityControlEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.QualityControlProviders
{
    public interface IQualityControlStageManager :
        IDataManager<QualityControlStage, IQualityControlStage, string, ValidationResult, long>,
        IDeleteDP<IQualityControlStage, string, long>,
        ISaveDataManager<QualityControlStage, ValidationResult, long>,
        ISaveDP<QualityControlStage, long>,
        IValidateDP<QualityControlStage, ValidationResult, long>,
        IResultDataProvider
    {
        void PassGroupToWork(PassGroupToWorkData data);

        void SaveResults(SaveResultsData data);

        /// <summary>
        /// Unlike the other two extra members, it returns a bool outcome for a single item id.
        /// </summary>
        bool AcceptOperativeControl(long idItem);
    }
}
