/*
 * Сущность оборудования.
 * 
 * Атрибуты:
 *   Id - идентификатор
 *   Name - название оборудования
 *   SystemName - системное название оборудования
 */
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using LISDataAccess.Entities.Base;

    /// <summary>
    /// Сущность оборудования
    ///  </summary>
    public class Device : NameEntity, IDevice
    {
        /// <summary>
        /// Gets or sets системное название
        /// </summary>
        public string SystemName { get; set; }
    }

    /// <summary>
    /// Сущность оборудования с системными названиями драйвера и оборудования
    ///  </summary>
    public class DeviceEx : Device
    {
        /// <summary>
        /// Gets or sets Системное название драйвера
        /// </summary>
        public string DriverSystemName { get; set; }

        /// <summary>
        /// Gets or sets Системное название оборудования
        /// </summary>
        public string DeviceSystemName { get; set; }
    }

    /// <summary>
    /// Сущность оборудования, входящего в группу
    /// </summary>
    public class DeviceInGroup : Device
    {
        /// <summary>
        /// Флаг наличия устройства в драйвере как стандартного для тестирования аутентификации
        /// </summary>
        private bool _isDefault;

        /// <summary>
        /// Gets or sets a value indicating whether Флаг наличия устройства в драйвере как стандартного для тестирования аутентификации
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }

            set
            {
                // No equality check: every assignment raises a notification, even with the same
                // value.
                _isDefault = value;
                OnPropertyChanged(o => IsDefault);
            }
        }
    }
}
