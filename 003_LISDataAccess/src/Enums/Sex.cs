namespace LISDataAccess.Enums
{
    using System.ComponentModel;

    using LISDataAccess.Converters;

    /// <summary>Пол пациента.</summary>
    [TypeConverter(typeof(SexEnumConverter))]
    public enum Sex
    {
        /// <summary>Не указан.</summary>
        Undefined = 0,

        /// <summary>Мужской.</summary>
        Male = 1,

        /// <summary>Женский.</summary>
        Female = 2
    }
}
