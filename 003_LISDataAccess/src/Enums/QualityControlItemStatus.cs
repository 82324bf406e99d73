/*
 * Statuses of quality-control items, storing a success and a failure value for convergence,
 * repeatence and operative control, plus one completion value for control cards.
 */
namespace LISDataAccess.Enums
{
    using System.ComponentModel;

    using LISDataAccess.Converters;

    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum QualityControlItemStatus
    {
        None = 0,
        ConvergenceEstimationSuccess = 1,
        ConvergenceEstimationFailure = 2,
        RepeatenceEstimationSuccess = 3,
        RepeatenceEstimationFailure = 4,
        ControlCardsBuildingComplete = 5,
        OperativeQualityControlSuccess = 6,
        OperativeQualityControlFailure = 7
    }
}
