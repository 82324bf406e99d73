namespace LISDataAccess.SupportTypes.Workplace
{
    using System.Collections.Generic;

    using LISDataAccess.Entities.SharingSettingsEntities;

    /// <summary>Расширенный набор настроек рабочего места - фильтров</summary>
    /// <seealso cref="IWorkplaceFilterSettings" />
    public interface IExtendedWorkplaceFilterSettings : IWorkplaceFilterSettings
    {
        /// <summary>Фильтр с методиками</summary>
        List<long> FilterByMethods { get; set; }

        /// <summary>
        /// Test filter entries, alongside the method id filter above.
        /// </summary>
        List<TestFilter> FilterByTests { get; set; }
    }
}
