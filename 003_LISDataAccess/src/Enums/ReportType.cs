namespace LISDataAccess.Enums
{
    using System.ComponentModel;

    using LISDataAccess.Converters;

    /// <summary>
    /// Values carry no explicit numbers, so inserting a member mid-list renumbers every later
    /// member and any stored value.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ReportType
    {
        ResearchResultBlank,

        DirectivePaper,

        NonamePatientCard,

        Other,

        /// <summary>Бланк направления во внешнюю ЛО</summary>
        ExternalLabOrderPaper,

        /// <summary>Направление во внешнюю ЛО</summary>
        ExternalLabOrder,

        /// <summary>Сравнение тестов с водителем</summary>
        DriverTestsCollation,

        /// <summary>Списание ИП</summary>
        InventoryLots,

        /// <summary>Списание с сырьевого склада за дату</summary>
        WriteOffByDate,

        /// <summary>Вывод планшетов</summary>
        Plate
    }
}
