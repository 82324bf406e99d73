/*
 * Cущность отображения теста для компании без связанных тестов.
 * 
 * Атрибуты:
 *   ImportCode - код компании для импорта
 *   ExportCode - код компании для экспорта
 *   Id - идентификатор
 *   Name - название
 */
namespace LISDataAccess.Entities.ExportImportEntities
{
    using LISDataAccess.Entities.Base;

    /// <summary>
    /// Представлять отображяемую компанию
    /// </summary>
    public class TestMappingCorporationList : NameEntity, ITestMappingCorporation
    {
        /// <summary>
        /// Gets or sets код для импорта
        /// </summary>
        public string ImportCode { get; set; }

        /// <summary>
        /// Gets or sets код для экспорта
        /// </summary>
        public string ExportCode { get; set; }
    }
}
