/*
 * Сущность девайса для драйверов.
 * 
 * Атрибуты:
 *   Id - идентификатор
 *   Name - название
 *   SystemName - системное название
 *   IdDriver - ID драйвера, в котором используется девайс.
 *   Lpu - ID LPU, в которой установлен девайс.
 *   Department - ID отделения, в котором установлен девайс.
 *   Divisions - ID подразделения, в котором установлен девайс.
 *   Cablab - ID кабинета, в котором установлен девайс.
 */
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using LISDataAccess.Entities.Base;

    /// <summary>
    /// Сущность девайса для драйверов.
    /// </summary>
    public class DriverDeviceInfo : Device
    {
        /// <summary>
        /// Gets or sets id драйвера в котором используется устройство
        /// </summary>
        public long IdDriver { get; set; }

        /// <summary>
        /// Gets or sets system driver name
        /// </summary>
        public string DriverSystemName { get; set; }

        /// <summary>
        /// Gets or sets id lpu
        /// </summary>
        public long? Lpu { get; set; }

        /// <summary>
        /// Gets or sets id otdel
        /// </summary>
        public long? Department { get; set; }

        /// <summary>
        /// Gets or sets id podrazdel
        /// </summary>
        public long? Divisions { get; set; }

        /// <summary>
        /// Gets or sets id cabinet
        /// </summary>
        public long? Cablab { get; set; }
    }
}
