namespace LISDataAccess.Entities.PersonEntities
{
    /// <summary>
    /// Информация для создания сущности
    /// </summary>
    public class PersonCreationData
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Внешний идентификатор
        /// </summary>
        public string ExternalId { get; set; }

        /// <summary>
        /// Дополнительные данные
        /// </summary>
        public string AdditionalData{ get; set; }
    }
}
