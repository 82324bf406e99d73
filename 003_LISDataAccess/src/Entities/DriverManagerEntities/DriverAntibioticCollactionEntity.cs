namespace LISDataAccess.Entities.DriverManagerEntities
{
    using LISDataAccess.Entities.BacteriaEntities.AntibioticEntities;

    /// <summary>
    /// Драйверная связка для Антибиотиков
    /// </summary>
    public class DriverAntibioticCollactionEntity : DriverCollactionEntityBase
    {
        /// <summary>
        /// Gets or sets the entity which drivers entity насто need mapping for
        /// </summary>
        public AntibioticLite Antibiotic { get; set; }
    }
}
