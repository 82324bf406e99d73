/*  
 * Базовый класс сущности драйверной связки. Содержит информацию об связке для соединений всего того что может заимствовать драйвер 
 * из конфига с разными ID в драйверах.
 * 
 * Атрибуты:
 *   SystemEntityId - ID сущности драйвера.
 *   Code - код заимстованной сущности.
 *   DriverSystemName - системное название драйвера.
 */
namespace LISDataAccess.Entities.DriverManagerEntities
{
    /// <summary>
    /// Базовый класс сущности драйверной связки. Содержит информацию об связке для соединений всего того что может заимствовать драйвер 
    /// из конфига с разными ID в драйверах.
    ///  </summary>
    public abstract class DriverCollaction
    {
        /// <summary>
        /// Gets or sets Системное название драйвера
        /// </summary>
        public string DriverSystemName { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the SystemEntityId.
        /// </summary>
        public long SystemEntityId { get; set; }
    }

    /// <summary>
    /// Драйверная связка с привязкой к устройству
    /// </summary>
    public class DriverCollactionByDevice : DriverCollaction
    {
        /// <summary> 
        /// Gets or sets системное название оборудования.
        /// </summary>
        public string DeviceSystemName { get; set; }

        /// <summary>
        /// Gets or sets the id device.
        /// </summary>
        public long? DeviceId { get; set; }
    }

    /// <summary>
    /// Драйверная связка для MU
    /// </summary>
    public class DriverMUCollation : DriverCollactionByDevice
    {
    }

    /// <summary>
    /// Драйверная связка для значений перечисляемых типов
    /// </summary>
    public class DriverEnumValueCollation : DriverCollactionByDevice
    {
        /// <summary>
        /// Gets or sets the test code for serch test by this code and call id value に this test id to add row in explor table result
        /// </summary>
        public string TestCode { get; set; }
    }

    /// <summary>
    /// Драйверная связка для типов биоматериалов
    /// </summary>
    public class DriverBiomaterialTypeCollaction : DriverCollaction
    {
        /// <summary>
        /// Gets or sets the id method.
        /// </summary>
        public long? MethodId { get; set; }
    }

    /// <summary>
    /// Драйверная связка для Тестов
    /// </summary>
    public class DriverTestCollation : DriverCollactionByDevice
    {
        /// <summary>
        /// Gets or sets the id method.
        /// </summary>
        public long? MethodId { get; set; }
    }

    /// <summary>
    /// Драйверная связка для Тестов
    /// </summary>
    public class DriverTestCollationSE : DriverTestCollation
    {
        /// <summary>
        /// Unlike the nullable MethodId from the base class, these ids are not nullable and default
        /// to 0 when unset.
        /// </summary>
        public long ResearchId { get; set; }
        public long ResearchMethodId { get; set; }
      
        public long ResearchMethodDeviceId { get; set; }
    }

    /// <summary>
    /// Driver collaction for antibiotics entity
    /// </summary>
    public class DriverAntibioticCollaction : DriverCollaction
    {
        public string AntibioticName { get; set; }
    }

    /// <summary>
    /// Driver collaction for bacterie entity
    /// </summary>
    public class DriverBacterieCollaction : DriverCollaction
    {
        public string BacterieName{ get; set; }
    }
}
