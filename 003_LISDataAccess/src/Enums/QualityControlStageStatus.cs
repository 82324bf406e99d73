namespace LISDataAccess.Enums
{
    using System;
    using System.ComponentModel;

    using LISDataAccess.Converters;

    /// <summary>Status этапа КК</summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum QualityControlStageStatus
    {
        /// <summary>Initializing</summary>
        [Obsolete]
        Initializing = 0,

        /// <summary>InWork</summary>
        InWork = 1,

        /// <summary>Success</summary>
        Success = 2,

        /// <summary>Failure</summary>
        Failure = 3,

        /// <summary>UserSuccess</summary>
        UserSuccess = 4,

        /// <summary>UserFailure</summary>
        UserFailure = 5
    }
}
