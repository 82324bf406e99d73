namespace LISDataAccess.Entities.ExportImportEntities
{
    /// <summary>
    /// Данные об исследовании
    /// </summary>
    public class ResearchData
    {
        #region RId

        /// <summary>
        /// ИД исследования
        /// </summary>
        public long RId { get; set; }

        #endregion

        #region RName

        /// <summary>
        /// Название исследования
        /// </summary>
        public string RName { get; set; }

        #endregion

        #region RDescription

        /// <summary>
        /// Описание исследования
        /// </summary>
        public string RDescription { get; set; }

        #endregion

        #region GId

        /// <summary>
        /// ИД группы исследований
        /// </summary>
        public long GId { get; set; }

        #endregion

        #region GName

        /// <summary>
        /// Название группы исследований
        /// </summary>
        public string GName { get; set; }

        #endregion

        #region GDescription

        /// <summary>
        /// Описание группы исследований
        /// </summary>
        public string GDescription { get; set; }

        #endregion
    }
}
