/*
 * Сущность Драйвер.
 * 
 * Атрибуты:
 *   Id - идентификатор
 *   Name - название драйвера
 *   SystemName - системное название драйвера
 */
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using System.Collections.ObjectModel;

    using LISDataAccess.Entities.Base;

    /// <summary>
    /// Сущность Драйвер.
    ///  </summary>
    public class Driver : NameEntity, IDriver
    {
        /// <summary>
        /// Коллекция заимстованных значений перечисляемых типов
        /// </summary>
        private ObservableCollection<DriverEnumValueCollationEntity> _enumValues;

        /// <summary>
        /// Коллекция анализаторов, заимстованных у текущего драйвера
        /// </summary>
        private ObservableCollection<DriverMUCollactionEntity> _driverMU;

        /// <summary>
        /// Collaction for driver antibiotics entityes
        /// </summary>
        private ObservableCollection<DriverAntibioticCollactionEntity> _driverAntibiotics;

        /// <summary>
        /// Коллекция заимстованных типов биоматериалов
        /// </summary>
        private ObservableCollection<DriverBiomaterialTypeCollactionEntity> _driverBM;

        /// <summary>
        /// Gets or sets Системное название драйвера
        /// </summary>
        public string SystemName { get; set; }

        /// <summary>
        /// Gets or sets коллекция заимстованных тестов
        /// </summary>
        public ObservableCollection<DriverTestCollationEntity> DriverTests { get; set; }

        /// <summary>
        /// Gets or sets коллекция анализаторов (с которыми прилетел данный драйвер)
        /// </summary>
        public ObservableCollection<DriverDevice> SelectedDevices { get; set; }

        /// <summary>
        /// Gets or sets коллекция заимстованных значений перечисляемых типов
        /// </summary>
        public ObservableCollection<DriverEnumValueCollationEntity> EnumValues
        {
            // All four collections may be null until assigned; none are created here.
            get
            {
                return _enumValues;
            }

            // Replacing a collection notifies listeners, but changes made inside an existing
            // collection do not come through this property.
            set
            {
                _enumValues = value;
                OnPropertyChanged(o => EnumValues);
            }
        }

        /// <summary>
        /// Gets or sets коллекция анализаторов, заимстованных у текущего драйвера
        /// </summary>
        public ObservableCollection<DriverMUCollactionEntity> DriverMU
        {
            get
            {
                return _driverMU;
            }

            set
            {
                _driverMU = value;
                OnPropertyChanged(o => DriverMU);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Флаг показывающий можно ли проставлять связки перечисляемых типов
        /// </summary>
        public bool CanAddEnums { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Флаг показывающий можно ли проставлять связки MU
        /// </summary>
        public bool CanAddMU { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Флаг показывающий можно ли проставлять связки тестов
        /// </summary>
        public bool CanAddTests { get; set; }

        /// <summary>
        /// Коллекция заимстованных типов биоматериалов
        /// </summary>
        public ObservableCollection<DriverBiomaterialTypeCollactionEntity> DriverBM
        {
            get
            {
                return _driverBM;
            }

            set
            {
                _driverBM = value;
                OnPropertyChanged(o => DriverBM);
            }
        }

        /// <summary>
        /// Collaction for driver antibiotics entityes
        /// </summary>
        public ObservableCollection<DriverAntibioticCollactionEntity> DriverAntibiotics
        {
            get => _driverAntibiotics;
            
            set
            {
                _driverAntibiotics = value;
                OnPropertyChanged(o=>DriverAntibiotics);
            }
        }
    }
}
