/*
* Сущность драйверной связки для перечисляемых типов. Содержит информацию об связке для соединений значенй перечисляемых типов в драйверах с разным ID.
* 
* Атрибуты:
*   IdDriverSomething - ID значения перечисляемого типа драйвера.
*   Id - идентификатор.
*   Code - код заимстованного значения перечисляемого типа.
*   EnumValue - Значения перечисляемого типа
*   Device - сущность устройства которое притащило это значение.
*/
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using LISDataAccess.Entities.EnumEntities;

    /// <summary>
    /// Сущность драйверной связки для перечисляемых типов. Содержит информацию об связке для соединений значенй перечисляемых типов в драйверах с разным ID.
    /// </summary>
    public class DriverEnumValueCollationEntity : DriverCollactionEntityWithDevice
    {
        /// <summary>
        /// Gets or sets Значения перечисляемого типа
        /// </summary>
        public EnumValue EnumValue { get; set; }
    }
}
