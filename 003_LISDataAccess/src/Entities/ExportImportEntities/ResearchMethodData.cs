namespace LISDataAccess.Entities.ExportImportEntities
{
    /// <summary>
    /// Данные о методике
    /// </summary>
    public class ResearchMethodData
    {
        #region RId

        /// <summary>
        /// ИД Исследования
        /// </summary>
        public long RId { get; set; }

        #endregion

        #region MId

        /// <summary>
        /// ИД методики
        /// </summary>
        public long MId { get; set; }

        #endregion

        #region MName

        /// <summary>
        /// Название методики
        /// </summary>
        public string MName { get; set; }

        #endregion

        #region MDescription

        /// <summary>
        /// Описание методики
        /// </summary>
        public string MDescription { get; set; }

        #endregion
    }
}
