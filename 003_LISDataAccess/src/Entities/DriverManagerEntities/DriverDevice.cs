/*
 * Сущность устройства.
 */
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using System.Collections.Generic;
    using LISDataAccess.Entities.Base;
    using LISDataAccess.Entities.DeviceEntities;
    using Utilities.XmlParsing;

    /// <summary>
    /// Сущность устройства.
    /// </summary>
    public class DriverDevice : Device
    {
        private DeviceSettings _deviceSettings;

        /// <summary>
        /// Ссылки на шаблоны печатных форм для устройств
        /// </summary>
        private Dictionary<NameEntity, NameEntity> _rackReports;

        /// <summary>
        /// Драйвер, к которому притянут девайс.
        /// </summary>
        public long IdDriver { get; set; }

        /// <summary>
        /// Название драйвера, к  которому притянут девайс.
        /// </summary>
        public string DriverSystemName { get; set; }

        /// <summary>
        /// Группа методов, содержащих девайс.
        /// </summary>
        public DeviceMethodGroup[] MethodGroups { get; set; }

        /// <summary>
        /// Режим работы с устройством.
        /// </summary>
        public DriverDeviceWorkMode WorkMode { get; set; }

        /// <summary>
        /// Количество доступных штативов.
        /// </summary>
        public int? MaxAvailableRacks { get; set; }

        /// <summary>
        /// Строковое представление параметров настройки устройства.
        /// </summary>
        public string DeviceSettingsStr { get; set; }

        /// <summary>
        /// Идентификатор ТестКарты.
        /// </summary>
        public long? IdTestCard { get; set; }

        /// <summary>
        /// Идентификатор файла документа с отчетом.
        /// </summary>
        public long? IdPlateReport { get; set; }

        /// <summary>
        /// Идентификатор модели анализатора.
        /// </summary>
        public long? IdDeviceModel { get; set; }

        /// <summary>
        /// Отчеты на штативы и пробирки
        /// </summary>
        public Dictionary<NameEntity, NameEntity> RackReports
        {
            get
            {
                // Created on the first read, so this property never returns null unless null is
                // assigned through the setter.
                return _rackReports ?? (_rackReports = new Dictionary<NameEntity, NameEntity>());
            }

            set
            {
                _rackReports = value;
            }
        }

        /// <summary>
        /// Параметры настройки устройства.
        /// </summary>
        public DeviceSettings DeviceSettings
        {
            get
            {
                // Parsed once and cached. Later changes to DeviceSettingsStr are ignored, and a
                // null parse result falls back to empty default settings.
                return _deviceSettings ?? (_deviceSettings = XmlShugar.GetXmlData<DeviceSettings>(DeviceSettingsStr) ?? new DeviceSettings());
            }
        }
    }
}
