/*
* Сущность драйверной связки для анализаторов. Содержит информацию об связке для анализаторов в драйверах с разным ID.
* 
* Атрибуты:
*   IdDriverSomething - ID анализатора драйвера.
*   Id - идентификатор.
*   Code - код заимстованного анализатора.
*   MU - анализатор.
*/
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using LISDataAccess.Entities.MeasureUnitEntities;

    /// <summary>
    /// Сущность драйверной связки для анализаторов. Содержит информацию об связке для анализаторов в драйверах с разным ID.
    ///  </summary>
    public class DriverMUCollactionEntity : DriverCollactionEntityWithDevice
    {
        /// <summary>
        /// Gets or sets MU.
        /// </summary>
        public MeasureUnitList MU { get; set; }
    }
}
