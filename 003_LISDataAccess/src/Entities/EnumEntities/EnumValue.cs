/*
* Сущность элемента списка перечисляемого типа.
* 
* Атрибуты:
*   Id - идентификатор
*   Name - название
*   SystemName - системное название
*/
namespace LISDataAccess.Entities.EnumEntities
{
    using LISDataAccess.Entities.Base;

    /// <summary>
    /// Представляет элемент списка перечисляемого типа
    /// </summary>
    public class EnumValue : NameEntity, IEnumValue
    {
        /// <summary>
        /// Gets or sets системное название
        /// </summary>
        public string SystemName { get; set; }
    }
}
