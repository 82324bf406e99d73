namespace LISDataAccess.Enums
{
    using System.ComponentModel;

    using LISDataAccess.Converters;

    /// <summary>Тип этапа КК.</summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum QualityControlStageType
    {
        /// <summary>Convergence estimation.</summary>
        ConvergenceEstimation = 0,

        /// <summary>Repeatence estimation.</summary>
        RepeatenceEstimation = 1,

        /// <summary>Control cards building.</summary>
        ControlCardsBuilding = 2,

        /// <summary>Operative quality control.</summary>
        OperativeQualityControl = 3
    }
}
