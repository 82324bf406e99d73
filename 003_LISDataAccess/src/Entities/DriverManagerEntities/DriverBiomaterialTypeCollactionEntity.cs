/*
* Сущность драйверной связки для типов биоматериалов. Содержит информацию об связке для соединений типов биоматериалов в драйверах с разным ID.
* 
* Атрибуты:
*   IdDriverSomething - ID типа биоматериала драйвера.
*   Id - идентификатор.
*   Code - код заимстованного типа биоматериала.
*   BiomaterialType - тип биоматериала.
*   Method - метод.
*/
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using LISDataAccess.Entities.BiomaterialTypeEntities;
    using LISDataAccess.Entities.MethodEntities;

    /// <summary>
    /// Сущность драйверной связки для типов биоматериалов. Содержит информацию об связке для соединений типов биоматериалов в драйверах с разным ID.
    ///  </summary>
    public class DriverBiomaterialTypeCollactionEntity : DriverCollactionEntityBase
    {
        /// <summary>
        /// Метод.
        /// </summary>
        private MethodList _method;

        /// <summary>
        /// Gets or sets метод.
        /// </summary>
        public MethodList Method
        {
            get
            {
                return _method;
            }

            set
            {
                _method = value;
                OnPropertyChanged(o => Method);
            }
        }

        /// <summary>
        /// Gets or sets тип биоматериала.
        /// </summary>
        public BiomaterialTypeListed BiomaterialType { get; set; }
    }
}
